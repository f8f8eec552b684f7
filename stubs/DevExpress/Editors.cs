// Stand-in for the DevExpress controls (DevExpress.XtraEditors, .XtraTab): the editors sit on their
// WinForms counterparts (TextBox, DateTimePicker, PictureBox, Label, Panel, Splitter, TabControl).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Flat, NoBorder, Office2003 }
    public enum ButtonPredefines { Combo }
    public enum PictureSizeMode { Squeeze }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { DateTimeAdvancingCaret, Numeric, RegEx }

    /// <summary>Input mask of an editor; a RegEx mask rejects grid cell input it does not match.</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, shared by a standalone editor (its Properties) and grid columns.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public Mask.MaskProperties Mask { get; } = new Mask.MaskProperties();
    }

    /// <summary>Makes a grid column wrap its text.</summary>
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public int LinesCount { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
    }

    /// <summary>Makes a grid column show its values (bytes or images) as pictures.</summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
    }

    public class RepositoryItemCalcEdit : RepositoryItem
    {
        public DXCollection<EditorButton> Buttons { get; } = new DXCollection<EditorButton>();
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItem { }
    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }
    public class RepositoryItemProgressBar : RepositoryItem { }
    public class RepositoryItemTrackBar : RepositoryItem { }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { None }

    public class TextEdit : TextBox
    {
        public TextEdit() { Font = AppearanceObject.DefaultFont; }
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        /// <summary>
        /// The text always comes back, so a number or date assigned reads back as a string and null
        /// as an empty string; DevExpress returns the assigned object.
        /// </summary>
        public object EditValue { get { return Text; } set { Text = Convert.ToString(value); } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            AcceptsReturn = true;
            ScrollBars = ScrollBars.Vertical;
        }
        /// <summary>
        /// A second object that hides TextEdit.Properties, so settings made through a TextEdit
        /// reference (such as Mask) do not reach this one; in DevExpress both names give the same
        /// item.
        /// </summary>
        public new RepositoryItemMemoEdit Properties { get; } = new RepositoryItemMemoEdit();
    }

    /// <summary>EditValue is null until a date is set or picked.</summary>
    public class DateEdit : DateTimePicker
    {
        object editValue;
        public RepositoryItemDateEdit Properties { get; } = new RepositoryItemDateEdit();
        public object EditValue
        {
            get { return editValue; }
            // A value that is not a DateTime, such as null, leaves the picker showing its last
            // date, as a DateTimePicker cannot be blank; DevExpress shows an empty editor.
            set { editValue = value; if (value is DateTime) Value = (DateTime)value; }
        }
        protected override void OnValueChanged(EventArgs eventargs)
        {
            editValue = Value;
            base.OnValueChanged(eventargs);
        }
    }

    /// <summary>EditValue takes an Image or the bytes of one.</summary>
    public class PictureEdit : PictureBox
    {
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        public object EditValue
        {
            get { return Image; }
            set
            {
                byte[] bytes = value as byte[];
                Image = bytes != null && bytes.Length > 0 ? Image.FromStream(new MemoryStream(bytes)) : value as Image;
            }
        }
    }

    /// <summary>Fills itself with Appearance.BackColor when one is set.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { Font = AppearanceObject.DefaultFont; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LabelAutoSizeMode AutoSizeMode { get; set; }
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            Appearance.Fill(pevent.Graphics, ClientRectangle);
        }
    }

    /// <summary>Fills itself with Appearance.BackColor when one is set.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Only stored: no border is drawn for it, unlike DevExpress, whose panels draw the chosen
        /// style.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Appearance.Fill(e.Graphics, ClientRectangle);
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class SplitterControl : Splitter { }
}

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabControl : TabControl
    {
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }
        public new XtraTabPageCollection TabPages { get; }
    }

    public class XtraTabPageCollection : IEnumerable
    {
        readonly TabControl owner;
        internal XtraTabPageCollection(TabControl owner) { this.owner = owner; }
        public int Count { get { return owner.TabPages.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)owner.TabPages[index]; } }
        public IEnumerator GetEnumerator() { return owner.TabPages.GetEnumerator(); }
    }

    public class XtraTabPage : TabPage
    {
        public PageAppearance Appearance { get; } = new PageAppearance();
    }
}
