/*
 * Keeps one top-most progress window that code on any thread can show, feed with a percentage and
 * message lines, and hide. Every public call goes through Run, which marshals it to the thread
 * owning the handle and, when already there, repaints the visible window at once. When messages
 * are on show, HideEx starts a one-second countdown whose last tick clears them and calls HideEx
 * again, so that second call hides or closes straight away.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 等待窗口(单例)：显示进度和处理信息，可从工作线程调用
    /// </summary>
    public class WaitForm : Form
    {
        /// <summary>
        /// Replaced when disposed: Close on a shown modeless form disposes it, so the next Instance
        /// builds a fresh window.
        /// </summary>
        private static WaitForm m_Instance;
        private Label lbl_Wait;
        private ProgressBar pb_Progress;
        private TextBox txt_Infos;
        private Timer tmr_Close = new Timer { Interval = 1000 };
        private int m_Seconds;
        private bool m_Close;

        /// <summary>
        /// 取得实例，在界面线程上创建
        /// </summary>
        public static WaitForm Instance
        {
            get
            {
                if (m_Instance == null || m_Instance.IsDisposed)
                {
                    m_Instance = SysDialogs.OnUiThread(() => new WaitForm());
                }
                return m_Instance;
            }
        }

        private WaitForm()
        {
            InitializeComponent();
            tmr_Close.Tick += tmr_Close_Tick;
            // The handle ties the form to this thread, so calls from other threads can be invoked here.
            CreateHandle();
        }

        private void InitializeComponent()
        {
            lbl_Wait = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Text = SysDialogs.GetText("SPleaseWaiting") };
            pb_Progress = new ProgressBar { Dock = DockStyle.Top, Height = 20 };
            txt_Infos = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            Controls.Add(txt_Infos);
            Controls.Add(pb_Progress);
            Controls.Add(lbl_Wait);
            Padding = new Padding(8);
            ClientSize = new Size(400, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Text = SysDialogs.InfoCaption;
        }

        /// <summary>
        /// 在窗口线程上执行，并立即重绘窗口和其中的控件(调用线程可能正忙而不处理消息)
        /// </summary>
        private void Run(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
                return;
            }
            action();
            if (Visible)
            {
                Invalidate(true);
                Update();
                foreach (Control control in Controls)
                {
                    control.Update();
                }
            }
        }

        public void ShowEx()
        {
            Run(() =>
            {
                // Stops a countdown left from an earlier HideEx, so its tick cannot hide the
                // window just shown again.
                tmr_Close.Stop();
                lbl_Wait.Text = SysDialogs.GetText("SPleaseWaiting");
                pb_Progress.Value = 0;
                txt_Infos.Clear();
                Show();
            });
        }

        public void ShowEx(string msg)
        {
            ShowEx();
            Infos(msg);
        }

        public void ShowProgress(int value)
        {
            // ProgressBar throws outside its 0 to 100 range, so the value is clamped first: 150
            // shows as 100, -5 as 0.
            Run(() => pb_Progress.Value = Math.Max(0, Math.Min(100, value)));
        }

        /// <summary>
        /// 追加一行信息
        /// </summary>
        public void Infos(string msg)
        {
            Run(() => txt_Infos.AppendText(msg.EndsWith("\n") ? msg : msg + "\r\n"));
        }

        /// <summary>
        /// 隐藏窗口，bClose为true时关闭(下次取Instance时重建)；有信息时倒数几秒后再隐藏，信息可读
        /// </summary>
        public void HideEx(bool bClose)
        {
            Run(() =>
            {
                if (Visible && txt_Infos.TextLength > 0)
                {
                    m_Seconds = 5;
                    m_Close = bClose;
                    lbl_Wait.Text = SysDialogs.GetText("SWaitForm_FormClosing", m_Seconds);
                    tmr_Close.Start();
                }
                else if (bClose)
                {
                    Close();
                }
                else
                {
                    Hide();
                }
            });
        }

        private void tmr_Close_Tick(object sender, EventArgs e)
        {
            // With m_Seconds set to 5, the ticks show 4, 3, 2 and 1; the fifth tick reaches 0,
            // about five seconds after HideEx.
            if (--m_Seconds > 0)
            {
                lbl_Wait.Text = SysDialogs.GetText("SWaitForm_FormClosing", m_Seconds);
                return;
            }
            tmr_Close.Stop();
            txt_Infos.Clear();
            // The text was just cleared, so this call skips the countdown and hides or closes at
            // once, as m_Close says.
            HideEx(m_Close);
        }
    }
}
