// Stands in for DevComponents AdvTree: a tree that shows its visible nodes (children under expanded parents)
// with image and text; the box left of a parent opens or closes it, and a click on an enabled node selects it
// (when Selectable) and raises its NodeClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public class AdvTree : ScrollableControl, ISupportInitialize
    {
        const int Indent = 16;
        Node selected;

        public AdvTree()
        {
            Nodes = new NodeCollection(this, null);
            AutoScroll = true;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public NodeCollection Nodes { get; }
        /// <summary>
        /// BackgroundStyle is never painted here, and the tree clears to its BackColor instead;
        /// DevComponents' AdvTree paints its background from this style.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>
        /// DragDropEnabled, NodesConnector and PathSeparator are only stored in this stub, so nodes
        /// cannot be dragged and no connector lines are drawn; DevComponents' AdvTree does both
        /// when these are set.
        /// </summary>
        public bool DragDropEnabled { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public ElementStyle NodeStyle { get; set; }
        public string PathSeparator { get; set; }
        public void BeginInit() { }
        public void EndInit() => Changed();

        int RowHeight => Math.Max(Font.Height, 16) + 4;

        List<KeyValuePair<Node, int>> Rows()
        {
            var rows = new List<KeyValuePair<Node, int>>();
            AddRows(Nodes, 0, rows);
            return rows;
        }

        static void AddRows(NodeCollection nodes, int depth, List<KeyValuePair<Node, int>> rows)
        {
            foreach (Node n in nodes)
            {
                if (!n.Visible) continue;
                rows.Add(new KeyValuePair<Node, int>(n, depth));
                if (n.Expanded) AddRows(n.Nodes, depth + 1, rows);
            }
        }

        static bool HasShownChildren(Node n)
        {
            foreach (Node c in n.Nodes) if (c.Visible) return true;
            return false;
        }

        internal void Changed()
        {
            AutoScrollMinSize = new Size(0, Rows().Count * RowHeight);
            Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Changed();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int h = RowHeight, y = AutoScrollPosition.Y;
            foreach (var row in Rows())
            {
                Node n = row.Key;
                int x = row.Value * Indent + 2;
                if (HasShownChildren(n))
                {
                    int by = y + (h - 9) / 2;
                    g.DrawRectangle(SystemPens.ControlDark, x, by, 8, 8);
                    g.DrawLine(SystemPens.ControlText, x + 2, by + 4, x + 6, by + 4);
                    if (!n.Expanded) g.DrawLine(SystemPens.ControlText, x + 4, by + 2, x + 4, by + 6);
                }
                x += 14;
                if (n.Image != null) g.DrawImage(n.Image, x, y + 2, h - 4, h - 4);
                x += h;
                Color text = NodeStyle != null && !NodeStyle.TextColor.IsEmpty ? NodeStyle.TextColor : ForeColor;
                if (n == selected)
                {
                    g.FillRectangle(SystemBrushes.Highlight, x - 2, y + 1, TextRenderer.MeasureText(n.Text ?? "", Font).Width + 4, h - 2);
                    text = SystemColors.HighlightText;
                }
                if (!n.Enabled) text = SystemColors.GrayText;
                TextRenderer.DrawText(g, n.Text, Font, new Point(x, y + (h - Font.Height) / 2), text);
                y += h;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var rows = Rows();
            int i = (e.Y - AutoScrollPosition.Y) / RowHeight;
            if (e.Button != MouseButtons.Left || i < 0 || i >= rows.Count) return;
            Node n = rows[i].Key;
            if (e.X < (rows[i].Value + 1) * Indent && HasShownChildren(n))
                n.Expanded = !n.Expanded;
            else if (n.Enabled)
            {
                if (n.Selectable) { selected = n; Invalidate(); }
                n.RaiseNodeClick();
            }
        }
    }

    public class Node
    {
        bool enabled = true, expanded, visible = true;
        string text;
        Image image;
        internal Node parent;
        internal AdvTree tree;

        public Node() => Nodes = new NodeCollection(null, this);

        public NodeCollection Nodes { get; }
        public string Name { get; set; }
        public bool Selectable { get; set; } = true;
        public bool Enabled { get => enabled; set => Set(ref enabled, value); }
        public bool Expanded { get => expanded; set => Set(ref expanded, value); }
        public bool Visible { get => visible; set => Set(ref visible, value); }
        public string Text { get => text; set => Set(ref text, value); }
        public Image Image { get => image; set => Set(ref image, value); }
        public AdvTree TreeControl => tree ?? parent?.TreeControl;
        public event EventHandler NodeClick;

        void Set<T>(ref T field, T value)
        {
            field = value;
            TreeControl?.Changed();
        }

        internal void RaiseNodeClick() => NodeClick?.Invoke(this, EventArgs.Empty);
    }

    public class NodeCollection : Collection<Node>
    {
        readonly AdvTree tree;
        readonly Node owner;

        internal NodeCollection(AdvTree tree, Node owner)
        {
            this.tree = tree;
            this.owner = owner;
        }

        public void AddRange(Node[] nodes)
        {
            foreach (Node n in nodes) Add(n);
        }

        protected override void InsertItem(int index, Node item)
        {
            base.InsertItem(index, item);
            item.tree = tree;
            item.parent = owner;
            (tree ?? owner.TreeControl)?.Changed();
        }
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }
}
