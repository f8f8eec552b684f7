namespace OBMEVAN.Patrol
{
    partial class RoleEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Name = new System.Windows.Forms.Label();
            this.txt_Name = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_Remark = new System.Windows.Forms.Label();
            this.txt_Remark = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_Permission = new System.Windows.Forms.Label();
            this.tv_Permission = new System.Windows.Forms.TreeView();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lbl_Name
            // 
            this.lbl_Name.AutoSize = true;
            this.lbl_Name.Location = new System.Drawing.Point(20, 24);
            this.lbl_Name.Name = "lbl_Name";
            this.lbl_Name.Size = new System.Drawing.Size(60, 12);
            this.lbl_Name.TabIndex = 0;
            this.lbl_Name.Text = "角色名称";
            // 
            // txt_Name
            // 
            this.txt_Name.MaxLength = 50;
            this.txt_Name.Location = new System.Drawing.Point(100, 20);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(170, 21);
            this.txt_Name.TabIndex = 1;
            // 
            // lbl_Remark
            // 
            this.lbl_Remark.AutoSize = true;
            this.lbl_Remark.Location = new System.Drawing.Point(20, 54);
            this.lbl_Remark.Name = "lbl_Remark";
            this.lbl_Remark.Size = new System.Drawing.Size(60, 12);
            this.lbl_Remark.TabIndex = 2;
            this.lbl_Remark.Text = "描述";
            // 
            // txt_Remark
            // 
            this.txt_Remark.MaxLength = 50;
            this.txt_Remark.Location = new System.Drawing.Point(100, 50);
            this.txt_Remark.Name = "txt_Remark";
            this.txt_Remark.Size = new System.Drawing.Size(170, 21);
            this.txt_Remark.TabIndex = 3;
            // 
            // lbl_Permission
            // 
            this.lbl_Permission.AutoSize = true;
            this.lbl_Permission.Location = new System.Drawing.Point(20, 84);
            this.lbl_Permission.Name = "lbl_Permission";
            this.lbl_Permission.Size = new System.Drawing.Size(60, 12);
            this.lbl_Permission.TabIndex = 4;
            this.lbl_Permission.Text = "权限";
            // 
            // tv_Permission
            // 
            this.tv_Permission.CheckBoxes = true;
            this.tv_Permission.Location = new System.Drawing.Point(100, 84);
            this.tv_Permission.Name = "tv_Permission";
            this.tv_Permission.Size = new System.Drawing.Size(170, 220);
            this.tv_Permission.TabIndex = 5;
            this.tv_Permission.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_Permission_AfterCheck);
            // 
            // btn_OK
            // 
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(100, 316);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 6;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(188, 316);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 7;
            this.btn_Cancel.Text = "取消";
            // 
            // RoleEdit
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(294, 352);
            this.Controls.Add(this.lbl_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lbl_Remark);
            this.Controls.Add(this.txt_Remark);
            this.Controls.Add(this.lbl_Permission);
            this.Controls.Add(this.tv_Permission);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_Name;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lbl_Remark;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Remark;
        private System.Windows.Forms.Label lbl_Permission;
        private System.Windows.Forms.TreeView tv_Permission;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
