// Stand-in for the DevExpress controls (DevExpress.Utils, .Data, .LookAndFeel): the appearance,
// format and option types the project sets, on WinForms.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False }
    public enum FormatType { Numeric }
    public enum HorzAlignment { Near, Center }
    public enum WordWrap { NoWrap }

    /// <summary>Colours, font and text options of one part of a control; kept as set.</summary>
    public class AppearanceObject
    {
        static Font defaultFont;
        /// <summary>Font the stand-in controls start with.</summary>
        public static Font DefaultFont { get { return defaultFont ?? Control.DefaultFont; } set { defaultFont = value; } }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        internal void Fill(Graphics g, Rectangle r)
        {
            if (!BackColor.IsEmpty)
                using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, r);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    /// <summary>Display format of a column or editor; FormatString formats the shown values.</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    /// <summary>Collection with AddRange; the owner hears of each item added.</summary>
    public class DXCollection<T> : Collection<T>
    {
        readonly System.Action<T> added;
        internal DXCollection(System.Action<T> added = null) { this.added = added; }
        public void AddRange(T[] items) { foreach (T item in items) Add(item); }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            added?.Invoke(item);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>What a row indicator cell shows; DisplayText is drawn when set.</summary>
    public class IndicatorObjectInfoArgs
    {
        public bool IsRowIndicator { get; internal set; }
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Count }

    public class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { UltraFlat }

    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; }
    }
}

// The project's files import these namespaces without using a type from them; a namespace exists
// only while it holds a type.
namespace DevExpress.XtraBars { internal static class Imported { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class Imported { } }
namespace DevExpress.XtraGrid.Repository { internal static class Imported { } }
