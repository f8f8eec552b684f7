// Stand-in for the DevExpress controls (DevExpress.XtraPrinting): a link prints a grid's shown rows
// under a page header and footer, with a page preview and WinForms printing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment { Center }
    public enum CommandVisibility { None }
    public enum PrintingSystemCommand { ExportCsv, ExportXls, ExportXlsx }

    public static class PrintHelper
    {
        /// <summary>The printing of this stand-in is always there.</summary>
        public static bool IsPrintingAvailable { get { return true; } }
    }

    /// <summary>The preview shows pages only: it offers no export or other command to show or hide.</summary>
    public class PrintingSystem
    {
        public CommandVisibility GetCommandVisibility(PrintingSystemCommand command) { return CommandVisibility.None; }
        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility) { }
    }

    /// <summary>Content holds the left, centre and right texts of the area.</summary>
    public class PageArea
    {
        public DXCollection<string> Content { get; } = new DXCollection<string>();
        public Font Font { get; set; }
        public BrickAlignment LineAlignment { get; set; }
    }

    public class PageHeaderFooter
    {
        public PageArea Header { get; } = new PageArea();
        public PageArea Footer { get; } = new PageArea();
    }

    /// <summary>
    /// Prints the shown rows of a GridControl on A4 pages under the page header and above the
    /// footer. The preview draws the pages itself, since Mono's print preview needs an installed
    /// printer; its Print button sends them to a printer through WinForms printing.
    /// </summary>
    public class PrintableComponentLink
    {
        static readonly Size A4 = new Size(827, 1169); // hundredths of an inch
        List<GridView.Line> lines;

        public PrintableComponentLink(PrintingSystem ps) { }

        /// <summary>Gives the preview's own texts, by number and default, their shown wording.</summary>
        public static Func<int, string, string> Localizer { get; set; } = (id, text) => text;

        public IComponent Component { get; set; }
        public bool Landscape { get; set; }
        public object PageHeaderFooter { get; } = new PageHeaderFooter();

        public void CreateDocument()
        {
            lines = ((Component as GridControl)?.MainView as GridView)?.Report() ?? new List<GridView.Line>();
        }

        public void ShowPreview()
        {
            if (lines == null) CreateDocument();
            Size size = Landscape ? new Size(A4.Height, A4.Width) : A4;
            Rectangle margins = new Rectangle(100, 100, size.Width - 200, size.Height - 200);
            int page = 0, count = Math.Max(1, (lines.Count + PerPage(margins) - 1) / PerPage(margins));
            using (Form form = new Form { Text = (Component as Control)?.Text, Size = new Size(900, 700), StartPosition = FormStartPosition.CenterParent })
            {
                PictureBox view = new PictureBox { Size = size, Location = new Point(10, 10) };
                Panel pages = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
                ToolStripLabel number = new ToolStripLabel();
                Action show = () =>
                {
                    Bitmap bitmap = new Bitmap(size.Width, size.Height);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        PrintPage(g, margins, page * PerPage(margins));
                    }
                    view.Image?.Dispose();
                    view.Image = bitmap;
                    number.Text = (page + 1) + " / " + count;
                };
                ToolStrip bar = new ToolStrip();
                bar.Items.Add(Localizer(0, "Print"), null, (s, e) => Print());
                bar.Items.Add("<", null, (s, e) => { if (page > 0) { page--; show(); } });
                bar.Items.Add(number);
                bar.Items.Add(">", null, (s, e) => { if (page < count - 1) { page++; show(); } });
                pages.Controls.Add(view);
                form.Controls.Add(pages);
                form.Controls.Add(bar);
                show();
                form.ShowDialog();
            }
        }

        void Print()
        {
            using (PrintDocument doc = new PrintDocument())
            using (PrintDialog dialog = new PrintDialog { Document = doc })
            {
                int next = 0;
                doc.DefaultPageSettings.Landscape = Landscape;
                doc.BeginPrint += (s, e) => next = 0;
                doc.PrintPage += (s, e) =>
                {
                    PrintPage(e.Graphics, e.MarginBounds, next);
                    next += PerPage(e.MarginBounds);
                    e.HasMorePages = next < lines.Count;
                };
                if (dialog.ShowDialog() == DialogResult.OK) doc.Print();
            }
        }

        Font Font { get { return (Component as Control)?.Font ?? Control.DefaultFont; } }
        PageHeaderFooter Areas { get { return (PageHeaderFooter)PageHeaderFooter; } }
        int LineHeight { get { return Font.Height + 6; } }

        int PerPage(Rectangle m)
        {
            return Math.Max(1, (m.Height - AreaHeight(Areas.Header) - AreaHeight(Areas.Footer)) / LineHeight);
        }

        /// <summary>Prints a page's lines from first on between the header and the footer.</summary>
        void PrintPage(Graphics g, Rectangle m, int first)
        {
            int top = m.Top + Area(g, Areas.Header, m, m.Top);
            Area(g, Areas.Footer, m, m.Bottom - AreaHeight(Areas.Footer));
            int total = lines.Count == 0 ? 1 : lines[0].Columns.Sum(c => c.Width);
            float scale = total > m.Width ? (float)m.Width / total : 1f;
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter, LineAlignment = StringAlignment.Center })
                for (int i = first; i < lines.Count && i < first + PerPage(m); i++, top += LineHeight)
                {
                    GridView.Line line = lines[i];
                    float x = m.Left + line.Level * 20;
                    for (int c = 0; c < line.Texts.Length; c++)
                    {
                        RectangleF cell = new RectangleF(x, top, line.Columns[c].Width * scale, LineHeight);
                        if (line.Header) g.FillRectangle(Brushes.Gainsboro, cell);
                        g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                        g.DrawString(line.Texts[c], Font, Brushes.Black, RectangleF.Inflate(cell, -2, 0), sf);
                        x += cell.Width;
                    }
                }
        }

        int AreaHeight(PageArea area)
        {
            return area.Content.Any(s => !string.IsNullOrEmpty(s)) ? (area.Font ?? Font).Height + 10 : 0;
        }

        /// <summary>Draws the area's texts left, centred and right in a band at y; returns its height.</summary>
        int Area(Graphics g, PageArea area, Rectangle m, int y)
        {
            StringAlignment[] align = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int i = 0; i < area.Content.Count && i < 3; i++)
                using (StringFormat sf = new StringFormat { Alignment = align[i], LineAlignment = StringAlignment.Center })
                    g.DrawString(area.Content[i], area.Font ?? Font, Brushes.Black, new RectangleF(m.Left, y, m.Width, AreaHeight(area)), sf);
            return AreaHeight(area);
        }
    }
}
