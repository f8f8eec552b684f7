using System;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 导航: eight shortcuts; each raises ClickEvent with its id (1 person, 2 map, 3 event, 4 site,
    /// 5 route, 6 task, 7 online, 8 statistics), which MainForm runs as the matching menu item.
    /// </summary>
    public partial class NavigationUserControl : UserControl
    {
        public delegate void ClickHandle(int id);
        public event ClickHandle ClickEvent;

        public NavigationUserControl()
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
        }

        private void btn_Navigation_Click(object sender, EventArgs e)
        {
            if (ClickEvent != null)
            {
                ClickEvent(int.Parse((sender as Control).Tag.ToString()));
            }
        }
    }
}
