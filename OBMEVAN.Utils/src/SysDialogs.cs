/*
 * Shows localized message boxes. Each public method looks up text by key through ShowMsgInfos and
 * may format it with arguments. It then hands the text to Show, which runs on the UI thread
 * through OnUiThread and uses the active form as owner. The four caption properties are shared
 * static state that stays null until callers set them.
 */
using System;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 提示框：按键取语言文件(ShowMsgInfos)中的文字显示错误、警告、提示和询问
    /// </summary>
    public static class SysDialogs
    {
        #region 标题
        public static string ErrorCaption { get; set; }

        public static string InfoCaption { get; set; }

        public static string QueseCaption { get; set; }

        public static string WarningCaption { get; set; }
        #endregion

        #region 文字
        /// <summary>
        /// 取键的文字，有参数时按{0}、{1}...填入；没有键(如报表中未置的状态)时为空
        /// </summary>
        public static string GetText(string key, params object[] args)
        {
            if (string.IsNullOrEmpty(key))
                return string.Empty;
            string text = ShowMsgInfos.GetInfo(key);
            // Without arguments the text is returned as is, so braces in it need no escaping. With
            // arguments, {0}, {1} and so on are filled in order.
            return args == null || args.Length == 0 ? text : string.Format(text, args);
        }

        /// <summary>
        /// 取键的文字，{0}填入paramKey的文字，例如"没有{0}数据"与"巡更路线"
        /// </summary>
        public static string GetTextEx(string key, string paramKey, params object[] args)
        {
            // args fill only paramKey's text, and the result becomes key's single argument. A key
            // text "No {0} data" with paramKey text "route" gives "No route data".
            return GetText(key, GetText(paramKey, args));
        }
        #endregion

        #region 提示框
        public static void Except(string message)
        {
            Show(message, ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Warning(string key, params object[] args)
        {
            Show(GetText(key, args), WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void WarningEx(string key, string paramKey, params object[] args)
        {
            Show(GetTextEx(key, paramKey, args), WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Info(string key, params object[] args)
        {
            Show(GetText(key, args), InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 询问，选"是"返回true
        /// </summary>
        public static bool Quese(string key, params object[] args)
        {
            return Show(GetText(key, args), QueseCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static bool QueseEx(string key, string paramKey)
        {
            return Show(GetTextEx(key, paramKey), QueseCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 在界面线程上显示，以当前活动窗口为父窗口
        /// </summary>
        private static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return OnUiThread(() =>
            {
                Form owner = Form.ActiveForm;
                // When no form of the application is active, the box opens without an owner.
                return owner != null ? MessageBox.Show(owner, text, caption, buttons, icon) : MessageBox.Show(text, caption, buttons, icon);
            });
        }

        /// <summary>
        /// 在界面线程(第一个打开的窗口所在线程)上执行，工作线程调用时等它执行完
        /// </summary>
        internal static T OnUiThread<T>(Func<T> func)
        {
            // The first open form stands for the UI thread; with no forms open, func runs on the
            // calling thread.
            Form ui = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
            // Invoke blocks the worker until the UI thread returns, and its object result is cast
            // back to T.
            return ui != null && ui.InvokeRequired ? (T)ui.Invoke(func) : func();
        }
        #endregion
    }
}
