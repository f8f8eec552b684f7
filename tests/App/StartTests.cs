using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Interactive;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.system;
using OBMEVAN.Tests.ConfigManager;
using OBMEVAN.Tests.Data;
using OBMEVAN.Utils;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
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
        private static readonly string DbFile = ExeDir.Dir + @"\ZKAccess.mdb";
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

        public StartTests()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppSite.Xml"), ExeDir.AppSiteFile, true);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZKAccess.mdb"), DbFile, true);
            new AppSite();
            Call("Init");
        }

        public void Dispose()
        {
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
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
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
                return Boxed(() => typeof(Login).GetMethod("btn_OK_Click", Private).Invoke(login, new object[] { null, EventArgs.Empty }));
            }
        }

        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
                yield return item;
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>().SelectMany(i => Items(i.DropDownItems)))
                yield return item;
        }

        [Fact]
        public void Init_loads_the_access_plugin_on_the_shipped_database()
        {
            Assert.Equal("Provider = Microsoft.Jet.OleDb.4.0; Data Source =" + Application.StartupPath + "\\ZKAccess.mdb;",
                AppSite.Instance.GetNodeValueByName("ConnectionString"));
            Assert.Equal("admin", new AuthUserBll(MainForm._ia).GetModel(1).username);
        }

        [Fact]
        public void Login_refuses_a_wrong_password_and_admin_gets_every_menu()
        {
            Assert.Equal(SysDialogs.WarningCaption, LogIn("admin", "nimda"));
            Assert.Null(Operater.SysUserInfo.username);

            Assert.Null(LogIn("admin", "admin"));
            Assert.Equal("admin", Operater.SysUserInfo.username);
            MainForm main = null;
            Assert.Null(Boxed(() => main = new MainForm()));
            using (main)
            {
                MenuStrip menu = (MenuStrip)typeof(MainForm).GetField("menu_Main", Private).GetValue(main);
                // The designer hides one item that has no handler.
                List<ToolStripMenuItem> items = Items(menu.Items).Where(i => i.Name != "ToolStripMenuItem").ToList();
                Assert.Equal(30, items.Count);
                Assert.All(items, i => Assert.True(i.Enabled && i.Available, i.Text));
            }
        }
    }

    /// <summary>
    /// GPOnlineOP's rows for the reader, built from the database, as the reader stand-in keeps them
    /// and gives them back to the device-data screen.
    /// </summary>
    [Collection("Database")]
    public class UploadTests : IClassFixture<DatabaseFixture>, IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "reader-" + Guid.NewGuid().ToString("N"));
        private readonly DatabaseFixture db;

        public UploadTests(DatabaseFixture db)
        {
            this.db = db;
            MainForm._ia = db.App;
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("PATROL_DEVICE_DIR", dir);
        }

        public void Dispose()
        {
            OnlineOP.Disconnect();
            Directory.Delete(dir, true);
        }

        private static string[] Look(GPOnlineOP online, string table, string fields)
        {
            string text = "";
            Assert.True(online.DownloadRecord(table, fields, ref text) >= 0);
            string[] rows = text.Split('\n');
            return rows.Skip(1).Take(rows.Length - 2).Select(r => online.GetRowInfo(table, r)).ToArray();
        }

        [Fact]
        public void Staff_templates_and_routes_go_to_the_reader_within_its_capacity()
        {
            var users = new B.UserInfoBll(db.App);
            var patrol = new B.GP_User(db.App);
            users.Add(new M.UserInfo { Badgenumber = "101", Name = "Ann", CardNo = "5501" });
            users.Add(new M.UserInfo { Badgenumber = "102", Name = "Bo" });
            patrol.AddPatrolAll("101,102");
            patrol.AppUserTemplate(users.GetUserID("101"), 6, Convert.ToBase64String(new byte[] { 1, 2, 3 }));
            var tags = new B.GP_Tag(db.App);
            tags.Add(new M.GP_Tag { TagName = "Gate", TagSN = "7001", Active = true });
            tags.Add(new M.GP_Tag { TagName = "Yard", TagSN = "7002", Active = true });
            int gate = tags.GetID("TagSN", "7001"), yard = tags.GetID("TagSN", "7002");
            var events = new B.GP_Event(db.App);
            events.Add(new M.GP_Event { EventName = "Fire", EventCard = "9001" });
            int fire = events.GetID("EventName", "Fire");
            var routes = new B.GP_Route(db.App);
            routes.Add(new M.GP_Route { RouteName = "Night", Tags = yard + ";" + gate, Events = fire.ToString(), Intervals = "", Errors = "", Style = 3 });
            int night = routes.GetID("RouteName", "Night");
            var routeList = new List<RouteInfo> { new RouteInfo { ID = night, Name = "Night", Tags = yard + ";" + gate, Events = fire.ToString() } };

            GPOnlineOP online = new GPOnlineOP();
            Assert.True(OnlineOP.Connect(1, true));
            online.m_MaxUserCount = 1;
            Assert.Equal(-2, online.SyncDeviceData("user", 2));
            online.m_MaxUserCount = online.m_MaxTempCount = 3000;
            Assert.Equal(2, online.SyncDeviceData("user", 2));
            Assert.Equal(1, online.SyncTemplateData());
            Assert.Equal(1, online.SyncDeviceData("event", 5, routeList));
            Assert.Equal(2, online.SyncDeviceData("routetag", 4, routeList));
            Assert.Equal(1, online.SyncDeviceData("route", 6, night.ToString()));

            Assert.Equal(new[] { "ID=101, Name=Ann, CardNo=5501", "ID=102, Name=Bo, CardNo=" }, Look(online, "user", "PIN\tName\tCard\tPIN2"));
            Assert.Equal(new[] { "ID=101, Name=Ann, FingerID=6" }, Look(online, "template", "Size\tPIN\tFingerID"));
            Assert.Equal(new[] { "ID=" + night + ", Name=Night, OrderlySet=0" }, Look(online, "route", "ID\tName\tOrderlySet"));
            Assert.Equal(new[] { $"ID={yard}, Name=Yard, CardNo=7002, RouteID={night}", $"ID={gate}, Name=Gate, CardNo=7001, RouteID={night}" },
                Look(online, "routetag", "ID\tSN\tName\tRouteID"));
            Assert.Equal(new[] { $"ID={fire}, Name=Fire, CardNo=9001, RouteID={night}" }, Look(online, "event", "ID\tName\tEventCard\tRouteID"));
        }
    }
}
