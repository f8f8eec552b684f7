namespace OBMEVAN.Patrol
{
    using Microsoft.VisualBasic.PowerPacks;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ControlMoveResize
    {
        private Point ctrlBasePoint = new Point(0, 0);
        private Point eBasePoint = new Point(0, 0);
        private bool IsMoving;
        private MapInfo m_Maps;

        /// <summary>
        /// Hooks drag and hover handling onto a marker. Items with no parent are left unhooked.
        /// Each call adds another set of handlers, so hooking the same item twice makes it handle
        /// every event twice.
        /// </summary>
        public void ControlMove(object sender)
        {
            if (sender is SimpleShape)
            {
                SimpleShape shape = (SimpleShape)sender;
                if (shape.Parent == null)
                {
                    return;
                }
                shape.MouseDown += new MouseEventHandler(this.MouseDown);
                shape.MouseMove += new MouseEventHandler(this.MouseMove);
                shape.MouseUp += new MouseEventHandler(this.MouseUp);
                shape.MouseEnter += new EventHandler(this.MouseEnter);
                shape.MouseLeave += new EventHandler(this.MouseLeave);
            }
            else
            {
                Control ctrl = (Control)sender;
                if (ctrl.Parent == null)
                {
                    return;
                }
                ctrl.MouseDown += new MouseEventHandler(this.MouseDown);
                ctrl.MouseMove += new MouseEventHandler(this.MouseMove);
                ctrl.MouseUp += new MouseEventHandler(this.MouseUp);
                ctrl.MouseEnter += new EventHandler(this.MouseEnter);
                ctrl.MouseLeave += new EventHandler(this.MouseLeave);
            }
        }

        /// <summary>
        /// Keeps a dropped item on the map, measured at its centre. num and num2 are half the width
        /// and height, rounded up, so a width of 31 gives 16. If the item would lie wholly outside
        /// the panel, it goes back to where it stood at mouse-down. Otherwise a centre past an edge
        /// is pulled back onto that edge. For example, with width 20 and PanelX 400, a centre at
        /// 410 gives ps.X = 390.
        /// </summary>
        private Point CaclLocation(Point locate, Point e, int CtrlX, int CtrlY, int PanelX, int PanelY)
        {
            int num = (CtrlX + 1) / 2;
            int num2 = (CtrlY + 1) / 2;
            int x = locate.X + (e.X - this.eBasePoint.X) + num;
            int y = locate.Y + (e.Y - this.eBasePoint.Y) + num2;
            Point ps = locate;
            // This is true only when some part of the item still overlaps the panel.
            if (!(((x + num) <= 0) || (((x - num) >= PanelX) || (((y + num2) <= 0) || ((y - num2) >= PanelY)))))
            {
                if (x < 0)
                {
                    ps.X = -num;
                }
                else if (x > PanelX)
                {
                    ps.X = PanelX - num;
                }
                if (y < 0)
                {
                    ps.Y = -num2;
                }
                else if (y > PanelY)
                {
                    ps.Y = PanelY - num2;
                }
                return ps;
            }
            ps = this.ctrlBasePoint;
            return ps;
        }

        private void DrawLine(Control ctrl, int X1, int Y1, int X2, int Y2)
        {
            Point p1 = new Point(X1, Y1);
            Point p2 = new Point(X2, Y2);
            this.DrawLine(ctrl, p1, p2);
        }

        private void DrawLine(Control ctrl, Point p1, Point p2)
        {
            // This draws straight onto the parent's surface. Anything drawn this way is not kept
            // and disappears on the next repaint.
            Graphics graphics = ctrl.Parent.CreateGraphics();
            Pen pen = new Pen(Color.Red, 2f);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            graphics.DrawLine(pen, p1, p2);
            pen.Dispose();
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
           
            if (e.Button == MouseButtons.Left)
            {
               
                this.IsMoving = true;
                // This remembers the grab point inside the item and its position before the drag.
                // Both later feed the per-step delta and the fallback used on an invalid drop.
                this.eBasePoint = e.Location;
                // The hover captions are hidden while dragging.
                this.ShowLabel(false);
                if (sender is SimpleShape)
                {
                    this.ctrlBasePoint = ((SimpleShape)sender).Location;
                }
                else
                {
                    this.ctrlBasePoint = ((Control)sender).Location;
                }
            }
        }

        /// <summary>
        /// SetMapInfo must be called before any hooked item is hovered, moved or dropped, because
        /// every handler reads m_Maps. The Tag must also parse as an int.
        /// </summary>
        private void MouseEnter(object sender, EventArgs e)
        {
            int num;
            if (sender is SimpleShape)
            {
                num = int.Parse(((SimpleShape)sender).Tag.ToString());
            }
            else
            {
                num = int.Parse(((Control)sender).Tag.ToString());
            }
            this.m_Maps.LabSite.Text = this.m_Maps.Sites[num].SiteName;
            this.m_Maps.LabUser.Text = this.m_Maps.Sites[num].LastUser;
            this.m_Maps.LabTime.Text = this.m_Maps.Sites[num].LastTime;
            this.ShowLabel(true);
        }

        private void MouseLeave(object sender, EventArgs e)
        {
            this.ShowLabel(false);
        }

        private void MouseMove(object sender, MouseEventArgs e)
        {
           
            if ((e.Button == MouseButtons.Left) && this.IsMoving)
            {
                // e is relative to the item, and the item moves with each step. This makes the
                // offset from the grab point a per-step delta rather than a total from the drag
                // start.
                Point point = new Point(e.X - this.eBasePoint.X, e.Y - this.eBasePoint.Y);
                if (sender is SimpleShape)
                {
                    SimpleShape shape = (SimpleShape)sender;
                    shape.Location = new Point(shape.Left + point.X, shape.Top + point.Y);
                    // The caption and connected route lines get the same delta, so they stay
                    // attached while dragging.
                    this.MoveOtherControl(int.Parse(shape.Tag.ToString()), point.X, point.Y);
                }
                else
                {
                    Control control = (Control)sender;
                    control.Location = new Point(control.Left + point.X, control.Top + point.Y);
                    this.MoveOtherControl(int.Parse(control.Tag.ToString()), point.X, point.Y);
                }
            }
        }

        private void MouseUp(object sender, MouseEventArgs e)
        {

            if ((e.Button == MouseButtons.Left) && this.IsMoving)
            {
                
                if (sender is SimpleShape)
                {
                    SimpleShape shape = (SimpleShape)sender;
                    Point location = shape.Location;
                    // For a SimpleShape the parent is its shape container, so the bounds come from
                    // the container's own parent, the map surface that holds the container.
                    shape.Location = this.CaclLocation(location, e.Location, shape.Width, shape.Height, ((Control)shape.Parent).Parent.Width, ((Control)shape.Parent).Parent.Height);
                    // Companions are shifted only by the correction the drop made. The drag steps
                    // already moved them the rest of the way.
                    if ((location.X != shape.Location.X) || (location.Y != shape.Location.Y))
                    {
                        this.MoveOtherControl(int.Parse(shape.Tag.ToString()), shape.Left - location.X, shape.Top - location.Y);
                    }
                }
                else
                {
                    Control control = (Control)sender;
                    Point point2 = control.Location;
                    control.Location = this.CaclLocation(point2, e.Location, control.Width, control.Height, control.Parent.Width, control.Parent.Height);
                    if ((point2.X != control.Location.X) || (point2.Y != control.Location.Y))
                    {
                        this.MoveOtherControl(int.Parse(control.Tag.ToString()), control.Left - point2.X, control.Top - point2.Y);
                    }
                }
                // The drag state is cleared only on a left-button release. Other buttons leave it
                // unchanged.
                this.IsMoving = false;
            }
        }

        private void MouseUp_old(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            int num = (control.Width + 1) / 2;
            int num2 = (control.Height + 1) / 2;
            int num3 = control.Left + ((e.X - this.eBasePoint.X) + num);
            int num4 = control.Top + ((e.Y - this.eBasePoint.Y) + num2);
            if (((num3 + num) <= 0) || (((num3 - num) >= control.Parent.Width) || (((num4 + num2) <= 0) || ((num4 - num2) >= control.Parent.Height))))
            {
                control.Location = this.ctrlBasePoint;
            }
            else
            {
                if (num3 < 0)
                {
                    control.Left = -num;
                }
                else if (num3 > control.Parent.Width)
                {
                    control.Left = control.Parent.Width - num;
                }
                if (num4 < 0)
                {
                    control.Top = -num2;
                }
                else if (num4 > control.Parent.Height)
                {
                    control.Top = control.Parent.Height - num2;
                }
            }
        }

        /// <summary>
        /// TagID indexes Sites, so every hooked item's Tag must hold an integer that is a valid key
        /// there. Starts lists lines whose first end sits on this site, and Ends lists lines whose
        /// second end does. A line can sit in one site's Starts and another's Ends, so each site
        /// moves only its own end.
        /// </summary>
        private void MoveOtherControl(int TagID, int x, int y)
        {
            MapSite site = this.m_Maps.Sites[TagID];
            site.LabSite.Left += x;
            site.LabSite.Top += y;
            if (site.Starts.Count > 0)
            {
                for (int i = 0; i < site.Starts.Count; i++)
                {
                    int lineID = site.Starts[i];
                    LineShape shape = this.m_Maps.Lines[lineID].Line;
                    shape.X1 += x;
                    shape.Y1 += y;
                }
            }
            if (site.Ends.Count > 0)
            {
                for (int j = 0; j < site.Ends.Count; j++)
                {
                    int num4 = site.Ends[j];
                    LineShape shape2 = this.m_Maps.Lines[num4].Line;
                    shape2.X2 += x;
                    shape2.Y2 += y;
                }
            }
        }

        public void SetMapInfo(MapInfo map)
        {
            this.m_Maps = map;
        }

        private void ShowLabel(bool Vis)
        {
            this.m_Maps.LabSite.Visible = Vis;
            this.m_Maps.LabUser.Visible = Vis;
            this.m_Maps.LabTime.Visible = Vis;
        }
    }
}
