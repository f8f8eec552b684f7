namespace OBMEVAN.Patrol
{
    partial class DeptTreeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeptTreeForm));
            this.ok_Btn = new DevComponents.DotNetBar.ButtonX();
            this.tview_department = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_deit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_edit = new DevComponents.DotNetBar.ButtonX();
            this.btn_add = new DevComponents.DotNetBar.ButtonX();
            this.btn_delete = new DevComponents.DotNetBar.ButtonX();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ok_Btn
            // 
            this.ok_Btn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.ok_Btn.Location = new System.Drawing.Point(0, 0);
            this.ok_Btn.Name = "ok_Btn";
            this.ok_Btn.Size = new System.Drawing.Size(0, 0);
            this.ok_Btn.TabIndex = 6;
            // 
            // tview_department
            // 
            this.tview_department.ContextMenuStrip = this.contextMenuStrip1;
            this.tview_department.FullRowSelect = true;
            this.tview_department.HideSelection = false;
            this.tview_department.Location = new System.Drawing.Point(0, 1);
            this.tview_department.Name = "tview_department";
            this.tview_department.Size = new System.Drawing.Size(415, 253);
            this.tview_department.TabIndex = 5;
            this.tview_department.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tview_department_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_add,
            this.Menu_deit,
            this.Menu_delete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 92);
            // 
            // Menu_add
            // 
            this.Menu_add.Image = global::OBMEVAN.Patrol.Properties.Resources.add;
            this.Menu_add.Name = "Menu_add";
            this.Menu_add.Size = new System.Drawing.Size(152, 22);
            this.Menu_add.Text = "新增";
            this.Menu_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // Menu_deit
            // 
            this.Menu_deit.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.Menu_deit.Name = "Menu_deit";
            this.Menu_deit.Size = new System.Drawing.Size(152, 22);
            this.Menu_deit.Text = "编辑";
            this.Menu_deit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // Menu_delete
            // 
            this.Menu_delete.Image = global::OBMEVAN.Patrol.Properties.Resources.delete;
            this.Menu_delete.Name = "Menu_delete";
            this.Menu_delete.Size = new System.Drawing.Size(152, 22);
            this.Menu_delete.Text = "删除";
            this.Menu_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(321, 266);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_cancel.TabIndex = 3;
            this.btn_cancel.Text = "返回";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_edit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_edit.Location = new System.Drawing.Point(133, 266);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(82, 23);
            this.btn_edit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_edit.TabIndex = 1;
            this.btn_edit.Text = "编辑";
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_add
            // 
            this.btn_add.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_add.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_add.Location = new System.Drawing.Point(39, 266);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(82, 23);
            this.btn_add.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_add.TabIndex = 0;
            this.btn_add.Text = "新增";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_delete.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_delete.Location = new System.Drawing.Point(227, 266);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(82, 23);
            this.btn_delete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_delete.TabIndex = 2;
            this.btn_delete.Text = "删除";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // DeptTreeForm
            // 
            this.AcceptButton = this.btn_cancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 301);
            this.Controls.Add(this.tview_department);
            this.Controls.Add(this.ok_Btn);
            this.Controls.Add(this.btn_edit);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.btn_delete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeptTreeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "树型显示";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX ok_Btn;
        public System.Windows.Forms.TreeView tview_department;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
        private DevComponents.DotNetBar.ButtonX btn_edit;
        private DevComponents.DotNetBar.ButtonX btn_add;
        private DevComponents.DotNetBar.ButtonX btn_delete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Menu_add;
        private System.Windows.Forms.ToolStripMenuItem Menu_deit;
        private System.Windows.Forms.ToolStripMenuItem Menu_delete;
    }
}
