/*
 * Runs the system menu's jobs by invoking private event handlers of the main window and its
 * dialogs through reflection. Boxed answers their message boxes, and Pick answers their open-file
 * dialogs. The steps share three things: the program's static IsRestart flag, the AppSite settings
 * instance and the database the constructor copied. Where a job changes settings, the fact saves
 * AppSite and calls Init again to see what the next start would open. Each instance gets its own
 * temp folder name, which facts create when they need it and Dispose removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Patrol.system;
using OBMEVAN.Tests.ConfigManager;
using OBMEVAN.Utils;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;
using static OBMEVAN.Tests.App.ListScreenTests;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// The jobs of the system menu, each through the main window's or its dialog's own handlers.
    /// </summary>
    public partial class StartTests
    {
        /// <summary>
        /// The program class, looked up by name in the assembly that holds MainForm. Call and
        /// IsRestart reach its static members through it.
        /// </summary>
        internal static readonly Type Program = typeof(MainForm).Assembly.GetType("OBMEVAN.Patrol.Program");
        /// <summary>
        /// A GUID makes the folder unique per test instance.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "obmevan-" + Guid.NewGuid().ToString("N"));

        private static void Call(string method)
        {
            // Static, so no target and no arguments. An exception thrown inside arrives wrapped in
            // TargetInvocationException, as the last fact checks.
            Program.GetMethod(method, Private).Invoke(null, null);
        }

        private static bool IsRestart
        {
            // GetField with only a name finds public fields, so IsRestart is a public static field
            // of the program class.
            get { return (bool)Program.GetField("IsRestart").GetValue(null); }
            set { Program.GetField("IsRestart").SetValue(null, value); }
        }

        // Runs a form's own event handler as its button or menu item would; answers as Boxed does.
        internal static string Handle(object owner, string handler, params int[] buttons)
        {
            MethodInfo method = owner.GetType().GetMethod(handler, Private);
            // The sender is null and the arguments are EventArgs.Empty, as a click would pass. The
            // buttons are passed through to Boxed.
            return Boxed(() => method.Invoke(owner, new object[] { null, EventArgs.Empty }), buttons);
        }

        private static MainForm LoggedIn(string name = "admin", string password = "admin")
        {
            // Fails the test unless the login succeeds. Boxes shown while the main window is built
            // are closed unanswered.
            Assert.Null(LogIn(name, password));
            MainForm main = null;
            Boxed(() => main = new MainForm());
            return main;
        }

        // Answers the next open-file dialog (Mono's own form) with the file, typed into its file name box.
        private static void Pick(string file)
        {
            WhenShown(f => f.GetType().Name == "DialogForm", f =>
            {
                // The plain ComboBox picked last is taken as the file name box; subclasses are
                // skipped by the exact type check.
                f.Controls.OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text = file;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        [Fact]
        public void Exit_asks_first_and_backs_up_with_IsBackDB_1_and_logout_restarts()
        {
            // With a backup folder and IsBackDB set to 1, finishing the program is expected to
            // write one backup.
            Directory.CreateDirectory(dir);
            AppSite.Instance.SetNodeValue("BakDBPath", dir);
            AppSite.Instance.SetNodeValue("IsBackDB", "1");
            using (MainForm main = LoggedIn())
            {
                main.Show();
                // Answering No keeps the window. Answering Yes closes and disposes it.
                Handle(main, "menuItem_Exit_Click", 1);
                Assert.False(main.IsDisposed);
                Handle(main, "menuItem_Exit_Click", 0);
                Assert.True(main.IsDisposed);
            }
            // Finish writes the single backup file found in the folder.
            Call("Finish");
            Assert.Single(Directory.GetFiles(dir));

            using (MainForm main = LoggedIn())
            {
                main.Show();
                // Logging out disposes the window and sets the restart flag.
                Handle(main, "menuItem_Canceled_Click", 0);
                Assert.True(main.IsDisposed && IsRestart);
            }
        }

        // Fills the named boxes and presses OK; gives the caption of the message box shown, or null.
        private static string Ok(Form form, params string[] boxes)
        {
            // Pairs of control name and text. An odd count indexes past the end and throws.
            for (int i = 0; i < boxes.Length; i += 2)
                form.Controls[boxes[i]].Text = boxes[i + 1];
            return Handle(form, "btn_OK_Click");
        }

        [Fact]
        public void UserEdit_refuses_a_password_of_three_characters()
        {
            Assert.Null(LogIn("admin", "admin"));
            var users = new B.AuthUserBll(MainForm._ia);
            using (UserEdit edit = new UserEdit(0, "add"))
            {
                ((ComboBox)edit.Controls["cbo_Role"]).SelectedIndex = 0;
                // A three-character password gets a message box and no user is stored.
                Assert.NotNull(Ok(edit, "txt_Name", "guard", "txt_Pwd", "abc", "txt_PwdConfirm", "abc"));
                Assert.Equal(0, users.GetID("username", "guard"));

                // Only the passwords are retyped; the name guard stays from the first try. Four
                // characters are stored and can log in.
                Assert.Null(Ok(edit, "txt_Pwd", "abcd", "txt_PwdConfirm", "abcd"));
                Assert.Equal("abcd", users.GetModel(users.GetID("username", "guard")).password);
                Assert.Null(LogIn("guard", "abcd"));
            }
        }

        [Fact]
        public void ModifyPasswordForm_checks_the_old_password()
        {
            Assert.Null(LogIn("admin", "admin"));
            var users = new B.AuthUserBll(MainForm._ia);
            using (ModifyPasswordForm form = new ModifyPasswordForm())
            {
                // A wrong old password shows a box and leaves admin's password unchanged.
                Assert.NotNull(Ok(form, "txt_OldPwd", "nimda", "txt_NewPwd", "secret", "txt_ConfirmPwd", "secret"));
                Assert.Equal("admin", users.GetModel(1).password);

                // The new passwords remain from the first try. A box is shown here too, and the
                // change is stored.
                Assert.NotNull(Ok(form, "txt_OldPwd", "admin"));
                Assert.Equal("secret", users.GetModel(1).password);
                Assert.NotNull(LogIn("admin", "admin"));
                Assert.Null(LogIn("admin", "secret"));
            }
        }

        [Fact]
        public void A_role_gives_its_operators_the_menus_of_the_entries_ticked()
        {
            Assert.Null(LogIn("admin", "admin"));
            // The staff permission node is found by its text.
            Func<RoleEdit, TreeNode> staff = edit => Get<TreeView>(edit, "tv_Permission").Nodes.Cast<TreeNode>().Single(n => n.Text == "巡更人员");
            using (RoleEdit add = new RoleEdit(0, "add"))
            {
                Get<TextBox>(add, "txt_Name").Text = "guards";
                // The first two entries under the staff node are ticked.
                staff(add).Nodes[0].Checked = staff(add).Nodes[1].Checked = true;
                Assert.Null(Handle(add, "btn_OK_Click"));
            }
            int role = new B.AuthGroupBll(MainForm._ia).GetID("name", "guards");
            using (RoleEdit edit = new RoleEdit(role, "edit"))
            {
                // Reopened for editing, the role shows the tick it was saved with.
                Assert.True(staff(edit).Nodes[1].Checked);
                // The first entry under the node with that text is added to the same role.
                Get<TreeView>(edit, "tv_Permission").Nodes.Cast<TreeNode>().Single(n => n.Text == "事件管理").Nodes[0].Checked = true;
                Assert.Null(Handle(edit, "btn_OK_Click"));
            }
            // An operator on the role, logged in below.
            new B.AuthUserBll(MainForm._ia).Add(new M.AuthUser { username = "guard", password = "abcd", RoleID = role, last_login = DateTime.Now });
            // A role that an operator holds is in use, so the role list refuses to delete it.
            Assert.Equal(1, new B.GP_Config(MainForm._ia).GetExistsCount("auth_group", role, ""));
            // The menu items whose availability is compared. Admin-only items outside this list
            // are ignored.
            string[] granted = { "menuItem_Role", "menuItem_SysUser", "menuItem_InitSystem", "menuItem_Language", "menuItem_Dept", "menuItem_Tag",
                "menuItem_Person", "menuItem_Event", "menuItem_Route", "menuItem_Task", "menuItem_Online", "menuItem_Stat", "menuItem_Map" };
            using (MainForm main = LoggedIn("guard", "abcd"))
            {
                MenuStrip menu = Get<MenuStrip>(main, "menu_Main");
                // The three ticked entries give department, event and staff menus, and nothing
                // else from the list.
                Assert.Equal(new[] { "menuItem_Dept", "menuItem_Event", "menuItem_Person" }, Items(menu.Items).Where(i => i.Available && granted.Contains(i.Name)).Select(i => i.Name).OrderBy(n => n));
            }
            // A code too short for a right's character gives no such right.
            var groups = new B.AuthGroupBll(MainForm._ia);
            M.AuthGroup guards = groups.GetModel(role);
            // The stored code is replaced directly in the table. After the next login, only the
            // four system menus from the list remain.
            guards.Permission = "0333333";
            Assert.True(groups.Update(guards));
            using (MainForm main = LoggedIn("guard", "abcd"))
                Assert.Equal(new[] { "menuItem_InitSystem", "menuItem_Language", "menuItem_Role", "menuItem_SysUser" }, Items(Get<MenuStrip>(main, "menu_Main").Items).Where(i => i.Available && granted.Contains(i.Name)).Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void Initialising_the_staff_group_empties_it_and_its_ids_start_again_at_1()
        {
            Assert.Null(LogIn("admin", "admin"));
            var depts = new B.DepartmentsBll(MainForm._ia);
            depts.Add(new M.Departments { DEPTNAME = "Sales", SUPDEPTID = 1 });
            using (InitDatabaseForm init = new InitDatabaseForm())
            {
                // With no option ticked, OK only shows an information box.
                Assert.Equal(SysDialogs.InfoCaption, Handle(init, "btn_OK_Click"));
                // The option at this position in the tree, the one the fact's name calls the staff
                // group.
                Get<TreeView>(init, "TView_Options").Nodes[0].Nodes[1].Nodes[1].Checked = true;
                // Both confirmations are answered Yes.
                Handle(init, "btn_OK_Click", 0, 0);
            }
            Assert.True(IsRestart);
            Assert.Empty(depts.GetModelList(""));
            using (DeptTreeForm tree = new DeptTreeForm())
            {
                // The first department added after the reset shows as 1-HQ, so numbering starts
                // again.
                Fill<DeptEdit>("txt_Name", "HQ");
                Assert.Null(Handle(tree, "btn_add_Click"));
                Assert.Equal("1-HQ", tree.tview_department.Nodes[0].Text);
            }
        }

        [Fact]
        public void Database_settings_give_the_next_start_another_Access_file()
        {
            Directory.CreateDirectory(dir);
            // A copy of the current database, and a zero-byte file to be refused.
            string other = Path.Combine(dir, "other.mdb"), empty = Path.Combine(dir, "empty.mdb");
            File.Copy(DbFile, other);
            File.WriteAllText(empty, "");
            // Stored only in the current database, so its absence later shows the other file is
            // open.
            new B.GP_Tag(MainForm._ia).Add(new M.GP_Tag { TagName = "Gate", TagSN = "7001" });
            using (AccessSet set = new AccessSet())
            {
                TextBox path = Get<TextBox>(set, "txt_Path");
                path.Text = empty;
                // The empty file is refused with a warning.
                Assert.Equal(SysDialogs.WarningCaption, Handle(set, "btn_OK_Click"));
                path.Text = other;
                // The copy is accepted once its question is answered Yes, and a restart is
                // requested.
                Handle(set, "btn_OK_Click", 0);
                Assert.True(set.IsOk && IsRestart);
            }
            // The settings are saved and Init runs again, acting as the next start.
            AppSite.Instance.Save();
            Call("Init");
            Assert.Contains(other, MainForm._ia.ConnectionString);
            Assert.Equal(0, new B.GP_Tag(MainForm._ia).GetID("TagSN", "7001"));

            // SQL Server is kept though no server answers; the next start tries it and fails.
            using (SqlServerSet set = new SqlServerSet())
            {
                // Empty server fields are refused.
                Assert.Equal(SysDialogs.WarningCaption, Handle(set, "btn_OK_Click"));
                // Port 1 on the local host, where no server is expected to answer.
                Get<TextBox>(set, "txt_Server").Text = "127.0.0.1,1";
                Get<TextBox>(set, "txt_DataBase").Text = "ZKAccess";
                // The question is answered No, and the settings are still kept.
                Handle(set, "btn_OK_Click", 1);
                Assert.True(set.IsOk);
            }
            Assert.Equal(DataType.SqlServer, AppSite.Instance.DataType);
            // Reopened while the program still runs on Access, the screen shows what was kept.
            SqlServerSet again = null;
            // The screen opens without a box and shows the database name that was saved.
            Assert.Null(Boxed(() => again = new SqlServerSet()));
            using (again)
                Assert.Equal("ZKAccess", Get<TextBox>(again, "txt_DataBase").Text);
            Call("Init");
            // After Init, the database check throws because no server answers.
            Assert.ThrowsAny<Exception>(() => Call("CheckAndUpdateDB"));
        }

        [Fact]
        public void Backup_now_copies_the_database_under_a_dated_name_into_the_folder_DataPackForm_keeps()
        {
            Directory.CreateDirectory(dir);
            using (MainForm main = LoggedIn())
            {
                // A warning comes before a backup folder is set in DataPackForm.
                Assert.Equal(SysDialogs.WarningCaption, Handle(main, "menuItem_dbBackup_Click", 0));
                using (DataPackForm pack = new DataPackForm())
                {
                    Get<TextBox>(pack, "txt_Path").Text = dir;
                    Assert.Null(Handle(pack, "btn_OK_Click"));
                }
                // Both questions are answered Yes, and the backup is written.
                Handle(main, "menuItem_dbBackup_Click", 0, 0);
            }
            // Fourteen digits follow the base name.
            Assert.Matches(@"^ZKAccess_\d{14}\.mdb$", Path.GetFileName(Directory.GetFiles(dir).Single()));
            AppSite.Instance.Save();
            // A fresh AppSite reads the saved file, which keeps the folder set in DataPackForm.
            Assert.Equal(dir, new AppSite().GetNodeValueByName("BakDBPath"));
        }

        [Fact]
        public void Restore_refuses_the_file_in_use_and_brings_a_backup_back_at_the_next_start()
        {
            Directory.CreateDirectory(dir);
            // A backup copy made before the tag below is added.
            string backup = Path.Combine(dir, "ZKAccess_20240101000000.mdb");
            File.Copy(DbFile, backup);
            new B.GP_Tag(MainForm._ia).Add(new M.GP_Tag { TagName = "Gate", TagSN = "7001" });
            using (MainForm main = LoggedIn())
            {
                // The database file in use is refused with a warning.
                Pick(Path.GetFullPath(DbFile));
                Assert.Equal(SysDialogs.WarningCaption, Handle(main, "menuItem_dbRestore_Click"));
                Pick(backup);
                // Restoring the backup is confirmed, and a restart is requested.
                Handle(main, "menuItem_dbRestore_Click", 0);
                Assert.True(IsRestart);
            }
            AppSite.Instance.Save();
            Call("Init");
            // After the next start, the tag added after the backup is gone.
            Assert.Equal(0, new B.GP_Tag(MainForm._ia).GetID("TagSN", "7001"));
        }

        [Fact]
        public void Clearing_patrol_records_removes_those_of_the_time_range_only()
        {
            var records = new B.GP_RecordLog(MainForm._ia);
            // Four records, at 07:00, 09:00, 17:00 and 18:00 today.
            M.GP_RecordLog[] all = new[] { 7, 9, 17, 18 }.Select(h => new M.GP_RecordLog { ReaderID = 1, ReadingTime = DateTime.Today.AddHours(h), Events = "0" }).ToArray();
            Assert.All(all, r => Assert.True(records.Add(r)));
            using (GP_TimeSelect select = new GP_TimeSelect())
            {
                DateTimePicker start = Get<DateTimePicker>(select, "dtp_Start"), end = Get<DateTimePicker>(select, "dtp_End");
                start.Value = DateTime.Today.AddHours(9);
                // An end before the start is refused with a warning.
                end.Value = DateTime.Today.AddHours(8);
                Assert.Equal(SysDialogs.WarningCaption, Handle(select, "btn_OK_Click"));
                end.Value = DateTime.Today.AddHours(17);
                // For 09:00 to 17:00 with both questions answered Yes, the 09:00 and 17:00 records
                // go and the other two stay, so both ends count as inside.
                Handle(select, "btn_OK_Click", 0, 0);
            }
            Assert.Equal(new[] { true, false, false, true }, all.Select(records.Exists));
        }

        [Fact]
        public void Language_offers_the_files_on_disk_and_restarts_into_the_one_chosen()
        {
            // A second language file, which the list offers under the name zz.
            string other = ExeDir.LangDir + @"\zkemnetman_zz.xml";
            File.Copy(ExeDir.LangFile, other, true);
            try
            {
                using (GP_Language form = new GP_Language())
                {
                    ComboBox languages = Get<ComboBox>(form, "cbo_Language");
                    // The test settings' current language is shown selected.
                    Assert.Equal("xunit", languages.SelectedItem);
                    languages.SelectedItem = "zz";
                    Handle(form, "btn_OK_Click", 0);
                }
                Assert.Equal("zz", AppSite.Instance.GetNodeValueByName("Language"));
                Assert.True(IsRestart);
            }
            finally
            {
                // Removed even if an assertion fails, so later tests see only the shipped files.
                File.Delete(other);
            }
        }

        [Fact]
        public void Each_navigation_shortcut_opens_its_screen_and_About_shows_the_system_name()
        {
            using (MainForm main = LoggedIn())
            {
                // The navigation handler takes a shortcut id. Ids 1 to 8 are checked against the
                // screen each leaves in m_lastfrm.
                MethodInfo shortcut = typeof(MainForm).GetMethod("navigationUserControl_ClickEvent", Private);
                Type[] opened = Enumerable.Range(1, 8).Select(id =>
                {
                    // Any boxes a screen shows while opening are closed.
                    Boxed(() => shortcut.Invoke(main, new object[] { id }));
                    return Get<object>(main, "m_lastfrm").GetType();
                }).ToArray();
                Assert.Equal(new[] { typeof(GP_UserUC), typeof(GP_MapUC), typeof(GP_EventUC), typeof(GP_TagUC), typeof(GP_RouteUC),
                    typeof(GP_TaskUC), typeof(GP_ConfigUC), typeof(GP_RecordLog) }, opened);
            }
            using (AboutForm about = new AboutForm())
            {
                // The system name is compared as the exact label text.
                Assert.Equal("巡更管理系统", Get<Label>(about, "lbl_SystemName").Text);
            }
        }

        [Fact]
        public void Help_asks_the_viewer_in_MONO_HELP_VIEWER_for_the_shipped_help_file()
        {
            // There is no Help_xunit.chm for the tests' language: the handler falls back to Help_en.chm.
            string doc = Path.Combine(ExeDir.Dir, "doc"), help = Path.Combine(doc, "Help_en.chm");
            string viewer = Path.Combine(dir, "viewer"), asked = Path.Combine(dir, "asked");
            Directory.CreateDirectory(dir);
            Directory.CreateDirectory(doc);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "doc", "Help_en.chm"), help, true);
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + asked + ".tmp && mv " + asked + ".tmp " + asked + "\n");
            // The script must be executable for the help handler to start it.
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            // The help handler starts the program named in this variable.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                using (MainForm main = LoggedIn())
                    Assert.Null(Handle(main, "menuItem_Help_Click"));
                // Polls for up to ten seconds, because the viewer runs as a separate process.
                for (int i = 0; i < 100 && !File.Exists(asked); i++)
                    System.Threading.Thread.Sleep(100);
                Assert.Equal(help, File.ReadAllText(asked).Trim());
            }
            finally
            {
                // Clears the variable and removes the doc folder even if an assertion fails.
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                Directory.Delete(doc, true);
            }
        }

        [Fact]
        public void A_start_leaves_a_current_database_as_it_is_and_fails_on_a_non_numeric_CmdDelay()
        {
            // On the shipped database, the check leaves the stored version parameter at 2.
            Call("CheckAndUpdateDB");
            Assert.Equal("2", new B.AttParamBll(MainForm._ia).GetModel("DBVersionPatrol").PARAVALUE);
            // A non-numeric CmdDelay makes the next Init throw a FormatException, which reflection
            // wraps.
            AppSite.Instance.SetNodeValue("CmdDelay", "abc");
            AppSite.Instance.Save();
            Assert.IsType<FormatException>(Assert.Throws<TargetInvocationException>(() => Call("Init")).InnerException);
        }
    }
}
