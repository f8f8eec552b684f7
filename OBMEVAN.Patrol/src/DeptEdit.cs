using System;
using System.Collections.Generic;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 部门编辑: adds a department under parentId (id 0), or renames department id and moves it under
    /// another parent. RefreshDataEvent gets the id the dialog was opened with and the saved model.
    /// </summary>
    public partial class DeptEdit : DevComponents.DotNetBar.Office2007Form
    {
        public event GPEventHandler RefreshDataEvent;
        private DepartmentsBll bll = new DepartmentsBll(MainForm._ia);
        private List<Departments> m_Depts;
        private Departments m_Model;
        private int m_id;

        public DeptEdit(int id, int parentId)
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                m_id = id;
                m_Depts = bll.GetModelList("");
                m_Model = id > 0 ? m_Depts.Find(d => d.DEPTID == id) : new Departments { SUPDEPTID = parentId };
                txt_Name.Text = m_Model.DEPTNAME;
                // The parent can be any department but this one and those below it. A new department
                // stays under the one it was added to, and a root stays a root.
                cmb_Parent.DisplayMember = "DEPTNAME";
                cmb_Parent.ValueMember = "DEPTID";
                cmb_Parent.DataSource = m_Depts.FindAll(d => !IsUnder(d, id));
                cmb_Parent.SelectedValue = m_Model.SUPDEPTID;
                cmb_Parent.Enabled = id > 0 && m_Model.SUPDEPTID != 0;
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Whether dept is department id or lies below it.
        /// </summary>
        private bool IsUnder(Departments dept, int id)
        {
            for (int depth = 0; dept != null && depth < m_Depts.Count; depth++)
            {
                if (dept.DEPTID == id)
                {
                    return true;
                }
                int parent = dept.SUPDEPTID;
                dept = m_Depts.Find(d => d.DEPTID == parent);
            }
            return false;
        }

        private bool SameName(Departments dept, string name)
        {
            return string.Equals(dept.DEPTNAME, name, StringComparison.OrdinalIgnoreCase);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string name = txt_Name.Text.Trim();
            // Names are unique, so a new department is found again by its name.
            if (!RoleEdit.CheckName(txt_Name, m_Depts.Find(d => d.DEPTID != m_id && SameName(d, name))?.DEPTID ?? 0, m_id))
            {
                return;
            }
            try
            {
                m_Model.DEPTNAME = name;
                if (cmb_Parent.Enabled)
                {
                    m_Model.SUPDEPTID = (int)cmb_Parent.SelectedValue;
                }
                if (m_id > 0 ? !bll.Update(m_Model) : bll.Add(m_Model) <= 0)
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SDept");
                    return;
                }
                if (m_id == 0)
                {
                    m_Model = bll.GetModelList("").Find(d => SameName(d, name));
                }
                // The tree shows code-name, and a department without a code shows its id there.
                if (string.IsNullOrEmpty(m_Model.code))
                {
                    m_Model.code = m_Model.DEPTID.ToString();
                }
                if (RefreshDataEvent != null)
                {
                    RefreshDataEvent(this, null, m_id, m_Model);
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
