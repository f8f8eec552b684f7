// Stands in for DotNetBar's TabControl, TabItem, TabControlPanel and TabStrip's SelectedTabChanged event: a
// strip of tabs across the top; choosing one shows its attached panel, hides the others and raises
// SelectedTabChanged. Colours come from ColorScheme, else plain system colours.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : Control, ISupportInitialize
    {
        TabItem selected;
        Font selectedFont;

        public TabControl()
        {
            Tabs = new TabItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public TabItemCollection Tabs { get; }
        public TabColorScheme ColorScheme { get; } = new TabColorScheme();
        /// <summary>
        /// CanReorderTabs and TabLayoutType are only stored in this stub, so tabs cannot be dragged
        /// into a new order and no navigation box is drawn; DotNetBar's TabControl does both when
        /// these are set.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }
        public event TabStrip.SelectedTabChangedEventHandler SelectedTabChanged;
        public TabControlPanel SelectedPanel => selected?.AttachedControl as TabControlPanel;

        public Font SelectedTabFont
        {
            get => selectedFont;
            set { selectedFont = value; PerformLayout(); Invalidate(); }
        }

        public TabItem SelectedTab
        {
            get => selected;
            set
            {
                if (value == selected) return;
                selected = value;
                ShowSelectedPanel();
                Invalidate();
                SelectedTabChanged?.Invoke(this, new TabStripTabChangedEventArgs());
            }
        }

        public int SelectedTabIndex
        {
            get => Tabs.IndexOf(selected);
            set { if (value >= 0 && value < Tabs.Count) SelectedTab = Tabs[value]; }
        }

        public void BeginInit() { }
        public void EndInit() => ShowSelectedPanel();

        Font TabFont(TabItem t) => t == selected && selectedFont != null ? selectedFont : Font;
        int StripHeight => Math.Max(Font.Height, (selectedFont ?? Font).Height) + 10;

        // The panels fill the area below the strip.
        public override Rectangle DisplayRectangle => new Rectangle(0, StripHeight, Width, Math.Max(0, Height - StripHeight));

        internal void ShowSelectedPanel()
        {
            foreach (TabItem t in Tabs)
                if (t.AttachedControl != null) t.AttachedControl.Visible = t == selected;
        }

        // A tab that is hidden or removed while selected hands the selection to the first visible tab.
        internal void TabChanged(TabItem t)
        {
            if (t == selected && (!t.Visible || t.Parent != this))
            {
                TabItem next = null;
                foreach (TabItem o in Tabs) if (o.Visible) { next = o; break; }
                SelectedTab = next ?? (Tabs.Count > 0 ? Tabs[0] : null);
            }
            else if (selected == null && t.Visible && t.Parent == this) SelectedTab = t;
            Invalidate();
        }

        IEnumerable<KeyValuePair<TabItem, Rectangle>> TabBounds()
        {
            int x = 2;
            foreach (TabItem t in Tabs)
            {
                if (!t.Visible) continue;
                int w = TextRenderer.MeasureText(t.Text ?? "", TabFont(t)).Width + 16;
                yield return new KeyValuePair<TabItem, Rectangle>(t, new Rectangle(x, 2, w, StripHeight - 2));
                x += w;
            }
        }

        static Color Or(Color c, Color fallback) => c.IsEmpty ? fallback : c;

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Visible = e.Control == selected?.AttachedControl;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            var strip = new Rectangle(0, 0, Width, StripHeight);
            if (Width <= 0) return;
            ElementStyle.Fill(g, strip, Or(ColorScheme.TabBackground, BackColor), Or(ColorScheme.TabBackground2, BackColor), 90);
            foreach (var tab in TabBounds())
            {
                bool sel = tab.Key == selected;
                Color c1 = sel ? Or(ColorScheme.TabItemSelectedBackground, SystemColors.Window) : Or(ColorScheme.TabItemBackground, SystemColors.Control);
                Color c2 = Or(sel ? ColorScheme.TabItemSelectedBackground2 : ColorScheme.TabItemBackground2, c1);
                Rectangle r = tab.Value;
                ElementStyle.Fill(g, r, c1, c2, 90);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width, r.Height);
                TextRenderer.DrawText(g, tab.Key.Text, TabFont(tab.Key), r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (var tab in TabBounds())
                if (tab.Value.Contains(e.Location)) { SelectedTab = tab.Key; break; }
        }
    }

    public class TabItemCollection : Collection<TabItem>
    {
        readonly TabControl owner;
        internal TabItemCollection(TabControl owner) => this.owner = owner;

        protected override void InsertItem(int index, TabItem item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.TabChanged(item);
        }

        protected override void RemoveItem(int index)
        {
            TabItem item = this[index];
            base.RemoveItem(index);
            item.Parent = null;
            owner.TabChanged(item);
        }
    }

    public class TabItem : Component
    {
        Control attached;
        string text;
        bool visible = true;

        public TabItem(IContainer container) => container?.Add(this);

        public string Name { get; set; }
        public object Tag { get; set; }
        public TabControl Parent { get; internal set; }

        public Control AttachedControl
        {
            get => attached;
            set { attached = value; Parent?.ShowSelectedPanel(); }
        }

        public string Text
        {
            get => text;
            set { text = value; Parent?.Invalidate(); }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; Parent?.TabChanged(this); }
        }
    }

    public class TabControlPanel : Panel
    {
        public TabControlPanel() => SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        public ElementStyle Style { get; } = new ElementStyle();
        public TabItem TabItem { get; set; }
        protected override void OnPaintBackground(PaintEventArgs e) => Style.Paint(e.Graphics, this);
    }

    public class TabColorScheme
    {
        public Color TabBackground { get; set; }
        public Color TabBackground2 { get; set; }
        public Color TabItemBackground { get; set; }
        public Color TabItemBackground2 { get; set; }
        public Color TabItemSelectedBackground { get; set; }
        public Color TabItemSelectedBackground2 { get; set; }
    }

    public static class TabStrip
    {
        public delegate void SelectedTabChangedEventHandler(object sender, TabStripTabChangedEventArgs e);
    }

    /// <summary>
    /// These event arguments carry nothing in this stub, whereas DotNetBar's
    /// TabStripTabChangedEventArgs report the old and the new tab.
    /// </summary>
    public class TabStripTabChangedEventArgs : EventArgs { }
}
