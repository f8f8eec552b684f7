/*
 * Builds a small patrol through the BLLs and raw SQL: three tags on one route, one guard, and his
 * history rows. It then drives the statistics screen and the electronic map through their buttons,
 * and checks both the screens' in-memory tables and what the BLLs read back. Each test calls
 * Patrol first, because it sets the route field that Read stamps on every record. Callbacks that
 * answer modal dialogs are registered with WhenShown before the click that opens them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Utils;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// The statistics screen and the electronic map, on patrol data built through the BLLs.
    /// </summary>
    public partial class ListScreenTests
    {
        /// <summary>
        /// Midnight of the day the class is first used; every plan, read and expected time below is
        /// an offset from it.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;
        /// <summary>
        /// Id of the Night route, set by Patrol and used by Read; xUnit makes a new instance for
        /// each test, so it never carries over.
        /// </summary>
        int route;

        // Tags Gate, Yard and Hall on the route Night and the guard Li (77), all in the history
        // since 2000, as an upload to the reader leaves them; gives the tag ids in route order.
        int[] Patrol()
        {
            var tags = new B.GP_Tag(db.App);
            string[] names = { "Gate", "Yard", "Hall" };
            // Serials 5100, 5101 and 5102 let GetID find each tag again, so the ids come back in
            // the order of names.
            for (int i = 0; i < names.Length; i++)
                tags.Add(new M.GP_Tag { TagName = names[i], TagSN = "510" + i, Active = true });
            int[] ids = names.Select((n, i) => tags.GetID("TagSN", "510" + i)).ToArray();
            var routes = new B.GP_Route(db.App);
            // Tags joins the ids with commas in route order, so ids 4, 5 and 6 would give "4,5,6".
            routes.Add(new M.GP_Route { RouteName = "Night", Tags = string.Join(",", ids), Events = "", Intervals = "", Errors = "", BeforeMin = 10, AfterMin = 10 });
            route = routes.GetID("RouteName", "Night");
            new B.UserInfoBll(db.App).Add(new M.UserInfo { Badgenumber = "77", Name = "Li" });
            new B.GP_User(db.App).AddPatrol(77);
            var config = new B.GP_Config(db.App);
            config.GetSyncPersonnelList();
            config.GetSyncRouteList(route.ToString());
            // Backdating every row of the three history tables keeps the route, tags and guard in
            // force on every day the tests look at, whatever time the sync stamped.
            foreach (string table in new[] { "GP_HisRoute", "GP_HisTag", "GP_HisPersonnel" })
                DbHelperOleDb.ExecuteSql("update " + table + " set StartTime = #1/1/2000#");
            return ids;
        }

        // Li's reads of the tags, one a minute from the given time.
        void Read(DateTime time, params int[] tags)
        {
            var records = new B.GP_RecordLog(db.App);
            // time is advanced before each record, so Read(8:00, a, b) stores a at 8:01 and b at
            // 8:02; the argument order is the read order that the analysis judges against route
            // order.
            foreach (int tag in tags)
                records.Add(new M.GP_RecordLog { ReaderID = 1, RouteID = route, TagID = tag, Pin2 = 77, ReadingTime = time = time.AddMinutes(1), Events = "0" });
        }

        // Runs 统计分析 and waits for its thread to end.
        static void Analyse(GP_RecordLog stat)
        {
            Tool(stat, "btn_Statistical").PerformClick();
            // Pumps messages while polling so the screen can update until it clears m_thead; 3000
            // rounds of 10 ms cap the wait at about 30 seconds.
            for (int i = 0; i < 3000 && Get<Thread>(stat, "m_thead") != null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        [Fact]
        public void StatisticsShowRecordsOfTheChosenPersonAndAnalysePlans()
        {
            int[] tags = Patrol();
            // One task from 8:00 to 9:00 with all its Weeks flags set.
            new B.GP_Task(db.App).AddBatch(new List<M.GP_Task> { new M.GP_Task { RouteID = route, StartTime = Today.AddHours(8), FinishTime = Today.AddHours(9), Weeks = "1111111" } });
            // With CreateTime three days back, the task plans days -3, -2 and -1 of the chosen
            // range.
            DbHelperOleDb.ExecuteSql("update GP_Task set CreateTime = @Time", new OleDbParameter("@Time", OleDbType.Date) { Value = Today.AddDays(-3) });
            // Day -2 reads Yard, Gate, Hall at 8:01 to 8:03, out of route order; day -1 reads all
            // three in order; day -3 has no read.
            Read(Today.AddDays(-2).AddHours(8), tags[1], tags[0], tags[2]);
            Read(Today.AddDays(-1).AddHours(8), tags);
            using (Form host = Host(new GP_RecordLog("all")))
            {
                GP_RecordLog stat = (GP_RecordLog)host.Controls[0];
                Get<DateTimePicker>(stat, "dtBeginDate").Value = Today.AddDays(-3);
                Get<DateTimePicker>(stat, "dtEndDate").Value = Today.AddDays(-1);
                TextEdit pins = Get<TextEdit>(stat, "txt_Pin2");
                // Pin 78 matches nobody, so listing the original records is expected to show a
                // box.
                pins.Text = "78";
                Assert.NotNull(StartTests.Boxed(() => Tool(stat, "btn_Original").PerformClick()));

                // Registered before the click, since btn_SelectUser opens GP_UserSelect modally
                // and returns only after the callback closes it.
                WhenShown(f => f is GP_UserSelect, f =>
                {
                    Get<DataTable>(f, "mt_User").Rows.Find(77)["Checked"] = true;
                    Click(f, "btn_OK");
                });
                Click(stat, "btn_SelectUser");
                Assert.Equal("77", pins.Text);
                Tool(stat, "btn_Original").PerformClick();
                // Six rows: three reads on each of the two read days, all under pin 77.
                Assert.Equal(Enumerable.Repeat("77", 6), Get<DataTable>(stat, "mt_Record").Rows.Cast<DataRow>().Select(r => r["Pin2"]));

                Analyse(stat);
                // One master row per plan day: day -3 without reads, day -2 out of order, day -1
                // qualified.
                Assert.Equal(new[] { "SLackPoint", "SErrPoint", "SQualified" }.Select(k => SysDialogs.GetText(k)),
                    Get<DataTable>(stat, "mt_Master").Rows.Cast<DataRow>().Select(r => r["Remark"]));
                DataTable sums = Get<DataTable>(stat, "mt_Stat");
                // Li is planned on the two days he read, one good and one in error; the unread day
                // -3 counts as absence on key 0, not on him.
                Assert.Equal(new object[] { 2, 2, 1, 1 }, new[] { "PlanQty", "RealQty", "OKQty", "ErrPoint" }.Select(c => sums.Rows.Find(77)[c]));
                Assert.Equal(1, sums.Rows.Find(0)["Absence"]);
            }
        }

        [Fact]
        public void AnalysisNamesEachSkippedTagAndBooksAGroupNobodyStartedOnNobody()
        {
            // Patrol leaves one route and one history route, so the unfiltered updates below
            // change only Night.
            int[] tags = Patrol();
            // Gate and Yard make the first group, Hall the second.
            foreach (string table in new[] { "GP_Route", "GP_HisRoute" })
                DbHelperOleDb.ExecuteSql("update " + table + " set Tags = @Tags, IsGroup = True", new OleDbParameter("@Tags", OleDbType.VarChar) { Value = tags[0] + "," + tags[1] + ";" + tags[2] });
            new B.GP_Task(db.App).AddBatch(new List<M.GP_Task> { new M.GP_Task { RouteID = route, StartTime = Today.AddHours(8), FinishTime = Today.AddHours(9), Weeks = "1111111" } });
            // Created on day -2, the task plans days -2 and -1 only.
            DbHelperOleDb.ExecuteSql("update GP_Task set CreateTime = @Time", new OleDbParameter("@Time", OleDbType.Date) { Value = Today.AddDays(-2) });
            // Day -2 covers the first group in full, while day -1 reads only Hall, the second
            // group.
            Read(Today.AddDays(-2).AddHours(8), tags[0], tags[1]);
            Read(Today.AddDays(-1).AddHours(8), tags[2]);
            using (Form host = Host(new GP_RecordLog("all")))
            {
                GP_RecordLog stat = (GP_RecordLog)host.Controls[0];
                Get<DateTimePicker>(stat, "dtBeginDate").Value = Today.AddDays(-2);
                Get<DateTimePicker>(stat, "dtEndDate").Value = Today.AddDays(-1);
                Analyse(stat);
                // Read alone, Hall leaves Gate and Yard missed, each on its own row.
                Assert.Equal(new[] { "Gate", "Yard" }, Get<DataTable>(stat, "mt_Detail").Rows.Cast<DataRow>()
                    .Where(r => (string)r["Remark"] == SysDialogs.GetText("SLeakPoint")).Select(r => r["TagName"]));
                // The group nobody started is absent on the default user, on both days; Li is never absent.
                DataTable sums = Get<DataTable>(stat, "mt_Stat");
                Assert.Equal(new object[] { 2, 2 }, new[] { "PlanQty", "Absence" }.Select(c => sums.Rows.Find(0)[c]));
                Assert.Equal(new object[] { 2, 0 }, new[] { "PlanQty", "Absence" }.Select(c => sums.Rows.Find(77)[c]));
            }
        }

        [Fact]
        public void MapTakesAnImageTagsAndLinesAndKeepsMovedTagsAndLastReads()
        {
            int[] tags = Patrol();
            // Gate is read at 22:01 the day before (two hours before midnight, plus the minute
            // Read adds), which the map later shows as Gate's last read.
            Read(Today.AddHours(-2), tags[0]);
            // A unique temp name keeps repeated runs from sharing the image; the finally block
            // deletes it.
            string image = Path.Combine(Path.GetTempPath(), "map-" + Guid.NewGuid().ToString("N") + ".png");
            // 448 by 300 pixels, which the map must store as its width and height.
            using (Bitmap bitmap = new Bitmap(448, 300))
                bitmap.Save(image, ImageFormat.Png);
            // Declared outside the try so that the check on the map reopened after the host is
            // gone can compare against it.
            Point start;
            try
            {
                using (Form host = Host(new GP_MapUC()))
                {
                    GP_MapUC map = (GP_MapUC)host.Controls[0];
                    // The MapEdit answer is queued before btn_add opens the dialog.
                    Fill<MapEdit>("txt_Name", "Floor", "txt_Path", image);
                    Tool(map, "btn_add").PerformClick();
                    M.AccMap saved = new B.AccMapBll(db.App).GetModelList("").Single();
                    Assert.Equal(new[] { 448, 300 }, new[] { saved.width, saved.height });

                    // m_Maps is keyed by map id; info is the live object whose Sites and Lines the
                    // later dialogs change.
                    MapInfo info = Get<Dictionary<int, MapInfo>>(map, "m_Maps")[saved.id];
                    WhenShown(f => f is GP_MapSite, f =>
                    {
                        foreach (DataRow row in Get<DataTable>(f, "mt_Tag").Rows)
                            row["Checked"] = true;
                        StartTests.Handle(f, "btn_OK_Click");
                    });
                    Tool(map, "btn_AddSite").PerformClick();
                    // With every tag checked, all three become sites.
                    Assert.Equal(tags, info.Sites.Keys.OrderBy(k => k));
                    Assert.True(Tool(map, "btn_AddLine").Enabled);

                    // GP_MapLine saves through ADO on the database the settings name, as shipped.
                    AppSite.Instance.DataType = DataType.Access;
                    string[] offered = null;
                    WhenShown(f => f is GP_MapLine, f =>
                    {
                        StartTests.Handle(f, "btn_Append_Click");
                        DataView others = ((DataTable)Get<ComboBox>(f, "cmb_TagBs").DataSource).DefaultView;
                        offered = others.Cast<DataRowView>().Select(r => r["TagID"].ToString()).ToArray();
                        StartTests.Handle(f, "btn_OK_Click");
                    });
                    Tool(map, "btn_AddLine").PerformClick();
                    // Gate's hand-picked second tags then leave out Yard, linked by the route.
                    Assert.Equal(new[] { tags[2].ToString() }, offered);
                    // The route yields two lines, Gate-Yard and Yard-Hall, in route order.
                    Assert.Equal(new[] { tags[0] + "-" + tags[1], tags[1] + "-" + tags[2] }, info.Lines.Values.Select(l => l.TagAID + "-" + l.TagBID));

                    start = info.Sites[tags[2]].OvalSite.Location;
                    // A fresh GP_MapUC loads from the database, so the reopened screen shows only
                    // the position that Save stored.
                    info.Sites[tags[2]].OvalSite.Location = new Point(200, 260);
                    Assert.NotNull(StartTests.Boxed(() => Tool(map, "btn_Save").PerformClick()));
                    using (GP_MapUC reopened = new GP_MapUC())
                        Assert.Equal(new Point(200, 260), Get<Dictionary<int, MapInfo>>(reopened, "m_Maps").Values.Single().Sites[tags[2]].OvalSite.Location);
                    // Moved back after the save, the tag is saved again.
                    info.Sites[tags[2]].OvalSite.Location = start;
                    Assert.NotNull(StartTests.Boxed(() => Tool(map, "btn_Save").PerformClick()));
                }
                // Opened after the host is disposed, this screen sees only what was saved.
                using (GP_MapUC reopened = new GP_MapUC())
                {
                    MapInfo info = Get<Dictionary<int, MapInfo>>(reopened, "m_Maps").Values.Single();
                    Assert.Equal(start, info.Sites[tags[2]].OvalSite.Location);
                    Assert.Equal(2, info.Lines.Count);
                    // LastUser starts with the guard's name, and LastTime is Gate's read time as
                    // DateTime.ToString writes it.
                    Assert.StartsWith("Li", info.Sites[tags[0]].LastUser);
                    Assert.Equal(Today.AddHours(-2).AddMinutes(1).ToString(), info.Sites[tags[0]].LastTime);
                }
            }
            finally
            {
                File.Delete(image);
            }
        }

        [Fact]
        public void MapDropsALineAndATagIsRenamedButNotToNothingAndIsDeleted()
        {
            int[] tags = Patrol();
            B.AccMapBll maps = new B.AccMapBll(db.App);
            // The map, sites and lines are written straight through the BLLs, and GP_MapUC loads
            // them when it is built.
            maps.Add(new M.AccMap { map_name = "Floor", map_path = "floor.png", width = 448, height = 300 });
            int id = maps.GetModelList("").Single().id;
            var sites = new B.GP_ElecMap(db.App);
            foreach (int tag in tags)
                sites.Add(new M.GP_ElecMap { MapID = id, TagID = tag, PointX = 100 * tag, PointY = 20 });
            // Two lines, Gate-Yard then Yard-Hall; mt_Line row 0 is expected to be the first of
            // them.
            sites.AddLine(id, tags[0], tags[1]);
            sites.AddLine(id, tags[1], tags[2]);
            using (Form host = Host(new GP_MapUC()))
            {
                GP_MapUC map = (GP_MapUC)host.Controls[0];
                MapInfo info = Get<Dictionary<int, MapInfo>>(map, "m_Maps")[id];
                WhenShown(f => f is GP_MapLine, f =>
                {
                    Get<DataTable>(f, "mt_Line").Rows[0]["Checked"] = true;
                    StartTests.Handle(f, "btn_OK_Click");
                });
                Tool(map, "btn_DelLine").PerformClick();
                Assert.Equal(tags[1] + "-" + tags[2], info.Lines.Values.Select(l => l.TagAID + "-" + l.TagBID).Single());

                WhenShown(f => f is GP_MapSite, f =>
                {
                    Get<DataTable>(f, "mt_Tag").Rows.Find(tags[2])["Checked"] = true;
                    StartTests.Handle(f, "btn_OK_Click");
                });
                // Deleting Hall also removes Yard-Hall, its one remaining line, from both the
                // screen and the database.
                Tool(map, "btn_DelSite").PerformClick();
                Assert.Equal(tags.Take(2), info.Sites.Keys.OrderBy(k => k));
                Assert.Empty(info.Lines);
                Assert.Empty(sites.GetLines("MapID = " + id).Tables[0].Rows);

                string nameAfterEmpty = null;
                // Both OK clicks happen inside one callback, since the dialog stays open after the
                // empty name is refused; the message box answer is queued before the first click
                // because that click opens it modally.
                WhenShown(f => f is MapEdit, f =>
                {
                    Get<TextBox>(f, "txt_Name").Text = "";
                    AnswerMessageBox();
                    Click(f, "btn_OK");
                    nameAfterEmpty = maps.GetModel(id).map_name;
                    Get<TextBox>(f, "txt_Name").Text = "Ground";
                    Click(f, "btn_OK");
                });
                Tool(map, "btn_edit").PerformClick();
                // The empty name was refused and nothing was written.
                Assert.Equal("Floor", nameAfterEmpty);
                Assert.Equal("Ground", maps.GetModel(id).map_name);
                Assert.Equal("Ground", Get<DevComponents.DotNetBar.TabControl>(map, "tab_map").SelectedTab.Text);

                // Confirms the delete prompt that btn_delete raises.
                AnswerMessageBox();
                Tool(map, "btn_delete").PerformClick();
                // Deleting the map also removes its sites and its entry in m_Maps.
                Assert.Empty(maps.GetModelList(""));
                Assert.Empty(sites.GetModelList("MapID = " + id));
                Assert.Empty(Get<Dictionary<int, MapInfo>>(map, "m_Maps"));
            }
        }
    }
}
