/*
 * Shows a check-box tree of data groups and, after the user confirms, passes a fixed set of table
 * names for each checked group to GP_Config.IniDataBase. The constructor builds the designer
 * layout, then BindData replaces its nodes with a localized tree: All at the root, and System and
 * Patrol under it, with seven groups under Patrol. The OK button is disabled without the SysSet
 * permission. When a box is checked, the AfterCheck handler runs CheckUp and CheckDown, so a
 * parent stays checked while any child is and children follow their parent. btn_OK_Click then
 * walks the tree by matching node text against the same SysDialogs texts BindData used, writes an
 * operation log and sets Program.IsRestart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OBMEVAN.Utils;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;

namespace OBMEVAN.Patrol
{
	public class InitDatabaseForm : Office2007Form
	{
        private IContainer components;
        private TreeView TView_Options;
        private ButtonX btn_cancel;
        private ButtonX btn_OK;

        public event EventHandler SelectDeviceEvent;

		#region Constructors

		public InitDatabaseForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();

            // Runs after InitializeComponent, so the four pre-checked designer nodes are discarded
            // and the tree starts with every node unchecked; btn_OK_Click then refuses to run
            // until something is checked.
            this.BindData();
			initLang.LocaleForm(this, this.Name);

			// Without the SysSet permission the form still opens and the tree can be ticked, but
			// OK stays disabled, so only Cancel does anything.
			if (!Permission.IsOwerControlPermission(Permission .SysSet))
			{
				this.btn_OK.Enabled = false;
			
			}
			
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("人事");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("区域");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("巡更");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("系统");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("全部", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitDatabaseForm));
            this.TView_Options = new System.Windows.Forms.TreeView();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // TView_Options
            // 
            this.TView_Options.CheckBoxes = true;
            this.TView_Options.ItemHeight = 18;
            this.TView_Options.Location = new System.Drawing.Point(1, 1);
            this.TView_Options.Name = "TView_Options";
            treeNode1.Checked = true;
            treeNode1.Name = "nodePerson";
            treeNode1.Text = "人事";
            treeNode2.Checked = true;
            treeNode2.Name = "nodeArea";
            treeNode2.Text = "区域";
            treeNode3.Checked = true;
            treeNode3.Name = "nodePatrol";
            treeNode3.Text = "巡更";
            treeNode4.Checked = true;
            treeNode4.Name = "nodeSys";
            treeNode4.Text = "系统";
            treeNode5.Name = "nodeAll";
            treeNode5.Text = "全部";
            this.TView_Options.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5});
            this.TView_Options.Size = new System.Drawing.Size(304, 229);
            this.TView_Options.TabIndex = 4;
            this.TView_Options.TabStop = false;
            this.TView_Options.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.TView_Options_AfterCheck);
            // 
            // btn_cancel
            // 
            this.btn_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(216, 239);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btn_cancel.TabIndex = 1;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(122, 239);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // InitDatabaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 274);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.TView_Options);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InitDatabaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统初始化";
            this.ResumeLayout(false);

		}
        #endregion Windows Form Designer generated code

        #region Methods (4)

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 私有方法
        private void BindData()
        {
            // Clearing first removes the designer-built nodes, so Nodes[0] is the All node created
            // below, which btn_OK_Click relies on.
            this.TView_Options.Nodes.Clear();           // 首先清空子节点
            TreeNode allNode = this.TView_Options.Nodes.Add(SysDialogs.GetText("SAll"));

            // Node texts come from SysDialogs.GetText, and btn_OK_Click finds nodes by comparing
            // with the same calls, so a key changed here must change there too.
            allNode.Nodes.Add(SysDialogs.GetText("SSystem"));

            // System gets no children; Patrol gets the seven groups added below.
            TreeNode patrolNode = allNode.Nodes.Add(SysDialogs.GetText("SPatrol"));

            patrolNode.Nodes.Add(SysDialogs.GetText("SSite"));
            patrolNode.Nodes.Add(SysDialogs.GetText("SPersonnel"));
            patrolNode.Nodes.Add(SysDialogs.GetText("SEvent"));
            patrolNode.Nodes.Add(SysDialogs.GetText("SRoute"));
            patrolNode.Nodes.Add(SysDialogs.GetText("STask"));
            patrolNode.Nodes.Add(SysDialogs.GetText("SRecord"));
            patrolNode.Nodes.Add(SysDialogs.GetText("SOther"));

            TView_Options.ExpandAll();
        }

        ///工具树递归选择节点
        private void CheckUp(TreeNode node)
        {
            //父节点
            if (node.Parent != null)
            {
                // Example: checking Route under an unchecked Patrol checks Patrol, and the
                // recursion then checks All.
                if (node.Checked && !node.Parent.Checked)
                {
                    node.Parent.Checked = node.Checked; 
                    CheckUp(node.Parent);
                }
                else if (!node.Checked && node.Parent.Checked)
                {
                    // parent.Nodes includes this node, which is unchecked here, so the scan below
                    // can only find checked siblings.
                    TreeNode parent = node.Parent;
                    bool bl_check = false;
                    //判断兄弟是否有选择，如果有选择再，parent.Checked = false;                       
                    for (int i = 0; i < parent.Nodes.Count; i++)
                    {
                        if (parent.Nodes[i].Checked)
                        {
                            bl_check = true;
                            break;
                        }
                    }
                    //没有选择
                    if (!bl_check)
                    {
                        // Example: unchecking the last checked patrol group unchecks Patrol, and
                        // if System is also unchecked the recursion unchecks All as well.
                        node.Parent.Checked = node.Checked;
                        CheckUp(node.Parent);
                    }
                }
            }
        }

        //子节点
        private void CheckDown(TreeNode node)
        {
            // Sets every descendant, depth first, to this node's state, so checking All checks all
            // nine nodes below it and unchecking All clears them.
            if (node.Nodes.Count > 0)
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    node.Nodes[i].Checked = node.Checked;
                    if (node.Nodes[i].Nodes.Count > 0)
                    {
                        CheckDown(node.Nodes[i]);
                    }
                }
            }
        }

        //工具树选择节点
        private bool m_ischecking = false;
        // 工具树选择节点触发事件
        private void TView_Options_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked inside CheckUp and CheckDown raises AfterCheck again; the flag and
            // the detached handler keep those changes from re-entering, so only the user's own
            // click drives the cascade.
            if (!m_ischecking)
            {
                m_ischecking = true;
                TView_Options.AfterCheck -= new TreeViewEventHandler(TView_Options_AfterCheck);
                if (e != null && e.Node != null)
                {
                    //父节点
                    CheckUp(e.Node);
                    //子节点
                    CheckDown(e.Node);
                }
                // Reattached once the cascade is done so the next user click is handled.
                TView_Options.AfterCheck += new TreeViewEventHandler(TView_Options_AfterCheck);
                m_ischecking = false;
            }
        }

        #endregion Methods (4)

        #region Event Handlers (2)
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Closes without passing any table to IniDataBase.
            this.Close();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            #region 系统表
            //系统表
            if (!this.TView_Options.Nodes[0].Checked)
            {
                // Because of CheckUp, All is checked whenever any node below it is, so an
                // unchecked All means nothing was selected.
                SysDialogs.Info("SNoSelected");
                return;
            }
            #endregion
            #region 选择删除数据表
            // Declining the confirmation returns without closing, so the user can change the
            // selection and try again.
            if (SysDialogs.Quese("SClearSystemTable"))
            {
                try
                {
                    // BindData creates one root, so the outer loop runs once and j visits System
                    // and Patrol.
                    for (int i = 0; i < this.TView_Options.Nodes.Count; i++) // 全部
                    {
                        for (int j = 0; j < this.TView_Options.Nodes[i].Nodes.Count; j++)   // 系统 || 巡更
                        {
                            // A new GP_Config on MainForm._ia is created for each of the two
                            // groups.
                            GP_Config op = new GP_Config(MainForm._ia);
                            // 系统表
                            if (this.TView_Options.Nodes[i].Nodes[j].Text == SysDialogs.GetText("SSystem")
                                && this.TView_Options.Nodes[i].Nodes[j].Checked)
                            {
                                // Reached only when the System node is both matched by text and
                                // checked.
                                op.IniDataBase("auth_group");
                                op.IniDataBase("auth_user");
                                op.IniDataBase("action_log");//操作日志
                            }
                            // 巡更表
                            else
                            {
                                // Reached for Patrol and also for an unchecked System node, whose
                                // empty child list makes this loop do nothing.
                                for (int k = 0; k < this.TView_Options.Nodes[i].Nodes[j].Nodes.Count; k++)  // 区域 || 人事 || 事件 || 路线 || 任务 || 记录 || 其他
                                {
                                    // Each patrol group maps to a fixed set of tables and
                                    // unchecked groups are skipped; for example, checking only
                                    // Route and Task sends GP_Route, GP_HisRoute, GP_Task and
                                    // GP_Plan.
                                    if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("SSite")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Tag");
                                        op.IniDataBase("GP_HisTag");
                                    }
                                    else if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("SPersonnel")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Personnel");
                                        op.IniDataBase("GP_HisPersonnel");
                                        op.IniDataBase("personnel_issuecard");
                                        op.IniDataBase("USERINFO");
                                        op.IniDataBase("TEMPLATE");
                                        op.IniDataBase("DEPARTMENTS");
                                    }
                                    else if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("SEvent")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Event");
                                        op.IniDataBase("GP_HisEvent");
                                    }
                                    else if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("SRoute")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Route");
                                        op.IniDataBase("GP_HisRoute");
                                    }
                                    else if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("STask")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Task");
                                        op.IniDataBase("GP_Plan");
                                    }
                                    else if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("SRecord")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Record");
                                    }
                                    else if (this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Text == SysDialogs.GetText("SOther")
                                        && this.TView_Options.Nodes[i].Nodes[j].Nodes[k].Checked)
                                    {
                                        op.IniDataBase("GP_Device");
                                        op.IniDataBase("GP_MapLine");
                                        op.IniDataBase("GP_MapTag");
                                        op.IniDataBase("acc_map");
                                    }
                                }
                            }
                        }
                    }
                    // Written after every selected table has been processed, and so after
                    // action_log when System was checked.
                    OperationLog.SaveOperationLog(SysDialogs.GetText("SSystemInit"), 5, "system");
                    SysDialogs.Info("SInitOK");
                    // Set only when no exception occurred; a failure shows its message and leaves
                    // the flag unchanged.
                    Program.IsRestart = true;
                }
                catch (Exception ex)
                { SysDialogs.Except(ex.Message); }
                // Follows the try/catch, so the form closes after success or failure alike, but
                // not when the confirmation was declined.
                this.Close();
            }
            #endregion
        }
        #endregion Event Handlers (2)
    }
}
