using System;
using System.IO;
using System.Linq;
using System.Text;
using OBMEVAN.Interactive;
using Xunit;

namespace OBMEVAN.Tests.Interactive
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

        public string this[string file]
        {
            get { return File.ReadAllText(Path.Combine(Dir, file)); }
            set { File.WriteAllText(Path.Combine(Dir, file), value); }
        }

        public void Dispose()
        {
            OnlineOP.Disconnect();
            Directory.Delete(Dir, true);
        }
    }

    // 004's device jobs over the reader stand-in, each test on a fresh reader folder.
    public class DeviceTests : IDisposable
    {
        private readonly Reader reader = new Reader();

        public void Dispose()
        {
            reader.Dispose();
        }

        private static string Read(string table, string fields, string options)
        {
            byte[] buffer = new byte[1000];
            Assert.True(OnlineOP.GetDeviceData(ref buffer[0], buffer.Length, table, fields, "*", options) >= 0);
            return Encoding.Default.GetString(buffer).TrimEnd('\0');
        }

        [Fact]
        public void Usb_reader_connects_and_keeps_parameters()
        {
            Assert.False(OnlineOP.CheckConnect(2, true));
            Assert.True(OnlineOP.Connect(true));
            Assert.True(OnlineOP.SetDeviceParam("CurrVSType=3,CouteVerify=0,IdleMinute=45"));
            Assert.Equal("45,0,1234567890,3", OnlineOP.GetDeviceParam("IdleMinute,CouteVerify,~SerialNumber,CurrVSType"));
            Assert.Equal("", OnlineOP.GetDeviceParam("NoSuchItem"));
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
            reader["routelog.txt"] =
                "Index,PIN2,TagID,DeviceID,Time,Events,VerifyType,RouteID,Order,Result,Flag\r\n1,101,3,1,782550489,0,2,1,0,0,0\n2,101,4,1,782550600,0,2,1,0,0,0\n";
            Assert.True(OnlineOP.Connect(1, true));
            Assert.Equal(2, OnlineOP.GetDeviceDataCount("routelog", "*", "NewRecord"));
            string[] rows = Read("routelog", "*", "NewRecord").Split('\n');
            Assert.Equal(new[] { "1,101,3,1,782550489,0,2,1,0,0,0\r", "2,101,4,1,782550600,0,2,1,0,0,0\r", "" }, rows.Skip(1));
            Assert.All(rows.Skip(1).Take(2), row => Assert.Equal(12, row.Split(',', '\r').Length));

            Assert.Equal(0, OnlineOP.GetDeviceDataCount("routelog", "*", "NewRecord"));
            Assert.Equal(2, OnlineOP.GetDeviceDataCount("routelog", "*", ""));
        }

        [Fact]
        public void Radio_stick_gives_its_reads_serial_and_count()
        {
            reader["radiolog.txt"] = "123456,24-05-06 07:08:09\n2001,24-12-31 23:59:58\n";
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
    }
}
