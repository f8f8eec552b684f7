using System;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.system;
using OBMEVAN.Tests.Data;
using Xunit;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// The operator screens' password rules, through their OK buttons on a fresh copy of the shipped
    /// database, logged in as admin.
    /// </summary>
    [Collection("ExeDir")]
    public class SystemScreenTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        private readonly AuthUserBll users;

        public SystemScreenTests(DatabaseFixture db)
        {
            MainForm._ia = db.App;
            users = new AuthUserBll(db.App);
            Operater.SysUserInfo = users.GetModel(1);
        }

        public void Dispose()
        {
            Operater.SysUserInfo = new M.AuthUser();
        }

        // Fills the named boxes and presses OK; gives the caption of the message box shown, or null.
        private static string Ok(Form form, params string[] boxes)
        {
            for (int i = 0; i < boxes.Length; i += 2)
                form.Controls[boxes[i]].Text = boxes[i + 1];
            return StartTests.Handle(form, "btn_OK_Click");
        }

        [Fact]
        public void UserEdit_refuses_a_password_of_three_characters()
        {
            using (UserEdit edit = new UserEdit(0, "add"))
            {
                ((ComboBox)edit.Controls["cbo_Role"]).SelectedIndex = 0;
                Assert.NotNull(Ok(edit, "txt_Name", "guard", "txt_Pwd", "abc", "txt_PwdConfirm", "abc"));
                Assert.Equal(0, users.GetID("username", "guard"));

                Assert.Null(Ok(edit, "txt_Pwd", "abcd", "txt_PwdConfirm", "abcd"));
                Assert.Equal("abcd", users.GetModel(users.GetID("username", "guard")).password);
                Assert.Null(StartTests.LogIn("guard", "abcd"));
            }
        }

        [Fact]
        public void ModifyPasswordForm_checks_the_old_password()
        {
            using (ModifyPasswordForm form = new ModifyPasswordForm())
            {
                Assert.NotNull(Ok(form, "txt_OldPwd", "nimda", "txt_NewPwd", "secret", "txt_ConfirmPwd", "secret"));
                Assert.Equal("admin", users.GetModel(1).password);

                Assert.NotNull(Ok(form, "txt_OldPwd", "admin"));
                Assert.Equal("secret", users.GetModel(1).password);
                Assert.NotNull(StartTests.LogIn("admin", "admin"));
                Assert.Null(StartTests.LogIn("admin", "secret"));
            }
        }
    }
}
