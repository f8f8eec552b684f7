/*
 * Drives the base-data BLL classes against the Access database that DatabaseFixture copies afresh.
 * Each test adds rows through one BLL, changes them, reads them back, and compares several fields
 * in one assert. Every test in the class shares the fixture's database, so each uses its own
 * names, badge numbers and serials.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.Data
{
    /// <summary>
    /// The base data that no screen test reaches, through its BLL as the edit screens save and
    /// read it, and the transaction that deletes a list.
    /// </summary>
    [Collection("Database")]
    public class BasicDataTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture db;

        public BasicDataTests(DatabaseFixture db)
        {
            this.db = db;
        }

        [Fact]
        public void A_failing_statement_rolls_the_whole_delete_back()
        {
            var tags = new B.GP_Tag(db.App);
            tags.Add(new M.GP_Tag { TagName = "Door", TagSN = "7201", Active = true });
            int tag = tags.GetID("TagSN", "7201");
            var config = new B.GP_Config(db.App);
            // The second item makes its statement fail, so DeleteList returns false. The tag still
            // existing afterwards shows that the first delete was undone with it.
            Assert.False(config.DeleteList("GP_Tag", "TagID", new List<string> { tag.ToString(), "no_such_column" }, ""));
            Assert.True(tags.Exists(tag));
            // The same delete with only the valid id goes through.
            Assert.True(config.DeleteList("GP_Tag", "TagID", new List<string> { tag.ToString() }, ""));
            Assert.False(tags.Exists(tag));

            // A condition that no staff row meets deletes none of the person's rows either.
            var users = new B.UserInfoBll(db.App);
            users.Add(new M.UserInfo { Badgenumber = "7202", Name = "Wu" });
            // AddPatrol is given the badge number as an int, not the user id.
            Assert.True(new B.GP_User(db.App).AddPatrol(7202));
            config.DeleteList("GP_Personnel", "Pin2", new List<string> { "7202" }, "UserType = 2");
            // The UserInfo row surviving shows that the filtered delete reached no table for this
            // person.
            Assert.True(users.GetUserID("7202") > 0);
        }

        [Fact]
        public void Route_keeps_its_tags_and_times_and_reports_first_and_last_tag()
        {
            var bll = new B.GP_Route(db.App);
            var route = new M.GP_Route { RouteName = "North", Tags = "4,7,9", Events = "1", Intervals = "0,5,5", Errors = "2,2,2", RoundMin = 30, BeforeMin = 10, AfterMin = 15, IsBatch = true };
            Assert.True(bll.Add(route));
            // Add returns only success, so the id is looked up by the route's name before Update.
            route.RouteID = bll.GetID("RouteName", "North");
            route.AfterMin = 20;
            Assert.True(bll.Update(route));
            M.GP_Route back = bll.GetModelList("RouteID = " + route.RouteID).Single();
            // StartTag and FinishTag are expected to be the first and last entries of Tags, 4 and
            // 9 from "4,7,9".
            Assert.Equal(new object[] { "4,7,9", 20, true, 4, 9 }, new object[] { back.Tags, back.AfterMin, back.IsBatch, back.StartTag, back.FinishTag });
        }

        [Fact]
        public void Person_is_added_edited_and_made_patrol_staff()
        {
            var users = new B.UserInfoBll(db.App);
            // Add returns a number here, expected to be 1 for the one new person.
            Assert.Equal(1, users.Add(new M.UserInfo { Badgenumber = "501", Name = "Li", CardNo = "9001", DefaultDeptID = 1 }));
            int userId = users.GetUserID("501");
            Assert.True(userId > 0);
            // An unknown badge number gives 0 rather than failing.
            Assert.Equal(0, users.GetUserID("502"));
            M.UserInfo person = users.GetModel(userId);
            person.Name = "Li Ming";
            Assert.True(users.Update(person));
            Assert.True(users.ExistsCardNo("9001") && users.ExistsDept(1));

            var patrol = new B.GP_User(db.App);
            // Before AddPatrol the person appears in GetUserList.
            Assert.Contains(patrol.GetUserList("").Tables[0].Rows.Cast<System.Data.DataRow>(), r => r["Pin2"].ToString() == "501");
            Assert.True(patrol.AddPatrol(501));
            // The template is passed as Base64 text with the user id and finger index 3.
            Assert.True(patrol.AppUserTemplate(userId, 3, Convert.ToBase64String(new byte[] { 1, 2 })));
            M.GP_User staff = patrol.GetModelList("").Single(u => u.Pin2 == 501);
            // Name and card in the staff model come from the edited UserInfo row, so "Li Ming"
            // shows that the update carried over.
            Assert.Equal(new object[] { "Li Ming", "9001" }, new object[] { staff.Name, staff.CardNo });
            // Once the person is patrol staff, GetUserList is expected to leave them out.
            Assert.Empty(patrol.GetUserList("").Tables[0].Select("Pin2 = '501'"));
        }

        [Fact]
        public void Downloaded_templates_are_added_then_updated_and_offered_for_upload()
        {
            var users = new B.UserInfoBll(db.App);
            users.Add(new M.UserInfo { Badgenumber = "601", Name = "Wu" });
            new B.GP_User(db.App).AddPatrol(601);
            // USERID ties the template to the person just added and made patrol staff.
            var template = new M.Template { USERID = users.GetUserID("601"), FINGERID = 6, TEMPLATE4 = new byte[] { 5 }, Valid = 1, Flag = 1, create_time = DateTime.Now };
            var bll = new B.TemplateBll(db.App);
            Assert.True(bll.Add(new List<M.Template> { template }));
            var sync = new B.GP_Config(db.App);
            // The model does not get its new id back, so the id is read by finger. FingerID 6 is
            // used only by this test.
            template.TEMPLATEID = Convert.ToInt32(sync.GetRecordData("select TEMPLATEID from TEMPLATE where FingerID = 6").Tables[0].Rows[0][0]);
            template.TEMPLATE4 = new byte[] { 8, 9 };
            Assert.True(bll.Update(new List<M.Template> { template }));
            // The upload list for finger 6 yields the updated bytes 8, 9.
            Assert.Equal(new byte[] { 8, 9 }, sync.GetSyncTemplateList("T.FingerID = 6").Tables[0].Rows[0]["Template4"]);
        }

        [Fact]
        public void Device_is_added_then_its_settings_and_routes_are_updated()
        {
            var bll = new B.GP_Config(db.App);
            // GetMaxID supplies the reader id that the new device is given.
            int readerId = bll.GetMaxID();
            Assert.True(bll.DeviceAdd(new M.GP_Config { ReaderID = readerId, SerialNumber = "SN-1", Routes = "", VSSite = true, IdleMinute = 5 }));
            M.GP_Config device = bll.GetDeivceModel("SN-1");
            device.VSMode = 2;
            device.VSSite = false;
            // The first update carries the VS settings and the second the routes. The read-back
            // expects both to persist and IdleMinute to keep its added value, 5.
            Assert.True(bll.DeviceUpdate(device, 2, true));
            device.Routes = "3,4";
            Assert.True(bll.DeviceUpdate(device, 1, false));
            M.GP_Config back = bll.GetModelList("").Single(d => d.SerialNumber == "SN-1");
            Assert.Equal(new object[] { readerId, 2, false, 5, "3,4" }, new object[] { back.ReaderID, back.VSMode, back.VSSite, back.IdleMinute, back.Routes });
            // The reader id can also be found by serial number alone.
            Assert.Equal(readerId, bll.GetReaderID("SN-1"));
        }

        [Fact]
        public void Parameter_is_stored_and_the_shipped_database_needs_no_upgrade()
        {
            var bll = new B.AttParamBll(db.App);
            // The shipped database is expected to be current already, so IsUpdateDB is false.
            Assert.False(bll.IsUpdateDB());
            bll.Add(new M.AttParam { PARANAME = "IsECardTong", PARATYPE = "1", PARAVALUE = "0" });
            Assert.True(bll.Update(new M.AttParam { PARANAME = "IsECardTong", PARATYPE = "1", PARAVALUE = "1" }));
            Assert.Equal("1", bll.GetModel("IsECardTong").PARAVALUE);
            Assert.True(bll.UpdateDB());
            // UpdateDB still succeeds and leaves DBVersionPatrol at 2.
            Assert.Equal("2", bll.GetModel("DBVersionPatrol").PARAVALUE);
        }
    }
}
