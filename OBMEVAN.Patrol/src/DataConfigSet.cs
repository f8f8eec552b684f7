using System;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Chooses the kind of database; MainForm then opens AccessSet or SqlServerSet.
    /// </summary>
    public partial class DataConfigSet : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// 1 Access, 2 SQL Server; 0 when the form is cancelled.
        /// </summary>
        public int DataType { get; private set; }

        public DataConfigSet()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            rb_SqlServer.Checked = AppSite.Instance.DataType == OBMEVAN.ConfigManager.DataType.SqlServer;
            rb_Access.Checked = !rb_SqlServer.Checked;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            DataType = rb_Access.Checked ? 1 : 2;
            this.Close();
        }

        /// <summary>
        /// Opens a connection and reads the operator table; warns and gives false when either fails.
        /// </summary>
        internal static bool CheckConnection(Action open, Action query)
        {
            string key = "SOpenConnectionFalse";
            try
            {
                open();
                key = "SDataNoTables";
                query();
                return true;
            }
            catch
            {
                SysDialogs.Warning(key);
                return false;
            }
        }

        internal const string CheckSql = "select count(*) from auth_user";

        /// <summary>
        /// Keeps a checked connection in AppSite. Program.InitPlug picks the data plugin from
        /// ConnectionString and data at the next start, which the user may ask for now.
        /// </summary>
        internal static void SaveConnection(string connectionString, OBMEVAN.ConfigManager.DataType type)
        {
            AppSite.Instance.SetNodeValue("ConnectionString", connectionString);
            AppSite.Instance.DataType = type;
            OperationLog.SaveOperationLog(SysDialogs.GetText("SDataBaseSet"), 5, "system");
            if (SysDialogs.Quese("SOperationSuccessRestart"))
            {
                Program.IsRestart = true;
            }
        }
    }
}
