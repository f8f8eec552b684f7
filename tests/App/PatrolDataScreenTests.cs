/*
 * Drives the patrol data screens through their own controls against the test database, one fact
 * per screen. Each fact seeds rows through the business-layer classes, hosts the screen's user
 * control in a form and queues the dialog entries and message-box answers the coming click will
 * need. It then presses the toolbar or dialog buttons and checks three things: the grid's
 * DataTable, the stored rows and the module's log. A ListScreenTests instance does the per-test
 * setup and teardown. Tick marks grid rows as picked, and Log reads back what a module logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Utils;
using Xunit;
using static OBMEVAN.Tests.App.ListScreenTests;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// The patrol data jobs (departments, staff, events, tags, routes, tasks, their logs and export)
    /// through their own screens, set up as ListScreenTests sets them up.
    /// </summary>
    [Collection("Database")]
    public class PatrolDataScreenTests : IDisposable
    {
        /// <summary>
        /// Built with each test instance, since xUnit creates one per fact. Every fact therefore
        /// starts after the ListScreenTests constructor and ends with its Dispose.
        /// </summary>
        readonly ListScreenTests setup = new ListScreenTests();

        /// <summary>
        /// xUnit calls this after each fact. Passing it on undoes what the ListScreenTests
        /// constructor set up, so facts in the Database collection do not see each other's rows.
        /// </summary>
        public void Dispose()
        {
            setup.Dispose();
        }

        // Ticks the rows with the given keys (or row indexes when the table has no key) as a click
        // on the tick box would, and lets the screen set its buttons.
        static void Tick(Control owner, DataTable table, string grid, params object[] rows)
        {
            // With a primary key, each value goes to Rows.Find and must be a key of the column's
            // type. An unknown key gives a null row, so the indexer throws. Without a key, the
            // value is cast to int and used as a row position.
            foreach (object key in rows)
            {
                (table.PrimaryKey.Length > 0 ? table.Rows.Find(key) : table.Rows[(int)key])["Checked"] = true;
            }
            // The grid's Tag takes the number of rows passed, not the number ticked in total.
            // Tick(list, rows, grid, 1, 2, 3) stores 3, and a later Tick with one key stores 1
            // even if earlier rows stay ticked. It is set before CheckPermission runs.
            Get<GridControl>(owner, grid).Tag = rows.Length;
            // CheckPermission is a private instance method found by reflection and called without
            // arguments. If the owner has no such method, GetMethod returns null and the call
            // throws.
            owner.GetType().GetMethod("CheckPermission", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, null);
        }

        // The contents of the module's log entries, sorted.
        static string[] Log(string module)
        {
            // The log form is built for the module, read and disposed without ever being shown.
            // Its grid's DataSource is taken as a DataTable.
            using (LogsInfoForm log = new LogsInfoForm(module))
            {
                // Ordinal sorting makes the result independent of write order and culture. That
                // lets the expected arrays be written in a fixed order.
                return ((DataTable)Get<GridControl>(log, "grd_Log").DataSource).Rows.Cast<DataRow>().Select(r => r["Content"].ToString()).OrderBy(c => c, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>
        /// Tree: root 1, Sales 2 and Temp 4 under it, Shop 3 under Sales. Shop is renamed, then
        /// each direct child of the root is deleted in turn.
        /// </summary>
        [Fact]
        public void DeptTreeRenamesADepartmentAndDeletesOnlyOneWithoutStaff()
        {
            DepartmentsBll depts = new DepartmentsBll(MainForm._ia);
            // Department 1 already exists as the tree's root, so these three get ids 2, 3 and 4:
            // Shop under Sales, Temp beside Sales.
            depts.Add(new Departments { DEPTNAME = "Sales", SUPDEPTID = 1 });
            depts.Add(new Departments { DEPTNAME = "Shop", SUPDEPTID = 2 });
            depts.Add(new Departments { DEPTNAME = "Temp", SUPDEPTID = 1 });
            // Ann works in department 3, the one later renamed Store. Sales, whose child holds
            // her, is the department expected to stay.
            new UserInfoBll(MainForm._ia).Add(new UserInfo { Badgenumber = "7", Name = "Ann", DefaultDeptID = 3 });
            using (Form host = Host(new DeptUC()))
            {
                // The tree form sits inside the hosted user control, so it is found among that
                // control's children, not the host's.
                DeptTreeForm tree = host.Controls[0].Controls.OfType<DeptTreeForm>().Single();
                TreeNode root = tree.tview_department.Nodes[0];
                // Root, then Sales, then Shop. The edit dialog opens on Shop and takes the queued
                // name Store.
                tree.tview_department.SelectedNode = root.Nodes[0].Nodes[0];
                Fill<DeptEdit>("txt_Name", "Store");
                Click(tree, "btn_edit");
                // ToList copies the nodes first, because each delete may change root.Nodes during
                // the loop. Every delete confirmation is queued before its click.
                foreach (TreeNode dept in root.Nodes.Cast<TreeNode>().ToList())
                {
                    tree.tview_department.SelectedNode = dept;
                    AnswerMessageBox();
                    Click(tree, "btn_delete");
                }

                // Node text is the id, a dash and the name. Only 2-Sales is left under the root,
                // and Temp is gone.
                Assert.Equal(new[] { "2-Sales" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("3-Store", root.Nodes[0].Nodes[0].Text);
                // Ids 1 to 3 remain, so department 4 (Temp) is the only row removed from the
                // store.
                Assert.Equal(new[] { 1, 2, 3 }, depts.GetModelList("").Select(d => d.DEPTID));
                Assert.Equal("Store", depts.GetModelList("").Last().DEPTNAME);
            }
        }

        [Fact]
        public void PersonnelListSelectsStaffEditsABadgeWithLeadingZerosAndDeletes()
        {
            UserInfoBll users = new UserInfoBll(MainForm._ia);
            // Badge 0012 is kept as typed in the user table, while the list's Pin2 column holds
            // the number 12. That is why the grid keys below are 12 and 102.
            users.Add(new UserInfo { Badgenumber = "0012", Name = "Carl" });
            users.Add(new UserInfo { Badgenumber = "102", Name = "Bob" });
            using (Form host = Host(new GP_UserUC()))
            {
                Control list = host.Controls[0];
                DataTable rows = Get<DataTable>(list, "m_datatable");
                // The select dialog opened by menu_Select ticks both staff by their Pin2 keys and
                // confirms. This copies them into the list's table in that order.
                WhenShown(f => f is GP_UserSelect, f =>
                {
                    Tick(f, Get<DataTable>(f, "mt_User"), "grd_DataView", 12, 102);
                    Click(f, "btn_OK");
                });
                Get<ToolStripMenuItem>(list, "menu_Select").PerformClick();
                Assert.Equal(new[] { 12, 102 }, rows.Rows.Cast<DataRow>().Select(r => (int)r["Pin2"]));

                // Only Carl is ticked, so the queued name Carla goes to him.
                Tick(list, rows, "grd_DataView", 12);
                Fill<PersonnelManagementForm>("txt_Name", "Carla");
                Tool(list, "btn_edit").PerformClick();
                // Unticked by hand without calling CheckPermission. The next Tick adds 102 and
                // sets the count to 1, so only Bob is deleted.
                rows.Rows.Find(12)["Checked"] = false;
                Tick(list, rows, "grd_DataView", 102);
                AnswerMessageBox();
                Tool(list, "btn_delete").PerformClick();

                Assert.Equal("Carla", Assert.Single(rows.Rows.Cast<DataRow>())["Name"]);
                // The user is still found under 0012, which shows the edit did not rewrite the
                // badge with its zeros removed.
                Assert.Equal("Carla", users.GetModel(users.GetUserID("0012")).Name);
                // GetUserID gives 0 for a badge no longer stored.
                Assert.Equal(0, users.GetUserID("102"));
                // Three entries for select, edit and delete, in ordinal order.
                Assert.Equal(new[] { "", "ID:12", "ID:12,102" }, Log("UserInfo"));
            }
        }

        [Fact]
        public void EventListAddsAndEditsAnEventAndKeepsItWhileARouteHoldsOnlyIt()
        {
            using (Form host = Host(new GP_EventUC()))
            {
                Control list = host.Controls[0];
                // One event already exists, so the new Fire event gets id 2, which the lookups
                // below rely on.
                Fill<GP_EventEdit>("txtEventName", "Fire", "txtEventCard", "9001");
                Tool(list, "btn_add").PerformClick();
                DataTable rows = Get<DataTable>(list, "m_datatable");
                Assert.Equal("9001", rows.Rows.Find(2)["EventCard"]);
                Tick(list, rows, "grd_DataView", 2);
                Fill<GP_EventEdit>("txtEventCard", "9002");
                Tool(list, "btn_edit").PerformClick();
                Assert.Equal("9002", new B.GP_Event(MainForm._ia).GetModel(2).EventCard);

                // The route holds event 2 as its only event, so the event counts as in use and the
                // delete that follows is refused.
                new B.GP_Route(MainForm._ia).Add(new M.GP_Route { RouteName = "Night", Tags = "1", Events = "2", Intervals = "", Errors = "" });
                Tick(list, rows, "grd_DataView", 2);
                AnswerMessageBox();
                Tool(list, "btn_delete").PerformClick();

                // Both events remain in the store and in the grid.
                Assert.Equal(2, new B.GP_Event(MainForm._ia).GetModelList("").Count);
                Assert.Equal(2, rows.Rows.Count);
                // The reason stays in the wait window, which counts down before it goes.
                Assert.True(WaitForm.Instance.Visible);
                // The refusal reason reads as the id in parentheses, a colon and the localized
                // in-use text. It is trimmed because the box may hold trailing line breaks.
                Assert.Equal("ID(2):" + SysDialogs.GetText("SUsingInOther"), Get<TextBox>(WaitForm.Instance, "txt_Infos").Text.Trim());
                // Two entries for event 2, from the add and the edit.
                Assert.Equal(new[] { "ID:2", "ID:2" }, Log("GP_Event"));
            }
        }

        [Fact]
        public void TagListAddsEditsAndDeletesAnInactiveTagButNotTagsOfARouteGroup()
        {
            B.GP_Tag tags = new B.GP_Tag(MainForm._ia);
            // Gate and Yard get ids 1 and 2, and route Night holds both. Roof, added next, becomes
            // tag 3.
            tags.Add(new M.GP_Tag { TagName = "Gate", TagSN = "7001", Active = true });
            tags.Add(new M.GP_Tag { TagName = "Yard", TagSN = "7002", Active = true });
            new B.GP_Route(MainForm._ia).Add(new M.GP_Route { RouteName = "Night", Tags = "1;2", Events = "", Intervals = "", Errors = "" });
            using (Form host = Host(new GP_TagUC()))
            {
                Control list = host.Controls[0];
                DataTable rows = Get<DataTable>(list, "m_datatable");
                Fill<GP_TagEdit>("txt_Name", "Roof", "txt_SN", "7003");
                Tool(list, "btn_add").PerformClick();
                Tick(list, rows, "grd_DataView", 3);
                Fill<GP_TagEdit>("txt_Name", "Attic");
                Tool(list, "btn_edit").PerformClick();
                // A name differing only in case, or a card in use, is refused.
                foreach (string[] tag in new[] { new[] { "attic", "7004" }, new[] { "Dock", "7001" } })
                {
                    // A new-tag dialog, shown directly rather than through the list, so the
                    // refusal can be checked without the list's own handling.
                    using (GP_TagEdit add = new GP_TagEdit(0, ""))
                    {
                        add.Show();
                        Get<TextBox>(add, "txt_Name").Text = tag[0];
                        Get<TextBox>(add, "txt_SN").Text = tag[1];
                        AnswerMessageBox();
                        Click(add, "btn_OK");
                    }
                }
                // Neither refused entry changed tag 3 or added a row.
                Assert.Equal("Attic", rows.Rows.Find(3)["TagName"]);

                // Tag 3 is made inactive in the store, outside the screen, before the delete.
                M.GP_Tag attic = tags.GetModel("TagID = 3");
                attic.Active = false;
                tags.Update(attic);
                // All three are ticked, but only tag 3 is removed; tags 1 and 2 stay because route
                // Night holds them.
                Tick(list, rows, "grd_DataView", 1, 2, 3);
                AnswerMessageBox();
                Tool(list, "btn_delete").PerformClick();

                Assert.Equal(new[] { 1, 2 }, rows.Rows.Cast<DataRow>().Select(r => (int)r["TagID"]));
                Assert.Equal(new[] { "Gate", "Yard" }, tags.GetModelList("").Select(t => t.TagName));
                // Add, edit and delete entries, in ordinal order.
                Assert.Equal(new[] { "", "ID:3", "ID:3" }, Log("GP_Tag"));
            }
        }

        [Fact]
        public void RouteEditBuildsAGroupedRouteWithCustomIntervalsAndAnEvent()
        {
            B.GP_Tag tags = new B.GP_Tag(MainForm._ia);
            // Three active tags get ids 1 to 3, and Roof is stored as inactive with id 4.
            foreach (string name in new[] { "Gate", "Yard", "Lobby" })
            {
                tags.Add(new M.GP_Tag { TagName = name, TagSN = name, Active = true });
            }
            tags.Add(new M.GP_Tag { TagName = "Roof", TagSN = "Roof", Active = false });
            new B.GP_Event(MainForm._ia).Add(new M.GP_Event { EventName = "Fire" });
            // Filled inside the dialog callback, because the dialog is closed by the time the
            // assertion below runs.
            int offered = 0;
            using (Form host = Host(new GP_RouteUC()))
            {
                WhenShown(f => f is GP_RouteEdit, f =>
                {
                    Get<TextBox>(f, "txt_Name").Text = "Night";
                    offered = Get<DataTable>(f, "mt_AllTag").Rows.Count;
                    // Appending every offered tag puts Gate, Yard and Lobby in rows 0, 1 and 2 of
                    // the route table.
                    Click(f, "btn_AppendAll");
                    DataTable route = Get<DataTable>(f, "mt_RouteTag");
                    route.Rows[1]["Interval"] = "10";
                    // A cleared cell.
                    route.Rows[2]["Interval"] = "";
                    Get<RadioButton>(f, "rbt_Alone").Checked = true;
                    // The route table has no primary key, so 1 and 2 are row positions: Yard and
                    // Lobby are grouped.
                    Tick(f, route, "grd_RTagView", 1, 2);
                    Click(f, "btn_Group");
                    // Fire, the only event, is ticked, which is saved as Events "1".
                    Get<DataTable>(f, "mt_Event").Rows[0]["Checked"] = true;
                    Click(f, "btn_OK");
                });
                // The dialog callback above runs when this add opens GP_RouteEdit. The grid then
                // holds the single saved route.
                Tool(host.Controls[0], "btn_add").PerformClick();
                Assert.Equal("1;2,3", Assert.Single(Get<DataTable>(host.Controls[0], "m_datatable").Rows.Cast<DataRow>())["Tags"]);
            }
            // The inactive tag is not offered.
            Assert.Equal(3, offered);
            M.GP_Route saved = new B.GP_Route(MainForm._ia).GetModel("RouteID = 1");
            // Tags 1;2,3 reflect the grouped Yard and Lobby. The intervals 0,10,0 show the
            // untouched first cell and the cleared third both stored as 0. Style 2 follows from
            // the Alone radio button, and IsGroup from grouping.
            Assert.Equal(new object[] { "Night", "1;2,3", "0,10,0", "0,0,0", "1", 2, 10, true },
                new object[] { saved.RouteName, saved.Tags, saved.Intervals, saved.Errors, saved.Events, saved.Style, saved.RoundMin, saved.IsGroup });
            Assert.Equal(new[] { "ID:1" }, Log("GP_Route"));
        }

        [Fact]
        public void RouteEditRefusesARoundLongerThanTheShortestTaskOfTheRoute()
        {
            new B.GP_Tag(MainForm._ia).Add(new M.GP_Tag { TagName = "Gate", TagSN = "7001", Active = true });
            B.GP_Route routes = new B.GP_Route(MainForm._ia);
            // Route Day, with a round of 5 minutes and one tag, gets id 1, which the task below
            // refers to.
            routes.Add(new M.GP_Route { RouteName = "Day", Tags = "1", Events = "", Intervals = "", Errors = "", RoundMin = 5 });
            // One task on route 1 from 08:00 to 08:10, ten minutes long.
            new B.GP_Task(MainForm._ia).AddBatch(new List<M.GP_Task> { new M.GP_Task { RouteID = 1, StartTime = DateTime.Today.AddHours(8), FinishTime = DateTime.Today.AddHours(8).AddMinutes(10), Weeks = "1111111" } });
            // 20 is longer than the ten-minute task and is refused with a message box, leaving the
            // dialog open. 10 fits, and the dialog closes and disposes itself.
            foreach (string round in new[] { "20", "10" })
            {
                using (GP_RouteEdit edit = new GP_RouteEdit(1, ""))
                {
                    edit.Show();
                    Get<TextBox>(edit, "txt_RoundMin").Text = round;
                    if (round == "20")
                    {
                        AnswerMessageBox();
                    }
                    Click(edit, "btn_OK");
                    Assert.Equal(round == "10", edit.IsDisposed);
                }
            }
            // Only the accepted value of 10 reached the store.
            Assert.Equal(10, routes.GetModel("RouteID = 1").RoundMin);
        }

        [Fact]
        public void TaskEditBatchAddsTasksToTheFocusedRouteRefusesAnOverlapAndPlansTheirDays()
        {
            // Without routes the screen and 新增 only warn, and the screen's other dialogs still open.
            Form empty = null;
            // Hosting the screen with no routes shows a warning box. Boxed closes it and returns
            // its caption, and the form is still built.
            Assert.Equal(SysDialogs.WarningCaption, StartTests.Boxed(() => empty = Host(new GP_TaskUC())));
            using (empty)
            {
                Assert.Equal(SysDialogs.WarningCaption, StartTests.Boxed(() => Tool(empty.Controls[0], "btn_Add").PerformClick()));
                bool logShown = false;
                // The log dialog closes itself once seen, so the click returns.
                WhenShown(f => f is LogsInfoForm, f => { logShown = true; f.Close(); });
                Tool(empty.Controls[0], "btn_ShowLog").PerformClick();
                Assert.True(logShown);
            }
            B.GP_Route routes = new B.GP_Route(MainForm._ia);
            // Alpha gets route id 1 and Zulu id 2.
            foreach (string name in new[] { "Alpha", "Zulu" })
            {
                routes.Add(new M.GP_Route { RouteName = name, Tags = "1", Events = "", Intervals = "", Errors = "", RoundMin = 10 });
            }
            B.GP_Task tasks = new B.GP_Task(MainForm._ia);
            using (Form host = Host(new GP_TaskUC()))
            {
                Control list = host.Controls[0];
                // Sorted by name downwards, Alpha (the first in the table) shows second.
                GridView shown = Get<GridView>(list, "RouteView");
                // The view's private DataView is sorted by name descending, putting Zulu at handle
                // 0 and Alpha at handle 1. The tasks must land on route 1, not on the first row of
                // the table.
                Get<DataView>(shown, "list").Sort = "RouteName DESC";
                shown.FocusedRowHandle = 1;
                // Two adds: the first is a batch run from 22:00 to 23:00 with 20 minutes' rest,
                // and the second is a single task from 22:05 to 22:20.
                foreach (string times in new[] { "22:00 23:00 batch", "22:05 22:20" })
                {
                    WhenShown(f => f is GP_TaskEdit, f =>
                    {
                        string[] t = times.Split(' ');
                        Get<DateTimePicker>(f, "dtp_FinishTime").Value = DateTime.Parse(t[1]);
                        Get<DateTimePicker>(f, "dtp_StartTime").Value = DateTime.Parse(t[0]);
                        Get<CheckBox>(f, "chk_BatAdd").Checked = t.Length > 2;
                        Get<TextBox>(f, "txt_RestMin").Text = "20";
                        AnswerMessageBox(t.Length > 2 ? 1 : 2);
                        Click(f, "btn_Save");
                        f.Close();
                    });
                    Tool(list, "btn_Add").PerformClick();
                }
                DataTable rows = Get<DataTable>(list, "m_datatable");
                // Only the batch run's two tasks, starting 22:00 and 22:30, are stored. The 22:05
                // to 22:20 task overlaps the first and is refused.
                Assert.Equal(new[] { "22:00:00", "22:30:00" }, rows.Rows.Cast<DataRow>().Select(r => r["StartTime"].ToString()));
                // Both tasks belong to route 1, Alpha, the focused row.
                Assert.Equal(new[] { 1, 1 }, tasks.GetModelList("").Select(t => t.RouteID));

                // Entered three days ago, the tasks are planned for the days since when one is edited.
                DbHelperOleDb.ExecuteSql("update GP_Task set CreateTime = @Time", new OleDbParameter("@Time", OleDbType.Date) { Value = DateTime.Today.AddDays(-3) });
                // Task 2 is ticked, and its edit dialog is saved as it stands.
                Tick(list, rows, "grd_DataView", 2);
                WhenShown(f => f is GP_TaskEdit, f =>
                {
                    AnswerMessageBox();
                    Click(f, "btn_Save");
                });
                Tool(list, "btn_Edit").PerformClick();
            }
            // Each plan is read as month-day and start time, for example the 22:00:00 task on the
            // day three days back.
            List<string> plans = DbHelperOleDb.Query("select PlanDate, StartTime from GP_Plan where RouteID = 1").Tables[0].Rows.Cast<DataRow>()
                .Select(r => DateTime.Parse(r[0].ToString()).ToString("MM-dd ") + r[1]).ToList();
            // Each of the three days from the back-dated creation up to yesterday has a plan for
            // both start times.
            foreach (int day in new[] { -3, -2, -1 })
            {
                Assert.Contains(DateTime.Today.AddDays(day).ToString("MM-dd ") + "22:00:00", plans);
                Assert.Contains(DateTime.Today.AddDays(day).ToString("MM-dd ") + "22:30:00", plans);
            }
            // One entry from the batch add and one from the edit of task 2, in ordinal order.
            Assert.Equal(new[] { "ID:1---2", "ID:2" }, Log("GP_Task"));
        }

        [Fact]
        public void ExportWritesTheRowsShownToTheFileChosenAsASheet()
        {
            new B.GP_Event(MainForm._ia).Add(new M.GP_Event { EventName = "Fire", EventCard = "9001" });
            // A fresh GUID name in the temp folder, so parallel or repeated runs do not write the
            // same file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            using (Form host = Host(new GP_EventUC()))
            {
                // The save dialog is recognised by its localized caption. Of its combo boxes, the
                // one that is not a drop-down list is the editable file name box.
                WhenShown(f => f.Text == SysDialogs.GetText("SExportFilePath"), f =>
                {
                    f.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
                    ((Button)f.AcceptButton).PerformClick();
                });
                Tool(host.Controls[0], "btn_Export").PerformClick();
            }
            // The file is SpreadsheetML XML despite the .xls extension, so rows and cells are read
            // as elements in that namespace.
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            string[][] sheet = XDocument.Load(file).Descendants(ss + "Row").Select(r => r.Elements(ss + "Cell").Select(c => c.Value).ToArray()).ToArray();
            // Deleted before the assertions, so a failing one leaves no file behind.
            File.Delete(file);
            // A header row plus one row for the single event. In that row, the three cells after
            // the first hold id, name and card.
            Assert.Equal(2, sheet.Length);
            Assert.Equal(new[] { "1", "Fire", "9001" }, sheet[1].Skip(1).Take(3));
        }
    }
}
