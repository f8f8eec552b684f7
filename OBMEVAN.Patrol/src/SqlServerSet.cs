/*
 * Edits the SQL Server connection settings. When the program is already set to SQL Server, the
 * saved connection string is split into the four fields; otherwise they start empty. Both buttons
 * rebuild the string from the fields through ConnectionString, after CheckFields requires a server
 * and a database. 测试 opens the connection and runs DataConfigSet.CheckSql on it, while 确定 passes
 * the string to DataConfigSet.SaveConnection and sets IsOk for the caller.
 */
using System;
using System.Data.SqlClient;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Sets the SQL Server connection: server, database and login (none means Windows login).
    /// </summary>
    public partial class SqlServerSet : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// True once the connection has been saved.
        /// </summary>
        public bool IsOk { get; private set; }

        public SqlServerSet()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            if (AppSite.Instance.DataType == DataType.SqlServer)
            {
                try
                {
                    // A stored string the builder can't parse throws here, before any field is
                    // set, so the message is shown and all four fields stay empty.
                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(AppSite.Instance.GetNodeValueByName("ConnectionString"));
                    txt_Server.Text = b.DataSource;
                    txt_DataBase.Text = b.InitialCatalog;
                    txt_User.Text = b.UserID;
                    txt_Pwd.Text = b.Password;
                }
                catch (Exception ex)
                {
                    SysDialogs.Except(ex.Message);
                }
            }
        }

        private string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder b = new SqlConnectionStringBuilder();
                b.DataSource = txt_Server.Text.Trim();
                b.InitialCatalog = txt_DataBase.Text.Trim();
                // An empty user name switches to Windows login and leaves UserID and Password
                // unset, so a typed password is not used; the password is not trimmed, so spaces
                // around it stay part of it.
                b.IntegratedSecurity = txt_User.Text.Trim() == "";
                if (!b.IntegratedSecurity)
                {
                    b.UserID = txt_User.Text.Trim();
                    b.Password = txt_Pwd.Text;
                }
                return b.ConnectionString;
            }
        }

        private bool CheckFields()
        {
            if (txt_Server.Text.Trim() == "" || txt_DataBase.Text.Trim() == "")
            {
                SysDialogs.Warning("SDBConnectionStringNull");
                return false;
            }
            return true;
        }

        private bool CheckConnection()
        {
            if (!CheckFields())
            {
                return false;
            }
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                // DataConfigSet.CheckConnection gets the open step and the test query as delegates
                // and decides the result; the using block disposes the connection afterwards, even
                // if one of them throws.
                return DataConfigSet.CheckConnection(conn.Open, () => new SqlCommand(DataConfigSet.CheckSql, conn).ExecuteScalar());
            }
        }

        private void btn_Test_Click(object sender, EventArgs e)
        {
            if (CheckConnection())
            {
                SysDialogs.Info("SOperationSuccess");
            }
        }

        // The settings are kept even when the server can't be reached now: the next start tries it
        // and reports a failure. 测试 checks the connection first.
        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (CheckFields())
            {
                DataConfigSet.SaveConnection(ConnectionString, DataType.SqlServer);
                IsOk = true;
                this.Close();
            }
        }
    }
}
