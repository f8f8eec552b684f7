/*
 * Changes the signed-in operator's own password. The typed old password must match the stored user
 * record. The new password must then pass CheckPassword. The record is then saved, and the session
 * copy in Operater.SysUserInfo is updated to match.
 */
using System;
using System.Windows.Forms;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Changes the logged-in operator's own password.
    /// </summary>
    public partial class ModifyPasswordForm : DevComponents.DotNetBar.Office2007Form
    {
        public ModifyPasswordForm()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
        }

        /// <summary>
        /// A password is typed twice alike and has 4 to 18 characters.
        /// </summary>
        internal static bool CheckPassword(TextBox pwd, TextBox confirm)
        {
            // An empty password and a mismatch give the same warning, with focus on the confirm
            // box.
            if (pwd.Text == "" || pwd.Text != confirm.Text)
            {
                SysDialogs.Warning("SPasswdWrongOrNull");
                confirm.Focus();
                return false;
            }
            // The length is checked only after the two entries match. For example, "abc" typed
            // twice fails here with focus on the first box.
            if (pwd.Text.Length < 4 || pwd.Text.Length > 18)
            {
                SysDialogs.Warning("SUserPasswordLength");
                pwd.Focus();
                return false;
            }
            return true;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                AuthUserBll bll = new AuthUserBll(MainForm._ia);
                AuthUser user = bll.GetModel(Operater.SysUserInfo.id);
                // A missing record and a wrong old password give the same warning.
                if (user == null || user.password != txt_OldPwd.Text)
                {
                    SysDialogs.Warning("SOldPasswdWrong");
                    txt_OldPwd.Focus();
                    return;
                }
                if (!CheckPassword(txt_NewPwd, txt_ConfirmPwd))
                    return;

                user.password = txt_NewPwd.Text;
                if (!bll.Update(user))
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SUser");
                    return;
                }
                // The session copy is changed only after Update succeeds, so a failed save leaves
                // it as it was.
                Operater.SysUserInfo.password = user.password;
                // For example, the logged content for user 5 is "ID:5".
                OperationLog.SaveOperationLog("ID:" + user.id, Operater.modify, "auth_user");
                SysDialogs.Info("SOperationSuccess");
                this.Close();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
    }
}
