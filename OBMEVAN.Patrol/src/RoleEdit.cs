using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// Adds (id 0) or edits a role: name, remark and, for each entry of Permission.PermissionList,
    /// whether it may be viewed and operated.
    /// </summary>
    public partial class RoleEdit : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Raised after a save with the id the form was opened with (0 for an add) and the saved
        /// AuthGroup.
        /// </summary>
        public event GPEventHandler RefreshDataEvent;

        private AuthGroupBll gbll = new AuthGroupBll(MainForm._ia);
        private int m_id;

        public RoleEdit(int id, string cap)
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                this.Text = cap;
                m_id = id;

                string permission = "";
                if (id > 0)
                {
                    AuthGroup model = gbll.GetModel(id);
                    txt_Name.Text = model.name;
                    txt_Remark.Text = model.Remark;
                    permission = model.Permission ?? "";
                }

                // Each entry has a view and an operate box: level 1 views, 3 (as the administrator
                // role has it) views and operates.
                List<string> names = Permission.PermissionList;
                for (int i = 0; i < names.Count; i++)
                {
                    int level = permission.Length > DigitIndex(i) ? permission[DigitIndex(i)] - '0' : 0;
                    TreeNode node = tv_Permission.Nodes.Add(names[i]);
                    node.Nodes.Add(SysDialogs.GetText("SLookData")).Checked = level > 0;
                    node.Nodes.Add(SysDialogs.GetText("SOperating")).Checked = level > 1;
                    node.Checked = level > 1;
                }
                tv_Permission.ExpandAll();
            }
            catch
            {
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        // The digit of list entry i in the permission code, as Permission.GetPermission reads it.
        private static int DigitIndex(int i)
        {
            return i == 0 ? 1 : (i < 3 ? i + 5 : i + 9);
        }

        /// <summary>
        /// A name is given and no other record (otherId, the id found for it) has it.
        /// </summary>
        internal static bool CheckName(TextBox txt, int otherId, int id)
        {
            string key = txt.Text.Trim() == "" ? "SCannotIsNull" : (otherId > 0 && otherId != id ? "SDataHaved" : null);
            if (key == null)
                return true;
            SysDialogs.WarningEx(key, "SName");
            txt.Focus();
            return false;
        }

        private void tv_Permission_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A click on an entry sets both of its boxes; changes made here raise no further work.
            if (e.Action == TreeViewAction.Unknown)
                return;
            foreach (TreeNode child in e.Node.Nodes)
            {
                child.Checked = e.Node.Checked;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                string name = txt_Name.Text.Trim();
                if (!CheckName(txt_Name, gbll.GetID("name", name), m_id))
                    return;

                AuthGroup model = m_id > 0 ? gbll.GetModel(m_id) : new AuthGroup();
                // Digits that no entry reads are kept; a new role starts from the administrator
                // code's length with no rights.
                char[] code = (model.Permission ?? "").PadRight(57, '0').ToCharArray();
                for (int i = 0; i < tv_Permission.Nodes.Count; i++)
                {
                    TreeNodeCollection boxes = tv_Permission.Nodes[i].Nodes;
                    code[DigitIndex(i)] = boxes[1].Checked ? '3' : (boxes[0].Checked ? '1' : '0');
                }
                model.name = name;
                model.Remark = txt_Remark.Text.Trim();
                model.Permission = new string(code);

                if (m_id > 0 ? !gbll.Update(model) : gbll.Add(model) <= 0)
                {
                    SysDialogs.WarningEx("SSaveDataFailed", "SRole");
                    return;
                }
                model.id = gbll.GetID("name", name);

                OperationLog.SaveOperationLog("ID:" + model.id, m_id > 0 ? Operater.modify : Operater.add, "auth_group");
                if (RefreshDataEvent != null)
                {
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
