/*
 * Edits the backup folder and the backup-on-exit flag kept in AppSite under BakDBPath and
 * IsBackDB. The constructor loads both and treats any IsBackDB value other than "1" as unchecked.
 * OK checks the folder and writes both values back, so cancelling leaves the settings unchanged.
 */
using System;
using System.IO;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Sets the backup folder (BakDBPath) and whether the database is backed up on exit (IsBackDB).
    /// </summary>
    public partial class DataPackForm : DevComponents.DotNetBar.Office2007Form
    {
        public DataPackForm()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            txt_Path.Text = AppSite.Instance.GetNodeValueByName("BakDBPath");
            chk_IsBackDB.Checked = AppSite.Instance.GetNodeValueByName("IsBackDB") == "1";
        }

        private void btn_Browse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = txt_Path.Text.Trim();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                txt_Path.Text = dlg.SelectedPath;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string path = txt_Path.Text.Trim();
            // Both checks return before any SetNodeValue call, so a blank or missing folder saves
            // neither setting and the form stays open.
            if (path == "")
            {
                SysDialogs.Warning("SdataBackupPathNull");
                return;
            }
            if (!Directory.Exists(path))
            {
                SysDialogs.Warning("SNotPath", path);
                return;
            }
            AppSite.Instance.SetNodeValue("BakDBPath", path);
            AppSite.Instance.SetNodeValue("IsBackDB", chk_IsBackDB.Checked ? "1" : "0");
            this.Close();
        }
    }
}
