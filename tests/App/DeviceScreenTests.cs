using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Interactive;
using OBMEVAN.Patrol;
using OBMEVAN.Patrol.GP;
using OBMEVAN.Utils;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.App
{
    /// <summary>
    /// A fresh folder for the reader stand-in (stubs/device), disconnected and removed at the end.
    /// </summary>
    internal sealed class Reader : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "reader-" + Guid.NewGuid().ToString("N"));

        public Reader()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("PATROL_DEVICE_DIR", Dir);
        }

        /// <summary>
        /// Reads or replaces a whole file of the reader folder by name, e.g. reader["user.txt"].
        /// </summary>
        public string this[string file]
        {
            get { return File.ReadAllText(Path.Combine(Dir, file)); }
            set { File.WriteAllText(Path.Combine(Dir, file), value); }
        }

        public void Dispose()
        {
            // OnlineOP is called statically, so a link left open here would carry into the next
            // test. It is dropped before its folder is deleted.
            OnlineOP.Disconnect();
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// The jobs of the Online Operation screen (联机操作) and the tag card read, each on a fresh
    /// reader folder of the reader stand-in (stubs/device).
    /// </summary>
    public partial class ListScreenTests
    {
        /// <summary>
        /// Header of routelog.txt. A read line gives its fields in this order, starting with its
        /// index.
        /// </summary>
        const string RouteLog = "Index,PIN2,TagID,DeviceID,Time,Events,VerifyType,RouteID,Order,Result,Flag\r\n";
        static void Until(Func<bool> done)
        {
            // Polls every 20 ms for up to 30 seconds. DoEvents pumps the message queue, so work
            // the worker hands back to the UI thread can run while the test waits.
            for (DateTime end = DateTime.Now.AddSeconds(30); !done(); Thread.Sleep(20))
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Clicks a device dialog's button, waits for its worker and gives the dialog's log.
        /// </summary>
        static string Run(Form dialog, string button)
        {
            Click(dialog, button);
            // Relies on the dialog clearing its m_thead field when the worker ends; the log is
            // read only after that.
            Until(() => Get<Thread>(dialog, "m_thead") == null);
            return Get<TextBox>(dialog, "txt_UpLoadInfo").Text;
        }

        // A guard (badge 101, card 5501), a site (card 7001), an event card (9001) and a route over
        // them; gives the route, site and event ids.
        int[] SeedPatrol()
        {
            // The guard's badge 101 becomes PIN2 on the reader and 5501 its card; AddPatrolAll
            // then places badge 101 in patrol.
            new B.UserInfoBll(db.App).Add(new M.UserInfo { Badgenumber = "101", Name = "Ann", CardNo = "5501" });
            new B.GP_User(db.App).AddPatrolAll("101");
            var tags = new B.GP_Tag(db.App);
            var events = new B.GP_Event(db.App);
            var routes = new B.GP_Route(db.App);
            tags.Add(new M.GP_Tag { TagName = "Gate", TagSN = "7001", Active = true });
            events.Add(new M.GP_Event { EventName = "Fire", EventCard = "9001" });
            // The ids are looked up after insertion because the database assigns them; they feed
            // the route's Tags and Events lists and every expected file line.
            int gate = tags.GetID("TagSN", "7001"), fire = events.GetID("EventName", "Fire");
            routes.Add(new M.GP_Route { RouteName = "Night", Tags = gate.ToString(), Events = fire.ToString(), Intervals = "", Errors = "", Style = 3 });
            return new[] { routes.GetID("RouteName", "Night"), gate, fire };
        }

        // The reader as an upload of the route leaves it in the database, which the download
        // reaches through ADO.
        void Register(int route)
        {
            // The node "data" is set before the device is added, so the config calls below run
            // with it in place.
            AppSite.Instance.SetNodeValue("data", "Access");
            var config = new B.GP_Config(db.App);
            config.DeviceAdd(new M.GP_Config { ReaderID = 1, SerialNumber = "1234567890", Routes = route.ToString() });
            config.GetSyncRouteList(route.ToString());
            config.GetSyncPersonnelList();
        }

        static string[] Records()
        {
            DataTable records = DbHelperOleDb.Query("select Pin2,TagID,RouteID,ReadingTime,Events,Remark,Flag from GP_Record order by ID").Tables[0];
            // DateTime cells are written in the invariant sortable form, so the expected rows do
            // not depend on the thread culture.
            return records.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray.Select(v =>
                v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : v.ToString()))).ToArray();
        }

        [Fact]
        public void UploadSendsParametersTimeStaffAndCheckedRoutesAndListsTheReader()
        {
            int[] ids = SeedPatrol();
            new B.GP_User(db.App).AppUserTemplate(new B.UserInfoBll(db.App).GetUserID("101"), 6, "AQID");
            string refused = null;
            using (Reader reader = new Reader())
            using (Form host = Host(new GP_ConfigUC()))
            {
                // The handler runs when the GPCfgPCToDev dialog opens from the tool button at 754.
                // A dormancy of 5 is tried first and must be refused, then 30 is accepted with the
                // first route checked.
                WhenShown(f => f is GPCfgPCToDev, f =>
                {
                    Get<TextBox>(f, "txt_Dormancy").Text = "5";
                    Click(f, "btn_Update");
                    refused = Get<TextBox>(f, "txt_UpLoadInfo").Text;
                    Get<TextBox>(f, "txt_Dormancy").Text = "30";
                    Get<DataTable>(f, "m_datatable").Rows[0]["Checked"] = true;
                    Get<GridControl>(f, "grd_DataView").Tag = 1;
                    Run(f, "btn_Update");
                    f.Close();
                });
                Tool(host.Controls[0], "btn_PCToDevice").PerformClick();

                // The refusal message gives the allowed idle range as 10 to 600, which rejects the
                // 5 entered first.
                Assert.Contains(string.Format(ShowMsgInfos.GetInfo("SInputIsOutOfLimit"), 10, 600), refused);
                DataRow listed = Get<DataTable>(host.Controls[0], "m_datatable").Rows.Cast<DataRow>().Single();
                Assert.Equal(new object[] { "1", "1234567890", ids[0].ToString() }, new[] { listed["ReaderID"], listed["SerialNumber"], listed["Routes"] });
                Assert.Contains("IdleMinute=30", reader["options.txt"]);
                Assert.Contains("DateTime=", reader["options.txt"]);
                // user.txt columns are PIN, Name, Card, Privilege, PIN2, so the badge 101 appears
                // as PIN2 after Ann's card 5501 and privilege 0.
                Assert.Contains(",Ann,5501,0,101", reader["user.txt"]);
                // FingerID 6 comes from the AppUserTemplate call above; PIN 1 is the reader's own
                // number for Ann.
                Assert.EndsWith("\n3,1,6,1,AQID\r\n", reader["template.txt"]);
                Assert.EndsWith("\n" + ids[0] + ",Night,0\r\n", reader["route.txt"]);
                Assert.EndsWith("\n" + ids[1] + ",7001,Gate," + ids[0] + "\r\n", reader["routetag.txt"]);
                Assert.EndsWith("\n" + ids[2] + ",Fire,9001," + ids[0] + "\r\n", reader["event.txt"]);
            }
        }

        [Fact]
        public void UploadRefusesMoreStaffThanTheReaderHolds()
        {
            SeedPatrol();
            using (new Reader())
            {
                Assert.True(OnlineOP.Connect(1, true));
                // m_MaxUserCount of 0 is below the seeded staff, so the user sync gives -2 instead
                // of writing user.txt.
                Assert.Equal(-2, new GPOnlineOP { m_MaxUserCount = 0 }.SyncDeviceData("user", 2));
            }
        }

        [Fact]
        public void DownloadStoresNewReadsOnceWithPersonTagRouteAndEventAndTakesStaff()
        {
            int[] ids = SeedPatrol();
            // Filled in after an index, this is PIN2 101, the gate tag, device 1, time {0}, events
            // {1}, verify type 2, the route, then order, result and flag 0.
            string read = "101," + ids[1] + ",1,{0},{1},2," + ids[0] + ",0,0,0\r\n";
            using (Reader reader = new Reader())
            using (GPCfgDevToPC dialog = new GPCfgDevToPC())
            {
                reader["user.txt"] = "PIN,Name,Card,Privilege,PIN2\r\n1,Bo,5502,0,102\r\n";
                reader["template.txt"] = "Size,PIN,FingerID,Valid,Template\r\n3,1,6,1,AQID\r\n";
                // The raw times 782550489 here and 782550600 at 797 are 111 seconds apart, as are
                // the 07:08:09 and 07:10:00 expected at 817.
                reader["routelog.txt"] = RouteLog + "1," + string.Format(read, 782550489, ids[2]);
                dialog.Show();
                // Before Register no reader exists in the database, so the download stops with
                // SNoDeviceExists and stores nothing.
                Assert.Contains(SysDialogs.GetText("SNoDeviceExists"), Run(dialog, "btn_Down"));
                Assert.Empty(Records());
                Register(ids[0]);
                // With staff checked, this download also takes Bo (PIN2 102, card 5502) and his
                // template, which are checked at 818 to 820.
                Get<CheckBox>(dialog, "chk_User").Checked = true;
                Run(dialog, "btn_Down");
                File.AppendAllText(Path.Combine(reader.Dir, "routelog.txt"), "2," + string.Format(read, 782550600, 0));
                Get<CheckBox>(dialog, "chk_User").Checked = false;
                // Only the appended read is new, so the first one is not reported as already
                // stored.
                Assert.DoesNotContain(SysDialogs.GetText("SExistsRecord"), Run(dialog, "btn_Down"));
                // A fetch that finds nothing new logs a count of 0.
                Run(dialog, "btn_Down");
                Assert.EndsWith("(New Record:0)", (string)DbHelperOleDb.GetSingle("select change_message from action_log where id=(select max(id) from action_log)"));

                // All records again, in a culture that writes the day first.
                Get<RadioButton>(dialog, "rbt_All").Checked = true;
                // DefaultThreadCurrentCulture reaches the worker thread the dialog starts. A
                // day-first culture must still find both reads already stored (count 2) and add no
                // duplicates. It is reset in finally so later tests keep the default culture.
                CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
                try
                {
                    Assert.Contains(SysDialogs.GetText("SExistsRecord") + ":2", Run(dialog, "btn_Down"));
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentCulture = null;
                }
            }
            string record = "101," + ids[1] + "," + ids[0] + ",2024-05-06 ";
            // Remark holds the event name; the second read had event 0, so its Events is 0 and its
            // Remark empty.
            Assert.Equal(new[] { record + "07:08:09," + ids[2] + ",Fire,0", record + "07:10:00,0,,0" }, Records());
            int bo = new B.UserInfoBll(db.App).GetUserID("102");
            Assert.Equal("5502", new B.UserInfoBll(db.App).GetModel(bo).CardNo);
            Assert.Equal(1, DbHelperOleDb.GetID("select count(*) from TEMPLATE where UserID=" + bo));
        }

        [Fact]
        public void RadioStickReadsAreMatchedToPersonTagAndEventOnceAndTheStickTakesTheClockAndIsEmptied()
        {
            int[] ids = SeedPatrol();
            Register(ids[0]);
            // The reader holds a second route, as after uploading two; reads go to the first.
            DbHelperOleDb.ExecuteSql("update GP_Device set Routes = Routes + ',0'");
            // The three radio reads start a minute ahead and are one second apart. radiolog.txt
            // gets each card with a two-digit-year time (Substring(2) drops "20").
            DateTime read = DateTime.Now.AddMinutes(1);
            string[] times = Enumerable.Range(0, 3).Select(i => read.AddSeconds(i).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)).ToArray();
            using (Reader reader = new Reader())
            {
                reader["radiolog.txt"] = string.Concat(new[] { "5501", "7001", "9001" }.Select((card, i) => card + "," + times[i].Substring(2) + "\n"));
                using (GPCfgDevToPC dialog = new GPCfgDevToPC())
                {
                    dialog.Show();
                    Run(dialog, "btn_Down");
                    Assert.DoesNotContain(SysDialogs.GetText("SExistsRecord"), Run(dialog, "btn_Down"));
                }
                // Over the radio link the upload sets the stick's clock and the delete empties it.
                // A new stick given staff only holds no route to fetch reads for.
                reader["options.txt"] = "~SerialNumber=ABCDEF\r\n";
                using (GPCfgPCToDev upload = new GPCfgPCToDev(""))
                {
                    upload.Show();
                    Get<CheckBox>(upload, "chk_Route").Checked = false;
                    Run(upload, "btn_Update");
                }
                Assert.Contains("DateTime=", reader["options.txt"]);
                using (GPCfgDevToPC dialog = new GPCfgDevToPC())
                {
                    dialog.Show();
                    Assert.Contains(SysDialogs.GetText("SNoDeviceRoute"), Run(dialog, "btn_Down"));
                }
                using (GPCfgDelFromDev dialog = new GPCfgDelFromDev())
                {
                    dialog.Show();
                    AnswerMessageBox();
                    Run(dialog, "btn_Delete");
                }
                Assert.Equal("", reader["radiolog.txt"]);
            }
            // The guard card read is stored with tag 0, no event and flag 1. The site card read
            // takes the event card that follows it, giving tag, event id and name. The event card
            // read itself adds no row.
            Assert.Equal(new[] { "101,0," + ids[0] + "," + times[0] + ",,,1", "101," + ids[1] + "," + ids[0] + "," + times[1] + "," + ids[2] + ",Fire,0" }, Records());
        }

        [Fact]
        public void DeleteEmptiesOnlyTheChosenReaderTables()
        {
            using (Reader reader = new Reader())
            using (GPCfgDelFromDev dialog = new GPCfgDelFromDev())
            {
                reader["user.txt"] = "PIN,Name,Card,Privilege,PIN2\r\n1,Ann,5501,0,101\r\n";
                reader["route.txt"] = "ID,Name,OrderlySet\r\n1,Night,0\r\n";
                reader["routelog.txt"] = RouteLog + "1,101,3,1,782550489,0,2,1,0,0,0\r\n";
                dialog.Show();
                AnswerMessageBox();
                // With no table box checked the delete does nothing and logs SNoSelected; the
                // message box is answered before each delete click.
                Assert.Contains(SysDialogs.GetText("SNoSelected"), Run(dialog, "btn_Delete"));
                Get<CheckBox>(dialog, "chk_Route").Checked = Get<CheckBox>(dialog, "chk_Record").Checked = true;
                AnswerMessageBox();
                Run(dialog, "btn_Delete");

                // The chosen tables keep only their header line, while user.txt, which was not
                // chosen, keeps Ann.
                Assert.Equal("ID,Name,OrderlySet\r\n", reader["route.txt"]);
                Assert.Equal(RouteLog, reader["routelog.txt"]);
                Assert.EndsWith("\n1,Ann,5501,0,101\r\n", reader["user.txt"]);
            }
        }

        [Fact]
        public void ViewShowsTheReadersDataAndSettings()
        {
            // A route name of 24 CJK characters, which must appear whole in the view at 910.
            string longest = new string('路', 24);
            using (Reader reader = new Reader())
            using (GPCfgLookDevData dialog = new GPCfgLookDevData())
            {
                reader["user.txt"] = "PIN,Name,Card,Privilege,PIN2\r\n1,Ann,5501,0,101\r\n";
                reader["route.txt"] = "ID,Name,OrderlySet\r\n1," + longest + ",0\r\n";
                reader["routetag.txt"] = "ID,SN,Name,RouteID\r\n3,7001,Gate,1\r\n";
                reader["template.txt"] = "Size,PIN,FingerID,Valid,Template\r\n3,1,6,1,AQID\r\n";
                dialog.Show();
                Assert.Contains(SysDialogs.GetText("SNoSelected"), Run(dialog, "btn_Test"));
                foreach (string box in new[] { "chk_User", "chk_Template", "chk_Route", "chk_Event", "chk_Firmware", "chk_Params" })
                {
                    Get<CheckBox>(dialog, box).Checked = true;
                }
                string shown = Run(dialog, "btn_Test");

                Assert.Contains("ID=101, Name=Ann, CardNo=5501", shown);
                Assert.Contains("ID=101, Name=Ann, FingerID=6", shown);
                Assert.Contains("ID=1, Name=" + longest + ", OrderlySet=0", shown);
                Assert.Contains("ID=3, Name=Gate, CardNo=7001, RouteID=1", shown);
                Assert.Contains("Ver 1.0.0", shown);
                Assert.Contains("1234567890", shown);

                // Over the radio stick only the serial and the count of reads are known.
                reader["radiolog.txt"] = "5501,24-05-06 07:08:09\n";
                using (GPCfgLookDevData radio = new GPCfgLookDevData())
                {
                    radio.Show();
                    Assert.Contains(SysDialogs.GetText("SRecordCount") + "：1", Run(radio, "btn_Test"));
                }
            }
        }

        [Fact]
        public void FirmwareReachesTheReaderButAShortUcosBinIsRefused()
        {
            using (Reader reader = new Reader())
            using (GPCfgUpdate dialog = new GPCfgUpdate())
            {
                string source = Directory.CreateDirectory(Path.Combine(reader.Dir, "source")).FullName;
                // 2000 bytes counting 0 to 255 and over again, so an exact byte comparison at 944
                // catches any change made in transit.
                byte[] firmware = Enumerable.Range(0, 2000).Select(i => (byte)i).ToArray();
                // A 999-byte ucos.bin must be refused and must not reach the reader folder;
                // emfw.cfg is copied only after the confirmation is answered.
                File.WriteAllBytes(Path.Combine(source, "ucos.bin"), new byte[999]);
                File.WriteAllBytes(Path.Combine(source, "emfw.cfg"), firmware);
                dialog.Show();
                Get<TextBox>(dialog, "txt_FirmwarePath").Text = Path.Combine(source, "ucos.bin");
                Click(dialog, "btn_Update");
                Assert.Contains(SysDialogs.GetText("SOperationFirmwareFileFailed"), Get<TextBox>(dialog, "txt_UpLoadInfo").Text);
                Assert.False(File.Exists(Path.Combine(reader.Dir, "ucos.bin")));

                Get<TextBox>(dialog, "txt_FirmwarePath").Text = Path.Combine(source, "emfw.cfg");
                AnswerMessageBox();
                Click(dialog, "btn_Update");
                Assert.Equal(firmware, File.ReadAllBytes(Path.Combine(reader.Dir, "emfw.cfg")));
            }
        }

        [Fact]
        public void TimeSyncSetsTheReadersClock()
        {
            using (Reader reader = new Reader())
            using (Form host = Host(new GP_ConfigUC()))
            {
                StartTests.Handle(host.Controls[0], "btn_SyncDeviceTime_Click");
                DateTime now = DateTime.Now;
                // Substring(9) drops the nine characters of "DateTime=", leaving the clock as a
                // count of seconds.
                string clock = reader["options.txt"].Split('\n').Single(l => l.StartsWith("DateTime=")).Substring(9);
                // The clock counts 31-day months and 372-day years from year % 100. For 2024-05-06
                // that is 24·372 + 4·31 + 5 = 9057 days, so the seconds divided by 86400 must give
                // 9057.
                Assert.Equal((now.Year % 100) * 372 + (now.Month - 1) * 31 + now.Day - 1, int.Parse(clock) / 86400);
            }
        }

        [Fact]
        public void TagEditReadsTheCardTheReaderSeesAndStopsOnASecondClick()
        {
            // Program's m_OnlineEnroll is static and is set for this test only; finally clears it
            // even when an assert fails.
            FieldInfo enroll = StartTests.Program.GetField("m_OnlineEnroll");
            enroll.SetValue(null, true);
            try
            {
                using (Reader reader = new Reader())
                using (GP_TagEdit edit = new GP_TagEdit(0, "Gate"))
                {
                    // OnlineOP's private static m_Enrolling is true while the reader is being
                    // polled for a card.
                    FieldInfo polling = typeof(OnlineOP).GetField("m_Enrolling", BindingFlags.NonPublic | BindingFlags.Static);
                    edit.Show();
                    // The first click starts polling and the second stops it. With no card.txt,
                    // the tag's SN stays empty.
                    StartTests.Handle(edit, "img_Carding_Click");
                    Until(() => (bool)polling.GetValue(null));
                    StartTests.Handle(edit, "img_Carding_Click");
                    Until(() => !Get<bool>(edit, "m_EnrollState"));
                    Assert.Equal("", Get<TextBox>(edit, "txt_SN").Text);

                    // The reader's staff stay, whatever PIN matches the tag's id.
                    string users = reader["user.txt"] = "PIN,Name,Card,Privilege,PIN2\r\n1,Ann,5501,0,101\r\n2,Bo,5502,0,102\r\n";
                    StartTests.Handle(edit, "img_Carding_Click");
                    Until(() => (bool)polling.GetValue(null));
                    // A card written while polling fills the tag's SN and ends enrolling without a
                    // second click.
                    reader["card.txt"] = "8812345\n";
                    Until(() => !Get<bool>(edit, "m_EnrollState"));
                    Assert.Equal("8812345", Get<TextBox>(edit, "txt_SN").Text);
                    Assert.Equal(users, reader["user.txt"]);
                }
            }
            finally
            {
                enroll.SetValue(null, false);
            }
        }
    }
}
