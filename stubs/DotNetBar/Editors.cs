// Stands in for the DevComponents.Editors namespace, which MainForm.cs imports but takes nothing from.
namespace DevComponents.Editors
{
    internal static class NamespaceHolder { }
}
