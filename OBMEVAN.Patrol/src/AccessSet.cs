/*
 * Lets the user pick an Access .mdb file and saves it as the program's connection once it opens
 * and answers a query. The constructor shows the current path only when Access is the active data
 * type. Test and OK both run CheckConnection on a Jet string built from the trimmed path; only OK
 * then saves, sets IsOk and closes.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Sets the Access database file.
    /// </summary>
    public partial class AccessSet : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// True once a checked connection has been saved.
        /// </summary>
        public bool IsOk { get; private set; }

        public AccessSet()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            if (AppSite.Instance.DataType == DataType.Access)
            {
                string file = string.Empty;
                DataHelper.GetAccessConnectStringInfo(MainForm._ia.ConnectionString, ref file);
                txt_Path.Text = file;
            }
        }

        // Program.InitPlug keeps only a Jet connection string for Access.
        private string ConnectionString
        {
            get { return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + txt_Path.Text.Trim() + ";"; }
        }

        private bool CheckConnection()
        {
            // A missing file gets its own warning here, before DataConfigSet.CheckConnection could
            // report only a failed open.
            if (!File.Exists(txt_Path.Text.Trim()))
            {
                SysDialogs.Warning("SFileNoExists");
                return false;
            }
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                // The delegates run the open and then the auth_user count, and the using block
                // disposes the connection whether the check passed or not.
                return DataConfigSet.CheckConnection(conn.Open, () => new OleDbCommand(DataConfigSet.CheckSql, conn).ExecuteScalar());
            }
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "MDB files (*.mdb)|*.mdb";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txt_Path.Text = dlg.FileName;
            }
        }

        private void btn_Test_Click(object sender, EventArgs e)
        {
            if (CheckConnection())
            {
                SysDialogs.Info("SOperationSuccess");
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            if (CheckConnection())
            {
                DataConfigSet.SaveConnection(ConnectionString, DataType.Access);
                IsOk = true;
                this.Close();
            }
        }
    }
}
