using System.Windows.Forms;

namespace OBMEVAN.Patrol.Pub
{
    /// <summary>
    /// 编辑窗口使用的文本框
    /// </summary>
    public class TextBoxTT : TextBox
    {
    }
}
