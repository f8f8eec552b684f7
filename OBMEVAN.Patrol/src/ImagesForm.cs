using System;
using System.Drawing;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 窗口遮罩层: shown over the active window, with its title in the middle, while work runs on
    /// the UI thread.
    /// </summary>
    public partial class ImagesForm : Form
    {
        public ImagesForm()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Each Show covers the window that is active at that moment.
            Form active = Form.ActiveForm;
            if (this.Visible && active != null && active != this)
            {
                this.Bounds = active.Bounds;
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
