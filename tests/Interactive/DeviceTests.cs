using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using OBMEVAN.Interactive;
using Xunit;

namespace OBMEVAN.Tests.Interactive
{
    // 004's device jobs over the reader stand-in (stubs/device), each test on a fresh reader folder.
    public class DeviceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "reader-" + Guid.NewGuid().ToString("N"));

        public DeviceTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("PATROL_DEVICE_DIR", dir);
        }

        public void Dispose()
        {
            OnlineOP.Disconnect();
            Directory.Delete(dir, true);
        }

        private static string Read(string table, string fields, string options)
        {
            byte[] buffer = new byte[1000];
            Assert.True(OnlineOP.GetDeviceData(ref buffer[0], buffer.Length, table, fields, "*", options) >= 0);
            return Encoding.Default.GetString(buffer).TrimEnd('\0');
        }

        [Fact]
        public void Usb_reader_connects_and_keeps_parameters_and_time()
        {
            Assert.False(OnlineOP.CheckConnect(2, true));
            Assert.True(OnlineOP.Connect(true));
            Assert.True(OnlineOP.SetDeviceParam("CurrVSType=3,CouteVerify=0,IdleMinute=45"));
            Assert.Equal("45,0,1234567890,3", OnlineOP.GetDeviceParam("IdleMinute,CouteVerify,~SerialNumber,CurrVSType"));
            Assert.Equal("", OnlineOP.GetDeviceParam("NoSuchItem"));

            Assert.True(OnlineOP.SetDeviceTime());
            DateTime now = DateTime.Now;
            Assert.Equal((now.Year % 100) * 372 + (now.Month - 1) * 31 + now.Day - 1, int.Parse(OnlineOP.GetDeviceParam("DateTime")) / 86400);
        }

        [Fact]
        public void Uploaded_users_read_back_and_a_cleared_table_is_empty()
        {
            Assert.True(OnlineOP.Connect(1, true));
            Assert.Equal(0, OnlineOP.SetDeviceData("user", "PIN=1\tName=Ann\tCard=5501\tPrivilege=0\tPIN2=101\r\nPIN=2\tName=Bo\tPrivilege=0\tPIN2=102", ""));
            Assert.True(OnlineOP.LoadDataToDevMemo(EnumLoadMemo.elm_User));
            Assert.Equal(2, OnlineOP.GetDeviceDataCount("user", "*", ""));
            Assert.Equal("PIN2,Name,Card\r\n101,Ann,5501\r\n102,Bo,\r\n", Read("user", "PIN2\tName\tCard", ""));

            Assert.True(OnlineOP.DeleteDeviceTable("user"));
            Assert.Equal(0, OnlineOP.GetDeviceDataCount("user", "", ""));
        }

        [Fact]
        public void New_patrol_records_download_once_in_the_routelog_layout()
        {
            File.WriteAllText(Path.Combine(dir, "routelog.txt"),
                "Index,PIN2,TagID,DeviceID,Time,Events,VerifyType,RouteID,Order,Result,Flag\r\n1,101,3,1,782550489,0,2,1,0,0,0\n2,101,4,1,782550600,0,2,1,0,0,0\n");
            Assert.True(OnlineOP.Connect(1, true));
            Assert.Equal(2, OnlineOP.GetDeviceDataCount("routelog", "*", "NewRecord"));
            string[] rows = Read("routelog", "*", "NewRecord").Split('\n');
            Assert.Equal(new[] { "1,101,3,1,782550489,0,2,1,0,0,0\r", "2,101,4,1,782550600,0,2,1,0,0,0\r", "" }, rows.Skip(1));
            Assert.All(rows.Skip(1).Take(2), row => Assert.Equal(12, row.Split(',', '\r').Length));

            Assert.Equal(0, OnlineOP.GetDeviceDataCount("routelog", "*", "NewRecord"));
            Assert.Equal(2, OnlineOP.GetDeviceDataCount("routelog", "*", ""));
            Assert.True(OnlineOP.DeleteDeviceTable("record"));
            Assert.Equal(0, OnlineOP.GetDeviceDataCount("routelog", "*", ""));
        }

        [Fact]
        public void Radio_stick_gives_its_reads_serial_and_count()
        {
            File.WriteAllText(Path.Combine(dir, "radiolog.txt"), "123456,24-05-06 07:08:09\n2001,24-12-31 23:59:58\n");
            Assert.True(OnlineOP.CheckConnect(2, false));
            Assert.Equal("1234567890,", OnlineOP.GetDeviceParam("~SerialNumber,CurrVSType"));
            Assert.Equal(2, OnlineOP.GetDeviceDataCount("routelog", "", ""));
            string text = "";
            Assert.Equal(2, OnlineOP.GetDeviceData(7, 3, ref text, false));
            Assert.Equal("7,3\r\n123456,24-05-06 07:08:09\r\n2001,24-12-31 23:59:58\r\n", text);

            Assert.True(OnlineOP.SetDeviceTime());
            Assert.True(OnlineOP.DeleteDeviceTable("record"));
            Assert.Equal(0, OnlineOP.GetDeviceDataCount("routelog", "", ""));
        }

        [Fact]
        public void A_tag_card_enrols_once_the_reader_reads_it()
        {
            string result = null;
            OnlineOP.EnrollEventHandle done = info => result = info.ret + ":" + info.Value;
            OnlineOP.EnrollCallBackEvent += done;
            try
            {
                OnlineOP.EnrollDeviceCardNo(300, 2);
                Thread.Sleep(600);
                Assert.Null(result);
                File.WriteAllText(Path.Combine(dir, "card.txt"), "8812345\n");
                for (int i = 0; i < 50 && result == null; i++)
                    Thread.Sleep(100);
                Assert.Equal(":8812345", result);
            }
            finally
            {
                OnlineOP.EnrollCallBackEvent -= done;
            }
        }

        [Fact]
        public void A_firmware_file_lands_on_the_reader()
        {
            Assert.True(OnlineOP.Connect(1, true));
            Assert.True(OnlineOP.SyncDeviceFile(new byte[] { 1, 2, 0, 3 }, "emfw.cfg"));
            Assert.Equal(new byte[] { 1, 2, 0, 3 }, File.ReadAllBytes(Path.Combine(dir, "emfw.cfg")));
        }
    }
}
