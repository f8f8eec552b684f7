/*
 * Drives CheckInfo's key-press handlers on real WinForms text boxes and asserts whether each key
 * is refused, which shows as Handled being set.
 */
using System.Windows.Forms;
using OBMEVAN.Utils;
using Xunit;

namespace OBMEVAN.Tests.Utils
{
    public class CheckInfoTests
    {
        /// <summary>
        /// The caret sits at the end, so the key is appended, and true means the handler refused
        /// it.
        /// </summary>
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
            // 4294967296 is one past max, while the 4294967295 just above equals max and passes.
            Assert.True(Refused("429496729", '6', 0, 4294967295L));
            Assert.False(Refused("143", '9', 0, 1439L));
            Assert.True(Refused("144", '0', 0, 1439L));
            Assert.False(Refused("", '0', 0, 99L));
            // A lone 0 is below a min of 10.
            Assert.True(Refused("", '0', 10, 600));
            // 05 is refused though 5 is in range, so a leading zero is not accepted.
            Assert.True(Refused("0", '5', 0, 99L));
            Assert.True(Refused("1", 'a', 0, 99L));
            // A full-width digit is refused like a letter, while backspace below passes.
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
            // One character short of 100, Enter is still refused, since a line break in a
            // multiline box is the two characters \r\n.
            Assert.True(e.Handled);
        }
    }
}
