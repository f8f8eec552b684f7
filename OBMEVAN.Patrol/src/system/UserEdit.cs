/*
 * Edits one operator in a dialog. The constructor fills cbo_Role from every AuthGroup and, when
 * the id is above 0, loads that user's stored fields. btn_OK_Click validates the input, writes
 * through AuthUserBll, logs the operation, raises RefreshDataEvent and closes the form. A selected
 * combo index turns back into a role id only because cbo_Role's items and m_roles share one order.
 */
using System;
using System.Collections.Generic;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.system
{
    /// <summary>
    /// Adds (id 0) or edits an operator: name, password typed twice, role and remark.
    /// </summary>
    public partial class UserEdit : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Raised after a save with the id the form was opened with (0 for an add) and the saved
        /// AuthUser.
        /// </summary>
        public event GPEventHandler RefreshDataEvent;

        private AuthUserBll bll = new AuthUserBll(MainForm._ia);
        /// <summary>
        /// Kept in the same order as cbo_Role's items, so combo index i is role m_roles[i].
        /// </summary>
        private List<AuthGroup> m_roles = new List<AuthGroup>();
        /// <summary>
        /// Above 0 means edit that id; 0 or less means add.
        /// </summary>
        private int m_id;

        public UserEdit(int id, string cap)
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                this.Text = cap;
                m_id = id;

                // The order of this list becomes the combo order that btn_OK_Click relies on.
                m_roles = new AuthGroupBll(MainForm._ia).GetModelList("");
                foreach (AuthGroup role in m_roles)
                {
                    cbo_Role.Items.Add(role.name);
                }

                if (id > 0)
                {
                    AuthUser model = bll.GetModel(id);
                    txt_Name.Text = model.username;
                    txt_Pwd.Text = model.password;
                    txt_PwdConfirm.Text = model.password;
                    txt_Remark.Text = model.Remark;
                    // FindIndex gives -1 when the user's role no longer exists, which leaves no
                    // role selected, so saving asks for one.
                    cbo_Role.SelectedIndex = m_roles.FindIndex(r => r.id == model.RoleID);
                }
            }
            catch
            {
                // Any exception while loading only warns, and the fields filled before it stay on
                // the form.
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                string name = txt_Name.Text.Trim();
                // Passes the id that already holds this name together with m_id, so a clash can be
                // judged against the record being edited.
                if (!RoleEdit.CheckName(txt_Name, bll.GetID("username", name), m_id))
                    return;
                if (!ModifyPasswordForm.CheckPassword(txt_Pwd, txt_PwdConfirm))
                    return;
                if (cbo_Role.SelectedIndex < 0)
                {
                    SysDialogs.WarningEx("SPleaseSelect", "SRole");
                    cbo_Role.Focus();
                    return;
                }

                // An edit starts from the stored record, so columns this form does not show, such
                // as last_login, keep their values.
                AuthUser model = m_id > 0 ? bll.GetModel(m_id) : new AuthUser();
                model.username = name;
                model.password = txt_Pwd.Text;
                model.RoleID = m_roles[cbo_Role.SelectedIndex].id;
                model.Remark = txt_Remark.Text.Trim();
                if (m_id <= 0)
                {
                    // UserUC shows last_login for every operator, so a new one starts with its
                    // creation time.
                    model.last_login = DateTime.Now;
                }
                // Update reports success as a bool, and Add counts as successful when it returns
                // more than 0. Either failure stops before logging and before the event.
                if (m_id > 0 ? !bll.Update(model) : bll.Add(model) <= 0)
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SUser");
                    return;
                }
                // The id is read back by name, so an add also gets its new id for the log and the
                // event.
                model.id = bll.GetID("username", name);

                OperationLog.SaveOperationLog("ID:" + model.id, m_id > 0 ? Operater.modify : Operater.add, "auth_user");
                if (RefreshDataEvent != null)
                {
                    // Receivers get m_id (0 for an add) beside the saved model, which tells an
                    // insert from an edit.
                    RefreshDataEvent(this, null, m_id, model);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
    }
}
