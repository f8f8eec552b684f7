using System.Windows.Forms;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 部门: shows the department tree (DeptTreeForm, with its add, edit and delete) inside the main
    /// window.
    /// </summary>
    public partial class DeptUC : UserControl
    {
        public DeptUC()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            DeptTreeForm tree = new DeptTreeForm();
            tree.TopLevel = false;
            tree.FormBorderStyle = FormBorderStyle.None;
            // Inside the main window there is no dialog to return from.
            tree.Controls["btn_cancel"].Visible = false;
            tree.Parent = this;
            tree.Dock = DockStyle.Fill;
            tree.Show();
            tree.BringToFront();
        }
    }
}
