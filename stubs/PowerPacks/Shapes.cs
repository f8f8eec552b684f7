// Stands in for the Visual Basic PowerPacks shapes: a ShapeContainer control fills its parent, stays behind
// the parent's other controls, paints its LineShape and OvalShape children, and passes mouse events to the
// simple shape under the pointer (or the one pressed), in that shape's own coordinates. Moving a shape or a
// line end repaints the container.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    // A shape left at 0 is not filled.
    public enum FillStyle { Solid = 1 }

    public abstract class Shape
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public ShapeContainer Parent { get; internal set; }
        internal abstract void Paint(Graphics g, Color color);
        private protected void Changed() => Parent?.Invalidate();
    }

    public class LineShape : Shape
    {
        int x1, y1, x2, y2;
        public DashStyle BorderStyle { get; set; }
        public int X1 { get => x1; set { x1 = value; Changed(); } }
        public int Y1 { get => y1; set { y1 = value; Changed(); } }
        public int X2 { get => x2; set { x2 = value; Changed(); } }
        public int Y2 { get => y2; set { y2 = value; Changed(); } }

        internal override void Paint(Graphics g, Color color)
        {
            using (var pen = new Pen(color) { DashStyle = BorderStyle }) g.DrawLine(pen, x1, y1, x2, y2);
        }
    }

    public abstract class SimpleShape : Shape
    {
        Rectangle bounds;
        public Point Location { get => bounds.Location; set { bounds.Location = value; Changed(); } }
        public Size Size { get => bounds.Size; set { bounds.Size = value; Changed(); } }
        public int Left => bounds.Left;
        public int Top => bounds.Top;
        public int Width => bounds.Width;
        public int Height => bounds.Height;
        internal Rectangle Bounds => bounds;
        public event MouseEventHandler MouseDown, MouseMove, MouseUp;
        public event EventHandler MouseEnter, MouseLeave;

        MouseEventArgs Local(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X - Left, e.Y - Top, e.Delta);
        internal void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, Local(e));
        internal void OnMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, Local(e));
        internal void OnMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, Local(e));
        internal void OnMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
        internal void OnMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);
    }

    public class OvalShape : SimpleShape
    {
        public FillStyle FillStyle { get; set; }

        internal override void Paint(Graphics g, Color color)
        {
            Rectangle r = Bounds;
            if (FillStyle == FillStyle.Solid)
                using (var brush = new SolidBrush(color)) g.FillEllipse(brush, r);
            using (var pen = new Pen(color)) g.DrawEllipse(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
        }
    }

    public class ShapeCollection : Collection<Shape>
    {
        readonly ShapeContainer owner;
        internal ShapeCollection(ShapeContainer owner) => this.owner = owner;

        protected override void InsertItem(int index, Shape item)
        {
            base.InsertItem(index, item);
            item.Parent = owner;
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            owner.Invalidate();
        }
    }

    public class ShapeContainer : Control
    {
        Control host;
        SimpleShape pressed, hovered;

        public ShapeContainer()
        {
            Shapes = new ShapeCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
            Dock = DockStyle.Fill;
        }

        public ShapeCollection Shapes { get; }

        // The topmost simple shape whose bounds hold the point, or null.
        public new Shape GetChildAtPoint(Point pt) => ShapeAt(pt);

        /// <summary>
        /// Only SimpleShape instances are tested, by their bounding rectangle. A LineShape is
        /// therefore never found and never gets mouse events, unlike PowerPacks, where every Shape
        /// raises them.
        /// </summary>
        SimpleShape ShapeAt(Point p)
        {
            for (int i = Shapes.Count - 1; i >= 0; i--)
                if (Shapes[i] is SimpleShape s && s.Bounds.Contains(p)) return s;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Every shape is drawn in the container's ForeColor. PowerPacks shapes carry their own
            // BorderColor (and an oval its FillColor), which this stub does not have.
            foreach (Shape s in Shapes) s.Paint(e.Graphics, ForeColor);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressed = ShapeAt(e.Location);
            pressed?.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SimpleShape s = pressed ?? ShapeAt(e.Location);
            if (s != hovered)
            {
                hovered?.OnMouseLeave();
                hovered = s;
                s?.OnMouseEnter();
            }
            s?.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            SimpleShape s = pressed ?? ShapeAt(e.Location);
            pressed = null;
            s?.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered?.OnMouseLeave();
            hovered = null;
        }

        // Controls the parent gets later (the site captions) stay in front of the shapes.
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (host != null) host.ControlAdded -= KeepBehind;
            host = Parent;
            if (host != null) host.ControlAdded += KeepBehind;
            SendToBack();
        }

        void KeepBehind(object sender, ControlEventArgs e) => SendToBack();
    }
}
