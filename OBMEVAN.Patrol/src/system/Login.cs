using System;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.system
{
    /// <summary>
    /// Operator login. Only a successful login fills Operater; closing the form any other way leaves
    /// Operater.SysUserInfo without an id, and Program then ends.
    /// </summary>
    public partial class Login : DevComponents.DotNetBar.Office2007Form
    {
        private AuthUserBll bll = new AuthUserBll(MainForm._ia);
        private AuthGroupBll gbll = new AuthGroupBll(MainForm._ia);

        public Login()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
        }

        // Initialising the system tables empties auth_group and auth_user; the administrator role
        // and admin/admin come back as a new database has them.
        private void CheckAdmin()
        {
            if (bll.GetID("username", "admin") > 0)
                return;
            if (gbll.GetID("name", "administrator") <= 0)
            {
                AuthGroup group = new AuthGroup();
                group.name = "administrator";
                group.Permission = new string('3', 57);
                group.Remark = SysDialogs.GetText("Sadministrator");
                gbll.Add(group);
            }
            AuthUser admin = new AuthUser();
            admin.username = "admin";
            admin.password = "admin";
            admin.RoleID = gbll.GetID("name", "administrator");
            admin.last_login = DateTime.Now;
            bll.Add(admin);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                string name = txt_UserName.Text.Trim();
                if (name == "" || txt_Pwd.Text == "")
                {
                    SysDialogs.Warning("SUserNameOrPasswdNull");
                    return;
                }

                CheckAdmin();
                int id = bll.GetID("username", name);
                AuthUser user = id > 0 ? bll.GetModel(id) : null;
                if (user == null || user.password != txt_Pwd.Text)
                {
                    SysDialogs.Warning("SUserNameOrPasswdWrong");
                    txt_Pwd.Focus();
                    return;
                }

                // auth_user has no state column: an operator whose role is gone or grants no right
                // at all is disabled. admin always has every right (Permission.GetPermission).
                AuthGroup group = gbll.GetModel(user.RoleID);
                string permission = group == null || group.Permission == null ? "" : group.Permission;
                if (user.username != "admin" && permission.Trim('0') == "")
                {
                    SysDialogs.Warning("SUserDisEnabled");
                    return;
                }

                user.last_login = DateTime.Now;
                bll.Update(user);

                AuthUser admin = bll.GetModel(bll.GetID("username", "admin"));
                Operater.AdminID = admin.id;
                Operater.AdminRoleID = admin.RoleID;
                Operater.UserPermission = permission;
                Operater.SysUserInfo = user;
                this.Close();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
    }
}
