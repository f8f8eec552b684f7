using System.Drawing.Printing;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 打印预览: shows a grid's rows in a print preview.
    /// </summary>
    public class DynamicPrintHelper
    {
        /// <summary>
        /// The page setup the caller prepares. Reading it needs an installed printer, so the preview
        /// takes its orientation from ShowPreview.
        /// </summary>
        public PageSettings PageSettings { get; set; } = new PageSettings();

        public bool IsPrintingAvailable
        {
            get { return PrintHelper.IsPrintingAvailable; }
        }

        public void ShowPreview(GridControl grid, bool landscape)
        {
            PrintableComponentLink link = new PrintableComponentLink(new PrintingSystem());
            link.Component = grid;
            link.Landscape = landscape;
            link.CreateDocument();
            link.ShowPreview();
        }
    }
}
