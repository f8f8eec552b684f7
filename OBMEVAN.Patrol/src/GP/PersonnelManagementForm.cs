/*
 * Adds or edits one patrol person in the USERINFO table, then tells listeners to reload. The
 * constructor loads the person when userId is above 0, or a new UserInfo when it is 0 or less, and
 * fills the department list. btn_OK_Click reads the fields, checks them through CheckData, then
 * saves with Update or Add. On success it sets m_Pin, raises refreshDataEvent and closes.
 */
using System;
using System.Windows.Forms;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 巡更人员编辑: adds (userId 0) or edits a person of USERINFO. refreshDataEvent's sender is this
    /// form, whose m_Pin then holds the person's badge number.
    /// </summary>
    public partial class PersonnelManagementForm : DevComponents.DotNetBar.Office2007Form
    {
        public event EventHandler refreshDataEvent;
        /// <summary>
        /// Set only after a successful save and before refreshDataEvent is raised, so handlers can
        /// read the saved badge number from the sender.
        /// </summary>
        public int m_Pin;
        private UserInfoBll bll = new UserInfoBll(MainForm._ia);
        private UserInfo m_Model;
        private int m_id;

        public PersonnelManagementForm(int userId, int templateCount)
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                m_id = userId;
                // m_Model is the record being built or changed; btn_OK_Click copies the fields
                // into it, so its other values are kept on update.
                m_Model = userId > 0 ? bll.GetModel(userId) : new UserInfo();
                lab_TempTotal.Text = templateCount.ToString();
                cmb_Dept.DisplayMember = "DEPTNAME";
                cmb_Dept.ValueMember = "DEPTID";
                cmb_Dept.DataSource = new DepartmentsBll(MainForm._ia).GetModelList("");
                // The badge number links the person to GP_Personnel, so it stays as it was saved.
                txt_Pin.Enabled = userId <= 0;
                if (userId > 0)
                {
                    txt_Pin.Text = m_Model.Badgenumber;
                    txt_Name.Text = m_Model.Name;
                    txt_Card.Text = m_Model.CardNo;
                    cmb_Dept.SelectedValue = m_Model.DefaultDeptID;
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void txt_Pin_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The upper bound of 999999999 has nine digits, matching txt_Pin.MaxLength of 9, and
            // it still fits in an int for the parse in btn_OK_Click.
            CheckInfo.NumberKeyPress(sender, e, 1, 999999999);
        }

        private void txt_Card_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 4294967295 is the largest 32-bit unsigned value; its ten digits match
            // txt_Card.MaxLength of 10.
            CheckInfo.NumberKeyPress(sender, e, 0, 4294967295L);
        }

        private bool CheckData(int pin, string card)
        {
            // A pin of 0 comes from an empty or unparsable field. For example, "" gives the
            // SCannotIsNull message and "abc" gives SDataWrong.
            if (pin <= 0)
            {
                SysDialogs.WarningEx(txt_Pin.Text.Trim() == "" ? "SCannotIsNull" : "SDataWrong", "SPin");
                txt_Pin.Focus();
                return false;
            }
            // Pin uniqueness is checked only when adding, because an edit cannot change the badge
            // number.
            if (m_id <= 0 && bll.GetUserID(pin.ToString()) > 0)
            {
                SysDialogs.WarningEx("SDataHaved", "SPin");
                txt_Pin.Focus();
                return false;
            }
            // A card belongs to one person, site or event card only.
            if (card != "" && card != m_Model.CardNo && (bll.ExistsCardNo(card)
                || new OBMEVAN.Data.GPBLL.GP_Tag(MainForm._ia).GetID("TagSN", card) > 0
                || new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia).GetID("EventCard", card) > 0))
            {
                SysDialogs.WarningEx("SDataHaved", "SCardNo");
                txt_Card.Focus();
                return false;
            }
            return true;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            int pin;
            // If TryParse fails, pin is left at 0, and CheckData rejects 0.
            int.TryParse(txt_Pin.Text.Trim(), out pin);
            string card = txt_Card.Text.Trim();
            try
            {
                if (!CheckData(pin, card))
                {
                    return;
                }
                if (m_id <= 0)
                {
                    // The badge number is written only for a new person; an edit keeps the stored
                    // value.
                    m_Model.Badgenumber = pin.ToString();
                }
                m_Model.Name = txt_Name.Text.Trim();
                m_Model.CardNo = card;
                if (cmb_Dept.SelectedValue != null)
                {
                    m_Model.DefaultDeptID = (int)cmb_Dept.SelectedValue;
                }
                // Update reports success as true, while Add reports it as a result above 0.
                if (m_id > 0 ? !bll.Update(m_Model) : bll.Add(m_Model) <= 0)
                {
                    SysDialogs.Warning("SSaveDataFailure");
                    return;
                }
                m_Pin = pin;
                // An added person is logged by the list once it has made them a patrol person.
                if (m_id > 0)
                {
                    OperationLog.SaveOperationLog("ID:" + pin, EnumLog.Edit, "GP_Personnel");
                }
                // Raised before Close, so handlers still see this form and its m_Pin.
                if (refreshDataEvent != null)
                {
                    refreshDataEvent(this, EventArgs.Empty);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
