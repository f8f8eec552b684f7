/*
 * Filters keystrokes in text boxes. The handlers wired to KeyDown or KeyPress reject a key by
 * setting SuppressKeyPress or Handled. Refuse then shows the localized reason in one shared
 * ToolTip just under the control for 2000 ms. NewText predicts the box's text after the key, with
 * any selection replaced, so limits are checked before the character lands.
 */
using System.Windows.Forms;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 输入检查：文本框按键过滤，拒绝的按键在框下提示原因
    /// </summary>
    public static class CheckInfo
    {
        /// <summary>
        /// One tooltip serves every box, so a new refusal replaces the previous one.
        /// </summary>
        private static ToolTip m_Tip = new ToolTip();

        /// <summary>
        /// 数字框不接受输入法和粘贴(它们的文字不经过NumberKeyPress)
        /// </summary>
        public static void NumberKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ProcessKey || (e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                e.SuppressKeyPress = true;
                // IME keys arrive as ProcessKey and get their own message; paste gets the format
                // message.
                Refuse(sender, e.KeyCode == Keys.ProcessKey ? "SNumberInputError" : "SNumberInputFormatError");
            }
        }

        /// <summary>
        /// 只能输入半角数字，不以0开头(最小值大于0时也不能是0)，不超过最大值；最小值在保存时检查
        /// </summary>
        public static void NumberKeyPress(object sender, KeyPressEventArgs e, int min, long max)
        {
            // Backspace and other control characters always pass, so deleting is never blocked.
            if (char.IsControl(e.KeyChar))
            {
                return;
            }
            string key = null;
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Digits outside '0'..'9', such as full-width ones, pass char.IsDigit and get the
                // input-error message instead of the format one.
                key = char.IsDigit(e.KeyChar) ? "SNumberInputError" : "SNumberInputFormatError";
            }
            else
            {
                string text = NewText(sender, e.KeyChar.ToString());
                // With min 0, a lone "0" is allowed but typing 0 in front of "5" gives "05" and is
                // refused. With min 1, a lone "0" is refused as well.
                if (text[0] == '0' && (text.Length > 1 || min > 0))
                {
                    key = "SHeadNumberCannotZero";
                }
                else if (text.Length > max.ToString().Length || long.Parse(text) > max)
                {
                    // Comparing the digit count first keeps long.Parse from overflowing. With max
                    // 500, "501" is refused, and so is any fourth digit.
                    key = "SInputIsOutOfLimit";
                }
            }
            if (key != null)
            {
                e.Handled = true;
                // min and max are the format arguments of the refusal text.
                Refuse(sender, key, min, max);
            }
        }

        /// <summary>
        /// 文字不超过maxLen个字符
        /// </summary>
        public static void KeyPress(object sender, KeyPressEventArgs e, int maxLen)
        {
            if (!char.IsControl(e.KeyChar))
            {
                LengthKeyPress(sender, e, maxLen, e.KeyChar.ToString());
            }
        }

        /// <summary>
        /// 多行文字不超过maxLen个字符，回车算两个(\r\n)
        /// </summary>
        public static void MemoKeyPress(object sender, KeyPressEventArgs e, int maxLen)
        {
            if (e.KeyChar == '\r' || !char.IsControl(e.KeyChar))
            {
                // Enter counts as the two characters \r\n that a multiline TextBox stores.
                LengthKeyPress(sender, e, maxLen, e.KeyChar == '\r' ? "\r\n" : e.KeyChar.ToString());
            }
        }

        private static void LengthKeyPress(object sender, KeyPressEventArgs e, int maxLen, string input)
        {
            if (NewText(sender, input).Length > maxLen)
            {
                e.Handled = true;
                Refuse(sender, "SInputIsOutLen");
            }
        }

        /// <summary>
        /// 按键输入后文本框的文字(替换选中部分)
        /// </summary>
        private static string NewText(object sender, string input)
        {
            TextBox box = sender as TextBox;
            // For a sender that is not a TextBox, only the typed input is measured.
            return box == null ? input : box.Text.Remove(box.SelectionStart, box.SelectionLength).Insert(box.SelectionStart, input);
        }

        private static void Refuse(object sender, string key, params object[] args)
        {
            Control control = sender as Control;
            // A tooltip can only be shown on a control whose window handle exists.
            if (control != null && control.IsHandleCreated)
            {
                m_Tip.Show(SysDialogs.GetText(key, args), control, 0, control.Height, 2000);
            }
        }
    }
}
