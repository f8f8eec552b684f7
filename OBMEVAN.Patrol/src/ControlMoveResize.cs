/*
 * Lets the user drag map items, which are Windows Forms controls or Visual Basic Power Packs
 * shapes, with the left mouse button, and shows a site's details while the pointer rests on one.
 * ControlMove hooks one shared set of mouse handlers onto an item, and SetMapInfo supplies the map
 * that every handler reads. Mouse-down records the grab point and the starting location. Each
 * mouse-move shifts the item, and MoveOtherControl shifts its label and attached line ends by the
 * same offset. Mouse-up pulls the item back onto the panel or returns it to its start. An item's
 * Tag must hold an integer index into the map's Sites.
 */
namespace OBMEVAN.Patrol
{
    using Microsoft.VisualBasic.PowerPacks;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class ControlMoveResize
    {
        /// <summary>
        /// Location the item had at mouse-down; CalcLocation returns it when the drop lands wholly
        /// off the panel.
        /// </summary>
        private Point ctrlBasePoint = new Point(0, 0);
        /// <summary>
        /// Pointer position at mouse-down, in the dragged item's own coordinates; every move
        /// measures its offset from this point.
        /// </summary>
        private Point eBasePoint = new Point(0, 0);
        /// <summary>
        /// Set by a left mouse-down and cleared by the matching left mouse-up, so move and up
        /// events only act during a drag that began on a hooked item.
        /// </summary>
        private bool IsMoving;
        /// <summary>
        /// Map supplied by SetMapInfo; it holds the sites indexed by Tag, the lines indexed by each
        /// site's Starts and Ends, and the three hover labels.
        /// </summary>
        private MapInfo m_Maps;

        /// <summary>
        /// Hooks the shared handlers onto a shape or control. An item without a parent is left
        /// unhooked, since the drop checks read the parent's size. Each call adds another set of
        /// handlers.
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
                // Anything that is not a SimpleShape is cast to Control, so other types throw
                // here.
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
        /// Keeps a dropped item on the map, measured at its centre. halfWidth and halfHeight are
        /// half the width and height, rounded up, so a width of 31 gives 16. If the item would lie
        /// wholly outside the panel, it goes back to where it stood at mouse-down. Otherwise a
        /// centre past an edge is pulled back onto that edge. For example, with width 20 and PanelX
        /// 400, a centre at 410 gives ps.X = 390.
        /// </summary>
        private Point CalcLocation(Point locate, Point e, int CtrlX, int CtrlY, int PanelX, int PanelY)
        {
            int halfWidth = (CtrlX + 1) / 2;
            int halfHeight = (CtrlY + 1) / 2;
            // Centre of the item at the drop, traced as an example: location (100,50), grab point
            // (5,5), pointer (7,5) and size 31 by 20 give x = 100+2+16 = 118 and y = 50+0+10 = 60.
            int x = locate.X + (e.X - this.eBasePoint.X) + halfWidth;
            int y = locate.Y + (e.Y - this.eBasePoint.Y) + halfHeight;
            Point ps = locate;
            // Enters only while some part of the item still overlaps the panel. With halfWidth 16
            // and x = -20, x + halfWidth = -4 is not above 0, so the item falls through to
            // ctrlBasePoint.
            if (!(((x + halfWidth) <= 0) || (((x - halfWidth) >= PanelX) || (((y + halfHeight) <= 0) || ((y - halfHeight) >= PanelY)))))
            {
                // ps starts as the current location, so an axis whose centre stays inside the
                // panel keeps its position.
                if (x < 0)
                {
                    ps.X = -halfWidth;
                }
                else if (x > PanelX)
                {
                    ps.X = PanelX - halfWidth;
                }
                if (y < 0)
                {
                    ps.Y = -halfHeight;
                }
                else if (y > PanelY)
                {
                    ps.Y = PanelY - halfHeight;
                }
                return ps;
            }
            return this.ctrlBasePoint;
        }

        private void DrawLine(Control ctrl, int X1, int Y1, int X2, int Y2)
        {
            Point p1 = new Point(X1, Y1);
            Point p2 = new Point(X2, Y2);
            this.DrawLine(ctrl, p1, p2);
        }

        private void DrawLine(Control ctrl, Point p1, Point p2)
        {
            Graphics graphics = ctrl.Parent.CreateGraphics();
            Pen pen = new Pen(Color.Red, 2f);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            graphics.DrawLine(pen, p1, p2);
            pen.Dispose();
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
           
            // Only the left button starts a drag; the hover labels are hidden so they don't sit
            // over the item while it moves.
            if (e.Button == MouseButtons.Left)
            {
               
                this.IsMoving = true;
                this.eBasePoint = e.Location;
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
        /// Fills the three shared labels from the site named by the item's Tag and shows them; a
        /// Tag that is not an integer makes int.Parse throw.
        /// </summary>
        private void MouseEnter(object sender, EventArgs e)
        {
            int tagID;
            if (sender is SimpleShape)
            {
                tagID = int.Parse(((SimpleShape)sender).Tag.ToString());
            }
            else
            {
                tagID = int.Parse(((Control)sender).Tag.ToString());
            }
            this.m_Maps.LabSite.Text = this.m_Maps.Sites[tagID].SiteName;
            this.m_Maps.LabUser.Text = this.m_Maps.Sites[tagID].LastUser;
            this.m_Maps.LabTime.Text = this.m_Maps.Sites[tagID].LastTime;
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
                // Offset of the pointer from the grab point. Because e is measured from the item,
                // which moves along with it, adding this offset keeps the grab point under the
                // pointer: grabbed at (5,5) with the pointer now at (8,4), the item, its label and
                // its line ends all move by (3,-1).
                Point point = new Point(e.X - this.eBasePoint.X, e.Y - this.eBasePoint.Y);
                if (sender is SimpleShape)
                {
                    SimpleShape shape = (SimpleShape)sender;
                    shape.Location = new Point(shape.Left + point.X, shape.Top + point.Y);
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

            // Clamps or resets the dropped item. Only when that changed its location are the site
            // label and line ends shifted by the same difference, so they stay attached.
            if ((e.Button == MouseButtons.Left) && this.IsMoving)
            {
                
                if (sender is SimpleShape)
                {
                    SimpleShape shape = (SimpleShape)sender;
                    Point location = shape.Location;
                    // A shape's Parent is the Power Packs ShapeContainer, so that container's
                    // parent control supplies the panel size; plain controls use their own parent
                    // directly.
                    shape.Location = this.CalcLocation(location, e.Location, shape.Width, shape.Height, ((Control)shape.Parent).Parent.Width, ((Control)shape.Parent).Parent.Height);
                    if ((location.X != shape.Location.X) || (location.Y != shape.Location.Y))
                    {
                        this.MoveOtherControl(int.Parse(shape.Tag.ToString()), shape.Left - location.X, shape.Top - location.Y);
                    }
                }
                else
                {
                    Control control = (Control)sender;
                    Point location = control.Location;
                    control.Location = this.CalcLocation(location, e.Location, control.Width, control.Height, control.Parent.Width, control.Parent.Height);
                    if ((location.X != control.Location.X) || (location.Y != control.Location.Y))
                    {
                        this.MoveOtherControl(int.Parse(control.Tag.ToString()), control.Left - location.X, control.Top - location.Y);
                    }
                }
                this.IsMoving = false;
            }
        }

        private void MouseUp_old(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            int halfWidth = (control.Width + 1) / 2;
            int halfHeight = (control.Height + 1) / 2;
            int x = control.Left + ((e.X - this.eBasePoint.X) + halfWidth);
            int y = control.Top + ((e.Y - this.eBasePoint.Y) + halfHeight);
            if (((x + halfWidth) <= 0) || (((x - halfWidth) >= control.Parent.Width) || (((y + halfHeight) <= 0) || ((y - halfHeight) >= control.Parent.Height))))
            {
                control.Location = this.ctrlBasePoint;
            }
            else
            {
                if (x < 0)
                {
                    control.Left = -halfWidth;
                }
                else if (x > control.Parent.Width)
                {
                    control.Left = control.Parent.Width - halfWidth;
                }
                if (y < 0)
                {
                    control.Top = -halfHeight;
                }
                else if (y > control.Parent.Height)
                {
                    control.Top = control.Parent.Height - halfHeight;
                }
            }
        }

        /// <summary>
        /// Shifts everything tied to a site by (x, y): its own label, the first end (X1, Y1) of
        /// each line listed in Starts, and the second end (X2, Y2) of each line listed in Ends.
        /// Starts and Ends hold indexes into the map's Lines.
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
                    int lineID = site.Ends[j];
                    LineShape shape = this.m_Maps.Lines[lineID].Line;
                    shape.X2 += x;
                    shape.Y2 += y;
                }
            }
        }

        /// <summary>
        /// Must be called before any hooked item sees a mouse event, because every handler reads
        /// m_Maps.
        /// </summary>
        public void SetMapInfo(MapInfo map)
        {
            this.m_Maps = map;
        }

        /// <summary>
        /// The three labels are shared by all sites, so one flag shows or hides them together.
        /// </summary>
        private void ShowLabel(bool Vis)
        {
            this.m_Maps.LabSite.Visible = Vis;
            this.m_Maps.LabUser.Visible = Vis;
            this.m_Maps.LabTime.Visible = Vis;
        }
    }
}
