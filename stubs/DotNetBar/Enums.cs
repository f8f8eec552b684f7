// Stands in for the DevComponents DotNetBar enums the project sets; style-only values, kept as given.
namespace DevComponents.DotNetBar
{
    public enum eBackgroundImagePosition { Tile }

    [System.Flags]
    public enum eBorderSide { Left = 1, Right = 2, Bottom = 4 }

    // 0 draws no border; the designers also write SingleLine as the number 1.
    public enum eBorderType { SingleLine = 1, Etched }

    public enum eButtonColor { BlueOrb, BlueWithBackground, OrangeWithBackground }

    // The designers also write the panel parts as the numbers 51 to 54, in this order.
    public enum eColorSchemePart
    {
        BarBackground, ExplorerBarBackground, ExplorerBarBackground2, ItemPressedBackground, ItemPressedBackground2,
        ItemText, PanelBackground = 51, PanelBackground2, PanelBorder, PanelText
    }

    public enum eDotNetBarStyle { Office2007, StyleManagerControlled }

    public enum eExplorerBarStockStyle { SystemColors }

    public enum eSplitterStyle { Office2007 }

    public enum eTabLayoutType { FixedWithNavigationBox }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme { Black }
}
