using System.Windows.Forms;
using OBMEVAN.Tests.ConfigManager;
using OBMEVAN.Utils;
using Xunit;

namespace OBMEVAN.Tests.Utils
{
    [Collection("ExeDir")]
    public class SysDialogsTests
    {
        [Fact]
        public void Texts_come_from_the_language_file_or_the_defaults_filled_with_the_arguments()
        {
            Assert.Equal("范围10~600", SysDialogs.GetText("SInputIsOutOfLimit", 10, 600));
            Assert.Equal("没有巡更路线数据", SysDialogs.GetTextEx("SNoneData", "SPatrolRoute"));
            Assert.Equal("没有{0}数据", SysDialogs.GetText("SNoneData"));
        }
    }

    public class CheckInfoTests
    {
        static bool Refused(string text, char key, int min, long max)
        {
            TextBox box = new TextBox { Text = text, SelectionStart = text.Length };
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            CheckInfo.NumberKeyPress(box, e, min, max);
            return e.Handled;
        }

        [Fact]
        public void Number_boxes_refuse_what_is_out_of_range()
        {
            Assert.False(Refused("42949672", '9', 0, 4294967295L));
            Assert.False(Refused("429496729", '5', 0, 4294967295L));
            Assert.True(Refused("429496729", '6', 0, 4294967295L));
            Assert.False(Refused("143", '9', 0, 1439L));
            Assert.True(Refused("144", '0', 0, 1439L));
            Assert.False(Refused("", '0', 0, 99L));
            Assert.True(Refused("", '0', 10, 600));
            Assert.True(Refused("0", '5', 0, 99L));
            Assert.True(Refused("1", 'a', 0, 99L));
            Assert.True(Refused("1", '５', 0, 99L));
            Assert.False(Refused("12", '\b', 0, 99L));
        }

        [Fact]
        public void Text_boxes_refuse_input_past_their_length()
        {
            TextBox box = new TextBox { Text = new string('a', 15), SelectionStart = 15 };
            KeyPressEventArgs e = new KeyPressEventArgs('b');
            CheckInfo.KeyPress(box, e, 16);
            Assert.False(e.Handled);
            box.Text += "b";
            e = new KeyPressEventArgs('c');
            CheckInfo.KeyPress(box, e, 16);
            Assert.True(e.Handled);

            box = new TextBox { Multiline = true, Text = new string('a', 99), SelectionStart = 99 };
            e = new KeyPressEventArgs('\r');
            CheckInfo.MemoKeyPress(box, e, 100);
            Assert.True(e.Handled);
        }
    }
}
