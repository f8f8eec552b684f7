using System;
using System.Drawing.Printing;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 打印预览: shows a grid's rows in a print preview, laid out on PageSettings' orientation.
    /// </summary>
    public class DynamicPrintHelper
    {
        public PageSettings PageSettings { get; set; } = new PageSettings();

        /// <summary>
        /// Pages are laid out for a printer, so printing needs one installed.
        /// </summary>
        public bool IsPrintingAvailable
        {
            get { return PrintHelper.IsPrintingAvailable && PageSettings.PrinterSettings.IsValid; }
        }

        /// <summary>
        /// showPrintTime puts the time of printing in each page's footer.
        /// </summary>
        public void ShowPreview(GridControl grid, bool showPrintTime)
        {
            PrintableComponentLink link = new PrintableComponentLink(new PrintingSystem());
            link.Component = grid;
            link.Landscape = PageSettings.Landscape;
            if (showPrintTime)
            {
                (link.PageHeaderFooter as PageHeaderFooter).Footer.Content.AddRange(new string[] { "", string.Format("{0:g}", DateTime.Now), "" });
            }
            link.CreateDocument();
            link.ShowPreview();
        }
    }
}
