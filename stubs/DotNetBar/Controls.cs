// Stands in for the DevComponents DotNetBar controls ButtonX, LabelX, PanelEx, Office2007Form, ExplorerBar,
// ExpandableSplitter and DotNetBar.Controls' CheckBoxX, ComboBoxEx, DataGridViewX and GroupPanel: each is its
// WinForms counterpart, with the style settings kept as plain properties.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class ButtonX : Button
    {
        ToolTip tip;
        string tooltip;
        /// <summary>
        /// ColorTable and Style are only stored, so this button draws as a plain WinForms Button
        /// and not in the DotNetBar colour table and style.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public string Tooltip
        {
            get => tooltip;
            set { tooltip = value; (tip ?? (tip = new ToolTip())).SetToolTip(this, value); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tip?.Dispose();
            base.Dispose(disposing);
        }
    }

    public class LabelX : Label
    {
        /// <summary>
        /// BackgroundStyle is never painted by this label, while DotNetBar's LabelX paints its
        /// background from it.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
    }

    // A panel drawn with its Style: gradient, border and its Text.
    public class PanelEx : Panel
    {
        public PanelEx() => SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        public ElementStyle Style { get; } = new ElementStyle();
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        protected override void OnPaintBackground(PaintEventArgs e) => Style.Paint(e.Graphics, this);

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }

    public class Office2007Form : Form
    {
        /// <summary>
        /// EnableCustomStyle and Office2007ColorTable are only stored, so the form keeps the
        /// standard Windows frame instead of DotNetBar's Office 2007 styled frame.
        /// </summary>
        public bool EnableCustomStyle { get; set; }
        public Rendering.eOffice2007ColorScheme Office2007ColorTable { get; set; }
    }

    public class ExplorerBar : Panel, ISupportInitialize
    {
        public ElementStyle BackStyle { get; } = new ElementStyle();
        public ImageList GroupImages { get; set; }
        public ImageList Images { get; set; }
        public eExplorerBarStockStyle StockStyle { get; set; }
        public bool ThemeAware { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ExpandableSplitter : Splitter
    {
        /// <summary>
        /// All these colours and scheme parts are only stored; the splitter draws as a plain
        /// WinForms Splitter with no expand button, unlike DotNetBar's ExpandableSplitter.
        /// </summary>
        public eSplitterStyle Style { get; set; }
        public Color BackColor2 { get; set; }
        public Color ExpandFillColor { get; set; }
        public Color ExpandLineColor { get; set; }
        public Color GripDarkColor { get; set; }
        public Color GripLightColor { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotBackColor2 { get; set; }
        public Color HotExpandFillColor { get; set; }
        public Color HotExpandLineColor { get; set; }
        public Color HotGripDarkColor { get; set; }
        public Color HotGripLightColor { get; set; }
        public eColorSchemePart BackColorSchemePart { get; set; }
        public eColorSchemePart BackColor2SchemePart { get; set; }
        public eColorSchemePart ExpandFillColorSchemePart { get; set; }
        public eColorSchemePart ExpandLineColorSchemePart { get; set; }
        public eColorSchemePart GripDarkColorSchemePart { get; set; }
        public eColorSchemePart GripLightColorSchemePart { get; set; }
        public eColorSchemePart HotBackColorSchemePart { get; set; }
        public eColorSchemePart HotBackColor2SchemePart { get; set; }
        public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
        public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
        public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
        public eColorSchemePart HotGripLightColorSchemePart { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class CheckBoxX : CheckBox { }

    public class ComboBoxEx : ComboBox
    {
        public bool UseCustomBackColor { get; set; }
    }

    public class DataGridViewX : DataGridView { }

    public class GroupPanel : GroupBox { }
}
