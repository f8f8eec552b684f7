/*
 * Shows the departments as a tree and lets the user add, edit and delete them with the buttons or
 * the right-click menu, which the designer part wires to the same handlers. Add and edit open a
 * modal DeptEdit dialog; its save event updates the tree in place through RefreshData and is then
 * passed on to this form's own subscribers. Delete first walks the selected subtree with
 * IsHaveUser and Exist, which fill m_deleteDeptIds with every department id visited. If no
 * department in that subtree has users, it deletes each collected id and removes the node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;

using ZK.Utils;
namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 部门管理树型菜单
    /// </summary>
    public partial class DeptTreeForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Raised after a dialog save with the dialog's id and object, and after a delete with id
        /// -1 and a Departments that carries only DEPTID.
        /// </summary>
        public event GPEventHandler RefreshDataEvent;
        /// <summary>
        /// 保存被删除的部门id
        /// </summary>
        System.Collections.Generic.List<int> m_deleteDeptIds = new List<int>();
        /// <summary>
        /// Field initialiser, so it runs before the constructor body and is ready when BindData
        /// runs.
        /// </summary>
        OBMEVAN.Data.GPBLL.DepartmentsBll bll = new OBMEVAN.Data.GPBLL.DepartmentsBll(OBMEVAN.Patrol.MainForm._ia);
        public DeptTreeForm()
        {
            // Controls must exist before LocaleForm localises them and before BindData fills the
            // tree.
            InitializeComponent();
            OBMEVAN.ConfigManager.initLang.LocaleForm(this, this.Name);
            BindData();
        }

        /// <summary>
        /// 加载树目录
        /// </summary>
        private void BindData()
        {

            try
            {
                // Cleared first, so a repeated call does not add a second copy of every
                // department.
                this.tview_department.Nodes.Clear();
                List<Departments> list = null;

                list = bll.GetModelList("");

                if (list != null)
                {
                    ZK.Utils.NodeManager nm = new ZK.Utils.NodeManager();
                    for (int i = 0; i < list.Count; i++)
                    {
                        ZK.Utils.NodeBase nb = new ZK.Utils.NodeBase();
                        nb.ID = list[i].DEPTID.ToString();
                        // A missing code is replaced by the id for display only; no save call
                        // follows. For example, DEPTID 5, name "Sales" and no code gives the node
                        // text "5-Sales".
                        if (string.IsNullOrEmpty(list[i].code))
                        {
                            list[i].code = nb.ID;
                        }
                        nb.Name = list[i].code + "-" + list[i].DEPTNAME;
                        nb.Tag = list[i].DEPTID.ToString();
                        // Parent links are given as ids in text form; NodeManager builds the
                        // hierarchy from them.
                        nb.ParentNodeID = list[i].SUPDEPTID.ToString();
                        nm.Datasouce.Add(nb);
                    }
                    // When Bind returns false, the tree stays empty because it was cleared above.
                    if (nm.Bind())
                    {
                        nm.ConvertToTree(this.tview_department);
                        this.tview_department.ExpandAll();
                    }
                }
                if (tview_department.Nodes != null && tview_department.Nodes.Count > 0)
                {
                    // The first root is selected, so a new department gets a parent by default.
                    this.tview_department.SelectedNode = tview_department.Nodes[0];
                    tview_department.Nodes[0].Checked = true;
                }
            }
            catch (Exception ex)
            {

                // Errors are shown rather than rethrown, so the tree may be left partly filled.
                SysDialogs.Except(ex.Message);
            }
        }
        /// <summary>
        /// 刷新方法
        /// </summary>
        /// <param name="id">修改记录的id</param>
        /// <param name="obj">修改过的对象</param>
        private void RefreshData(int id, object obj)
        {
            try
            {
                Departments model = obj as Departments;
                TreeNode node = new TreeNode();
                // An id above zero is handled as an edit of the selected node; zero or below as a
                // new child.
                if (id > 0)
                {
                    // Relies on the selection being unchanged while the modal dialog was open.
                    node = this.tview_department.SelectedNode;
                    //父节点如没变:

                    if (tview_department.SelectedNode.Parent == null || (int.Parse(tview_department.SelectedNode.Parent.Tag.ToString()) == model.SUPDEPTID))
                    {
                        node.Text = model.code + "-" + model.DEPTNAME;
                        node.Tag = model.DEPTID;
                    }
                    else
                    {
                        // Find matches node keys at all levels, and nodes[0] takes the first
                        // match. With no match, the indexing throws and the catch below reports
                        // it.
                        TreeNode[] nodes = this.tview_department.Nodes.Find(model.SUPDEPTID.ToString(), true);
                        //如父节点已变
                        TreeNode cloneNode = (TreeNode)node.Clone();
                        cloneNode.Text = model.code + "-" + model.DEPTNAME;
                        nodes[0].Nodes.Add(cloneNode);
                        node.Remove();
                        this.tview_department.SelectedNode = cloneNode;
                    }

                }
                else
                {
                    // The department id is the node key, so a later Find on a parent id can locate
                    // this node. With no department left (after a system initialisation) it is the root.
                    node = (this.tview_department.SelectedNode == null ? this.tview_department.Nodes : this.tview_department.SelectedNode.Nodes).Add(model.DEPTID.ToString(), (model.code + "-" + model.DEPTNAME));
                    // Tag holds the int id, which btn_add_Click and btn_edit_Click later parse.
                    node.Tag = model.DEPTID;
                }
            }
            catch (Exception ex)
            {

                SysDialogs.Except(ex.Message);
            }

        }

        /// <summary>
        /// 打开编辑窗口的保存方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="id"></param>
        /// <param name="obj"></param>
        private void addDept_RefreshDataEvent(object sender, EventArgs e, int id, object obj)
        {
            // The tree is updated before subscribers hear of the change.
            RefreshData(id, obj);
            if (this.RefreshDataEvent != null)
            {
                this.RefreshDataEvent(this, null, id, obj);
            }
        }

        /// <summary>
        /// 打开窗体
        /// </summary>
        /// <param name="id">部门id</param>
        /// <param name="pid">父级部门id</param>
        private void OpenWindows(int id, int pid, string Cap)
        {
            try
            {
                // Add passes id 0 with the parent id; edit passes the id with parent 0.
                DeptEdit edit = new DeptEdit(id, pid);
                edit.RefreshDataEvent += new GPEventHandler(addDept_RefreshDataEvent);
                edit.Text = Cap;
                // ShowDialog blocks until the dialog closes. The handler is then removed, so each
                // dialog's subscription lasts only as long as that dialog.
                edit.ShowDialog();
                edit.RefreshDataEvent -= new GPEventHandler(addDept_RefreshDataEvent);
            }
            catch (Exception ex)
            {

                SysDialogs.Except(ex.Message);
            }

        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // With no selection or no Tag, the new department gets parent id 0.
            if (this.tview_department.SelectedNode != null && this.tview_department.SelectedNode.Tag != null)
            {
                int pId = int.Parse(this.tview_department.SelectedNode.Tag.ToString());
                OpenWindows(0, pId, this.btn_add.Text);
            }
            else
            {
                OpenWindows(0, 0, this.btn_add.Text);
            }
            SetFocus();
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            // A selected node whose Tag is null is silently ignored.
            if (this.tview_department.SelectedNode == null)
            {

                SysDialogs.Warning("SSelectEditObject");
            }
            else if (tview_department.SelectedNode.Tag != null)
            {
                int Id = int.Parse(tview_department.SelectedNode.Tag.ToString());
                OpenWindows(Id, 0, this.btn_edit.Text);
            }
            SetFocus();
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            try
            {
                int deleteId = 0;
                // Emptied before each attempt, because IsHaveUser refills it.
                m_deleteDeptIds.Clear();
                if (tview_department.Nodes.Count > 0)
                {
                    if (this.tview_department.SelectedNode == null)
                    {

                        SysDialogs.Warning("SISDeleteSelData");
                    }
                    else if (this.tview_department.SelectedNode == this.tview_department.Nodes[0])
                    {

                        // Only the first root node is protected from deletion.
                        SysDialogs.Warning("SCannotDelRootDept");
                    }

                    else if (this.IsHaveUser(this.tview_department.SelectedNode))
                    {

                        // This check also fills m_deleteDeptIds as a side effect; the list is
                        // cleared when a user is found.
                        SysDialogs.Warning("SpresencePersonnel");
                    }
                    else if (SysDialogs.Quese("SISDeleteSelData"))
                    {
                        // Deletes the selected department and every descendant, in the order the
                        // walk visited them: each node before its children.
                        foreach (int deptId in m_deleteDeptIds)
                        {
                            bll.Delete(deptId);
                        }
                        // Read before Remove, because the selection changes once the node is gone.
                        deleteId = int.Parse(tview_department.SelectedNode.Tag.ToString());
                        // The node is taken from its own parent (Mono's Nodes.Remove ignores a node of another level).
                        tview_department.SelectedNode.Remove();
                    }
                }
                // Only a confirmed delete sets deleteId, so cancelled or refused deletes raise no
                // event.
                if (RefreshDataEvent != null && deleteId > 0)
                {
                    Departments d = new Departments();
                    d.DEPTID = deleteId;
                    RefreshDataEvent(this, null, -1, d);
                    if (tview_department.Nodes.Count>0)
                    {
                        tview_department.SelectedNode = tview_department.Nodes[0];
                        tview_department.Nodes[0].Checked = true;
                    }
                }
                SetFocus();
            }
            catch (Exception ex)
            {

                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// A depth-first walk that stops at the first department with users. Nodes whose Tag is
        /// null are not checked, but their children still are.
        /// </summary>
        private bool IsHaveUser(TreeNode node)
        {
            if (Exist(node.Tag))
            {
                return true;
            }
            else
            {
                if (node.Nodes.Count > 0)
                {
                    for (int i = 0; i < node.Nodes.Count; i++)
                    {
                        if (IsHaveUser(node.Nodes[i]))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return false;
            }
        }
        /// <summary>
        /// 判断部门下是否存在人员
        /// </summary>
        /// <param name="id"></param>
        private bool Exist(object id)
        {
            if (id != null)
            {
                // The id is recorded before the user check. For a tree A with children B and C,
                // none with users, the list ends as [A, B, C].
                m_deleteDeptIds.Add(int.Parse(id.ToString()));
                // This local bll hides the field of the same name.
                OBMEVAN.Data.GPBLL.UserInfoBll bll = new UserInfoBll(OBMEVAN.Patrol.MainForm._ia);
                if (bll.ExistsDept(int.Parse(id.ToString())))
                {
                    m_deleteDeptIds.Clear();
                    return true;
                }
            }
            return false;
        }
        private void SetFocus()
        {
            // With nothing selected, the first root is selected so later add and delete actions
            // have a target.
            if (this.tview_department.SelectedNode == null)
            {
                if (tview_department.Nodes != null && tview_department.Nodes.Count > 0)
                {
                    this.tview_department.SelectedNode = tview_department.Nodes[0];
                    tview_department.Nodes[0].Checked = true;
                    tview_department.Focus();
                    return;
                }
            }
            else
            {
                this.tview_department.Focus();
            }

        }
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tview_department_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click selects the node under the pointer, so the context menu acts on
                // that node rather than the previous selection.
                TreeNode theNode = tview_department.GetNodeAt(e.X, e.Y);
                if (theNode != null)
                {
                    tview_department.SelectedNode = theNode;
                }
            }
        }

    }

}
