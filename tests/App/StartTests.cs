/*
 * Starts every test from a fresh copy of the shipped settings file and database in the
 * executable's folder. It then runs the program's private Init by reflection, so MainForm._ia
 * opens that copy. Facts here check the connection string Init leaves, the login, and that admin
 * sees every main menu item. Dispose logs the user out, clears the static restart flag, and
 * deletes the copied database and the test's temp folder. Tests in the ExeDir collection share
 * that folder, and this cleanup stops them from seeing each other's files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.system;
using OBMEVAN.Tests.ConfigManager;
using OBMEVAN.Utils;
using Xunit;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// The program's start: Program.Init on a fresh copy of the shipped settings and database beside
    /// the exe (here the test host), the login, the main window's menus and (SystemJobTests.cs) their jobs.
    /// </summary>
    [Collection("ExeDir")]
    public partial class StartTests : IDisposable
    {
        /// <summary>
        /// The database copy Init points at; the facts also copy it, pick it or delete it.
        /// </summary>
        private static readonly string DbFile = ExeDir.Dir + @"\ZKAccess.mdb";
        /// <summary>
        /// Used for every reflective lookup of private handlers and methods, static or instance.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        public StartTests()
        {
            // Both copies overwrite, so settings or data changed by an earlier test do not carry
            // over. Init runs only after both are in place.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppSite.Xml"), ExeDir.AppSiteFile, true);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZKAccess.mdb"), DbFile, true);
            new AppSite();
            Call("Init");
        }

        public void Dispose()
        {
            // An empty user means the next LogIn starts logged out.
            Operater.SysUserInfo = new M.AuthUser();
            IsRestart = false;
            File.Delete(DbFile);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        // Runs the action and answers the message boxes it shows in turn with the given buttons (0 Yes
        // or OK, 1 No), closing those past the last; gives the last box's caption or null.
        internal static string Boxed(Action action, params int[] buttons)
        {
            string caption = null;
            int answered = 0;
            // Forms already open are excluded, so only boxes shown by the action are answered.
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks only while a message loop runs, such as the loop of a
            // modal box the action opens. Each tick answers or closes every new box found.
            // Boxed(action, 1, 0) answers the first box No and the second Yes, and closes any
            // later ones.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Except(before).Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        caption = box.Text;
                        if (answered < buttons.Length)
                            box.Controls.OfType<Button>().ElementAt(buttons[answered++]).PerformClick();
                        else
                            box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return caption;
        }

        internal static string LogIn(string name, string password)
        {
            using (Login login = new Login())
            {
                login.Controls["txt_UserName"].Text = name;
                login.Controls["txt_Pwd"].Text = password;
                // Gives null on a successful login, or the caption of the box shown for a refusal.
                return Handle(login, "btn_OK_Click");
            }
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            // Items of this level come first, then, recursively, those under each item in turn.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
                yield return item;
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>().SelectMany(i => Items(i.DropDownItems)))
                yield return item;
        }

        [Fact]
        public void Init_loads_the_access_plugin_on_the_shipped_database()
        {
            // Init builds the connection string from the folder the program starts in.
            Assert.Equal("Provider = Microsoft.Jet.OleDb.4.0; Data Source =" + Application.StartupPath + "\\ZKAccess.mdb;",
                AppSite.Instance.GetNodeValueByName("ConnectionString"));
            Assert.Equal("admin", new AuthUserBll(MainForm._ia).GetModel(1).username);
        }

        [Fact]
        public void Login_refuses_a_wrong_password_and_admin_gets_every_menu()
        {
            // A wrong password shows a warning and leaves no user logged in.
            Assert.Equal(SysDialogs.WarningCaption, LogIn("admin", "nimda"));
            Assert.Null(Operater.SysUserInfo.username);

            Assert.Null(LogIn("admin", "admin"));
            Assert.Equal("admin", Operater.SysUserInfo.username);
            MainForm main = null;
            Assert.Null(Boxed(() => main = new MainForm()));
            using (main)
            {
                MenuStrip menu = ListScreenTests.Get<MenuStrip>(main, "menu_Main");
                // The designer hides one item that has no handler.
                List<ToolStripMenuItem> items = Items(menu.Items).Where(i => i.Name != "ToolStripMenuItem").ToList();
                // Every remaining item is counted at any depth, and each must be enabled and
                // available for admin.
                Assert.Equal(30, items.Count);
                Assert.All(items, i => Assert.True(i.Enabled && i.Available, i.Text));
            }
        }
    }
}
