using System;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Shown by Program's licence check: the trial days left, the machine id, and a serial to enter.
    /// </summary>
    public partial class FrmRegister : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// True once the serial Program derived for this machine (snid) was entered and kept as SN.
        /// </summary>
        public bool IsRegister { get; private set; }

        private string m_snid;

        public FrmRegister(int days, string sid, string snid)
        {
            InitializeComponent();
            initLang.LocaleForm(this, this.Name);
            lbl_DaysValue.Text = days.ToString();
            txt_SID.Text = sid;
            m_snid = snid;
        }

        private void btn_Register_Click(object sender, EventArgs e)
        {
            // Program.Check compares the SN setting with snid, so only that serial registers.
            string sn = txt_SN.Text.Trim().ToUpperInvariant();
            if (sn == "" || sn != m_snid)
            {
                SysDialogs.Warning("SNoValidSN");
                return;
            }
            AppSite.Instance.SetNodeValue("SN", sn);
            IsRegister = true;
            this.Close();
        }
    }
}
