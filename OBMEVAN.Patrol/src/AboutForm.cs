using System.Windows.Forms;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Shows the system name and version.
    /// </summary>
    public partial class AboutForm : DevComponents.DotNetBar.Office2007Form
    {
        public AboutForm()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            lbl_SystemName.Text = Program.m_SystemName;
            lbl_Version.Text = "V" + Application.ProductVersion;
        }
    }
}
