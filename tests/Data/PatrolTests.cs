/*
 * Drives patrol routes, tasks, plans and readings through the BLLs on a shared Access database,
 * and checks the lists that the report and map screens read. The Route helper adds tags and a
 * route and uploads it, which opens history rows from now. Tests then backdate history or task
 * rows directly with DbHelperOleDb. Dates are taken relative to Today, and the Weeks mask of the
 * plan test is built from the weekday, so the test holds on any day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBMEVAN.Data.DBUtility;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.Data
{
    /// <summary>
    /// Tasks, plans and patrol records: what the report screens read.
    /// </summary>
    [Collection("Database")]
    public class PatrolTests : IClassFixture<DatabaseFixture>
    {
        /// <summary>
        /// Static readonly, so Today is taken once when the class is first used, and a run that
        /// crosses midnight keeps the earlier day.
        /// </summary>
        private static readonly DateTime Today = DateTime.Today;
        private readonly DatabaseFixture db;

        public PatrolTests(DatabaseFixture db)
        {
            this.db = db;
        }

        // A route over new tags, its device upload (history rows open from now) and its id.
        private int Route(string name, int afterMin, params string[] tagCards)
        {
            var tags = new B.GP_Tag(db.App);
            foreach (string card in tagCards)
                tags.Add(new M.GP_Tag { TagName = "T" + card, TagSN = card, Active = true });
            var routes = new B.GP_Route(db.App);
            // Tags holds the new tag ids joined by commas; for example, two cards might give
            // "12,13".
            routes.Add(new M.GP_Route { RouteName = name, Tags = string.Join(",", tagCards.Select(c => tags.GetID("TagSN", c))), Events = "", BeforeMin = 10, AfterMin = afterMin });
            int route = routes.GetID("RouteName", name);
            // Uploading a single route id is expected to yield exactly one row.
            Assert.Equal(1, new B.GP_Config(db.App).GetSyncRouteList(route.ToString()).Tables[0].Rows.Count);
            return route;
        }

        /// <summary>
        /// Turns the first table of a result into an array, so tests can use Single and Select.
        /// </summary>
        private static DataRow[] Rows(DataSet ds) => ds.Tables[0].Rows.Cast<DataRow>().ToArray();

        [Fact]
        public void Tasks_are_found_by_their_times_and_measured()
        {
            int route = Route("Tasks", 10, "5001");
            var bll = new B.GP_Task(db.App);
            var day = new M.GP_Task { RouteID = route, StartTime = Today.AddHours(8), FinishTime = Today.AddHours(9), Weeks = "1111111" };
            // The night task runs from 22:00 to 02:00 the next day, and OutOfDay marks that it
            // crosses midnight.
            var night = new M.GP_Task { RouteID = route, StartTime = Today.AddHours(22), FinishTime = Today.AddDays(1).AddHours(2), OutOfDay = true, Weeks = "1111111" };
            Assert.True(bll.AddBatch(new List<M.GP_Task> { day, night }));
            Assert.True(bll.GetID(day) > 0 && bll.GetID(night) > bll.GetID(day));
            // 08:30 to 08:45 lies inside the 08:00 to 09:00 task. 12:00 to 13:00 falls in neither
            // task, even when the last argument is 30.
            Assert.True(bll.ContainsRecord(route, Today.AddHours(8.5), Today.AddHours(8.75), 0));
            Assert.False(bll.ContainsRecord(route, Today.AddHours(12), Today.AddHours(13), 30));
            // The day task lasts 60 minutes and the night task 240, so the shortest is 60.
            Assert.Equal(60, bll.GetMinTaskLength(route));
            // 780 minutes is 13 hours, from the day task's 09:00 finish to the night task's 22:00
            // start.
            Assert.Equal(780, bll.GetMinTaskIntervals(route));

            M.GP_Task saved = bll.GetModel("TaskID = " + bll.GetID(night));
            Assert.True(saved.OutOfDay);
            saved.Weeks = "0111110";
            Assert.True(bll.Update(saved));
            // Delete takes the route and the task id. Only the night task remains, carrying its
            // updated Weeks.
            Assert.True(bll.Delete(route, bll.GetID(day)));
            Assert.Equal("0111110", bll.GetModelList("RouteID=" + route + " ").Single().Weeks);
        }

        [Fact]
        public void Plans_are_made_from_tasks_and_records_joined_to_them_for_the_reports()
        {
            int route = Route("Plans", 10, "5101", "5102");
            int tagA = new B.GP_Tag(db.App).GetID("TagSN", "5101");
            var users = new B.UserInfoBll(db.App);
            users.Add(new M.UserInfo { Badgenumber = "77", Name = "Li" });
            new B.GP_User(db.App).AddPatrol(77);
            // Called for its effect only. The update below then backdates the GP_HisPersonnel rows
            // together with the route and tag history.
            new B.GP_Config(db.App).GetSyncPersonnelList();
            // The history has been open since long before the patrols below.
            foreach (string table in new[] { "GP_HisRoute", "GP_HisTag", "GP_HisPersonnel" })
                DbHelperOleDb.ExecuteSql("update " + table + " set StartTime = #1/1/2000#");

            // Daily 08:00-09:00 except on the weekday of two days ago, entered three days ago.
            char[] weeks = "1111111".ToCharArray();
            // DayOfWeek counts Sunday as 0, so if two days ago was a Tuesday, index 2 becomes '0'.
            weeks[(int)Today.AddDays(-2).DayOfWeek] = '0';
            var tasks = new B.GP_Task(db.App);
            tasks.AddBatch(new List<M.GP_Task> { new M.GP_Task { RouteID = route, StartTime = Today.AddHours(8), FinishTime = Today.AddHours(9), Weeks = new string(weeks) } });
            // CreateTime is set back three days directly, so that AppendBatchToPlan makes plans
            // from that day on.
            DbHelperOleDb.ExecuteSql("update GP_Task set CreateTime = @Time where RouteID = " + route, new OleDbParameter("@Time", OleDbType.Date) { Value = Today.AddDays(-3) });
            Assert.True(tasks.AppendBatchToPlan());

            var records = new B.GP_RecordLog(db.App);
            // inPlan is 08:05 yesterday, inside the task. outOfPlan is noon yesterday, outside it.
            DateTime inPlan = Today.AddDays(-1).AddHours(8).AddMinutes(5), outOfPlan = Today.AddDays(-1).AddHours(12);
            Assert.True(records.Add(new M.GP_RecordLog { ReaderID = 1, RouteID = route, TagID = tagA, Pin2 = 77, ReadingTime = inPlan, Events = "0" }));
            Assert.True(records.Add(new M.GP_RecordLog { ReaderID = 1, RouteID = route, TagID = tagA, Pin2 = 77, ReadingTime = outOfPlan, Events = "3" }));
            // UpdatePlanID ties readings to plans, and the noon reading is expected to keep PlanID
            // 0.
            Assert.True(records.UpdatePlanID());

            // The window runs from three days ago to one second before today, so any plan for
            // today is left out.
            var stat = new M.StatParam { StartTime = Today.AddDays(-3), FinishTime = Today.AddSeconds(-1), Routes = route.ToString() };
            DataRow[] plans = Rows(records.GetPlanList(stat));
            // Plans are expected for three days ago and for yesterday; two days ago is masked out
            // by Weeks.
            Assert.Equal(new[] { Today.AddDays(-3), Today.AddDays(-1) }, plans.Select(p => DateTime.Parse(p["PlanDate"].ToString())));
            // The plan three days ago has no reading, so its RecordName is null. Yesterday's plan
            // names Li and the first tag.
            Assert.Equal(new object[] { DBNull.Value, "Li", "T5101" }, new[] { plans[0]["RecordName"], plans[1]["RecordName"], plans[1]["TagName"] });
            int planId = Convert.ToInt32(plans[1]["PlanID"]);
            Assert.True(records.Exists("PlanID = " + planId + " and TagID = " + tagA));
            // Jet date literals take the #MM/dd/yyyy HH:mm:ss# form, hence the format string.
            Assert.True(records.Exists("PlanID = 0 and ReadingTime = #" + outOfPlan.ToString("MM/dd/yyyy HH:mm:ss") + "#"));
            // Given the in-plan time and its plan, GetExceptTask finds the one reading, made by
            // Li.
            Assert.Equal("Li", Rows(records.GetExceptTask(inPlan, planId)).Single()["Name"]);

            DataRow[] patrols = Rows(records.GetList(stat));
            // Both of Li's readings come back in time order, whether in a plan or not.
            Assert.Equal(new[] { inPlan, outOfPlan }, patrols.Select(r => (DateTime)r["ReadingTime"]));
            Assert.All(patrols, r => Assert.Equal("Li", r["Name"]));
            stat.Events = "3";
            // Filtering on event "3" keeps only the noon reading, the one added with that event.
            Assert.Equal(outOfPlan, Rows(records.GetList(stat)).Single()["ReadingTime"]);

            // The map monitor shows each site's last reading.
            new B.GP_ElecMap(db.App).Add(new M.GP_ElecMap { MapID = 1, TagID = tagA });
            // With tag A on map 1, the last reading at that site is the noon one.
            DataRow last = Rows(new B.GP_ElecMap(db.App).GetLastData("")).Single();
            Assert.Equal(new object[] { "Li", outOfPlan }, new[] { last["Name"], last["ReadingTime"] });
        }

        [Fact]
        public void History_lists_hold_what_was_current_during_the_window()
        {
            int route = Route("History", 10, "5201");
            int tag = new B.GP_Tag(db.App).GetID("TagSN", "5201");
            var records = new B.GP_RecordLog(db.App);
            Assert.Contains(Rows(records.GetHisTagList(Today.AddDays(-1), Today.AddDays(1))), r => Convert.ToInt32(r["TagID"]) == tag);
            // Nine to eight days ago predates the route's upload, so the tag's history row, open
            // from now, is not in that window.
            Assert.DoesNotContain(Rows(records.GetHisTagList(Today.AddDays(-9), Today.AddDays(-8))), r => Convert.ToInt32(r["TagID"]) == tag);

            // Routes without events uploaded together put the tags of every route in the history.
            var tags = new B.GP_Tag(db.App);
            var routes = new B.GP_Route(db.App);
            foreach (string card in new[] { "5211", "5212" })
            {
                tags.Add(new M.GP_Tag { TagName = "T" + card, TagSN = card, Active = true });
                routes.Add(new M.GP_Route { RouteName = "Pair" + card, Tags = tags.GetID("TagSN", card).ToString(), Events = "", BeforeMin = 10, AfterMin = 10 });
            }
            // Both routes are uploaded in one call, with their ids joined by commas.
            new B.GP_Config(db.App).GetSyncRouteList(routes.GetID("RouteName", "Pair5211") + "," + routes.GetID("RouteName", "Pair5212"));
            Assert.Contains(Rows(records.GetHisTagList(Today.AddDays(-1), Today.AddDays(1))), r => Convert.ToInt32(r["TagID"]) == tags.GetID("TagSN", "5211"));

            var events = new B.GP_Event(db.App);
            events.Add(new M.GP_Event { EventName = "Leak", EventCard = "5299" });
            int ev = events.GetID("EventName", "Leak");
            // The route now carries the Leak event. Uploading it again should put that event into
            // the history.
            new B.GP_Route(db.App).Update(new M.GP_Route { RouteID = route, RouteName = "History", Tags = tag.ToString(), Events = ev.ToString() });
            new B.GP_Config(db.App).GetSyncRouteList(route.ToString());
            Assert.Equal("Leak", Rows(records.GetHisEventList(Today.AddDays(-1), Today.AddDays(1), ev.ToString())).Single()["EventName"]);
            // Eight days back predates that upload, so no event row is found there.
            Assert.Empty(Rows(records.GetHisEventList(Today.AddDays(-9), Today.AddDays(-8), ev.ToString())));
        }
    }
}
