// Stands in for DotNetBar's element and panel styles: colours, border, gradient, background image and
// text alignment kept as plain properties, drawn plainly by the panels that own them.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ElementStyle
    {
        public string Class { get; set; }
        public string Name { get; set; }
        public Color TextColor { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public int BackColorGradientAngle { get; set; }
        public ColorEx ForeColor { get; } = new ColorEx();
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public StringAlignment Alignment { get; set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int GradientAngle { get; set; }
        public Image BackgroundImage { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }

        // Background gradient, tiled image (scrolled with the control), border and the control's text.
        internal void Paint(Graphics g, Control c)
        {
            Rectangle r = c.ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            Color back = BackColor1.Resolve(c.BackColor);
            Fill(g, r, back, BackColor2.Resolve(back), GradientAngle);
            // BackgroundImagePosition is never read, so the image is always tiled, whereas
            // DotNetBar's ElementStyle places the image by that setting.
            if (BackgroundImage != null)
                using (var brush = new TextureBrush(BackgroundImage))
                {
                    Point o = (c as ScrollableControl)?.AutoScrollPosition ?? Point.Empty;
                    brush.TranslateTransform(o.X, o.Y);
                    g.FillRectangle(brush, r);
                }
            // Any non-zero border type, Etched included, is drawn as one plain line in
            // BorderColor, while DotNetBar draws Etched as an etched edge.
            if (Border != 0)
                using (var pen = new Pen(BorderColor.Resolve(SystemColors.ControlDark)))
                {
                    bool all = BorderSide == 0;
                    int x2 = r.Right - 1, y2 = r.Bottom - 1;
                    if (all) g.DrawLine(pen, 0, 0, x2, 0);
                    if (all || (BorderSide & eBorderSide.Left) != 0) g.DrawLine(pen, 0, 0, 0, y2);
                    if (all || (BorderSide & eBorderSide.Right) != 0) g.DrawLine(pen, x2, 0, x2, y2);
                    if (all || (BorderSide & eBorderSide.Bottom) != 0) g.DrawLine(pen, 0, y2, x2, y2);
                }
            if (!string.IsNullOrEmpty(c.Text))
                using (var brush = new SolidBrush(ForeColor.Resolve(c.ForeColor)))
                using (var format = new StringFormat { Alignment = Alignment, LineAlignment = StringAlignment.Center })
                    g.DrawString(c.Text, c.Font, brush, r, format);
        }

        internal static void Fill(Graphics g, Rectangle r, Color c1, Color c2, float angle)
        {
            using (var brush = new LinearGradientBrush(r, c1, c2, angle)) g.FillRectangle(brush, r);
        }
    }

    // A style colour: a colour, else a part of the colour scheme drawn in a plain system colour.
    public class ColorEx
    {
        eColorSchemePart? part;
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get => part ?? default; set => part = value; }

        internal Color Resolve(Color fallback)
        {
            if (!Color.IsEmpty) return Color;
            switch (part)
            {
                case null: return fallback;
                case eColorSchemePart.ItemText:
                case eColorSchemePart.PanelText: return SystemColors.ControlText;
                case eColorSchemePart.PanelBorder: return SystemColors.ControlDark;
                case eColorSchemePart.PanelBackground2: return SystemColors.ControlLight;
                default: return SystemColors.Control;
            }
        }
    }
}
