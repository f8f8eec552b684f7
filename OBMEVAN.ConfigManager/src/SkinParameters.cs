/*
 * Holds global skin settings as mutable static fields: an option number starting at 0, plus
 * colours for toolbars, title panels, tree, grid, form, text and edit boxes, each Color.Empty
 * until assigned.
 */
namespace OBMEVAN.ConfigManager
{
    using System.Drawing;

    public class SkinParameters
    {
        public static int SkinOption = 0;
        public static Color ToolBarBackColor1;
        public static Color ToolBarBackColor2;
        public static Color TitlePanelBackColor1;
        public static Color TitlePanelBackColor2;
        public static Color TreeMenuBackColor;
        public static Color MainPanelBackColor;
        public static Color GridBackColor;
        public static Color GridRowBackColor;
        public static Color GridLineColor;
        public static Color FormBackColor;
        public static Color TextColor;
        public static Color Tree_Grid_ForeColor;
        public static Color EditBoxBackColor;
    }
}
