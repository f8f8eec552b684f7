namespace OBMEVAN.Patrol.system
{
    partial class UserEdit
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
            this.lbl_Pwd = new System.Windows.Forms.Label();
            this.txt_Pwd = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_PwdConfirm = new System.Windows.Forms.Label();
            this.txt_PwdConfirm = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_Role = new System.Windows.Forms.Label();
            this.cbo_Role = new System.Windows.Forms.ComboBox();
            this.lbl_Remark = new System.Windows.Forms.Label();
            this.txt_Remark = new OBMEVAN.Patrol.Pub.TextBoxTT();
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
            this.lbl_Name.Text = "用户名";
            // 
            // txt_Name
            // 
            this.txt_Name.MaxLength = 30;
            this.txt_Name.Location = new System.Drawing.Point(100, 20);
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(170, 21);
            this.txt_Name.TabIndex = 1;
            // 
            // lbl_Pwd
            // 
            this.lbl_Pwd.AutoSize = true;
            this.lbl_Pwd.Location = new System.Drawing.Point(20, 54);
            this.lbl_Pwd.Name = "lbl_Pwd";
            this.lbl_Pwd.Size = new System.Drawing.Size(60, 12);
            this.lbl_Pwd.TabIndex = 2;
            this.lbl_Pwd.Text = "密码";
            // 
            // txt_Pwd
            // 
            this.txt_Pwd.MaxLength = 18;
            this.txt_Pwd.PasswordChar = '*';
            this.txt_Pwd.Location = new System.Drawing.Point(100, 50);
            this.txt_Pwd.Name = "txt_Pwd";
            this.txt_Pwd.Size = new System.Drawing.Size(170, 21);
            this.txt_Pwd.TabIndex = 3;
            // 
            // lbl_PwdConfirm
            // 
            this.lbl_PwdConfirm.AutoSize = true;
            this.lbl_PwdConfirm.Location = new System.Drawing.Point(20, 84);
            this.lbl_PwdConfirm.Name = "lbl_PwdConfirm";
            this.lbl_PwdConfirm.Size = new System.Drawing.Size(60, 12);
            this.lbl_PwdConfirm.TabIndex = 4;
            this.lbl_PwdConfirm.Text = "确认密码";
            // 
            // txt_PwdConfirm
            // 
            this.txt_PwdConfirm.MaxLength = 18;
            this.txt_PwdConfirm.PasswordChar = '*';
            this.txt_PwdConfirm.Location = new System.Drawing.Point(100, 80);
            this.txt_PwdConfirm.Name = "txt_PwdConfirm";
            this.txt_PwdConfirm.Size = new System.Drawing.Size(170, 21);
            this.txt_PwdConfirm.TabIndex = 5;
            // 
            // lbl_Role
            // 
            this.lbl_Role.AutoSize = true;
            this.lbl_Role.Location = new System.Drawing.Point(20, 114);
            this.lbl_Role.Name = "lbl_Role";
            this.lbl_Role.Size = new System.Drawing.Size(60, 12);
            this.lbl_Role.TabIndex = 6;
            this.lbl_Role.Text = "角色";
            // 
            // cbo_Role
            // 
            this.cbo_Role.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo_Role.FormattingEnabled = true;
            this.cbo_Role.Location = new System.Drawing.Point(100, 110);
            this.cbo_Role.Name = "cbo_Role";
            this.cbo_Role.Size = new System.Drawing.Size(170, 20);
            this.cbo_Role.TabIndex = 7;
            // 
            // lbl_Remark
            // 
            this.lbl_Remark.AutoSize = true;
            this.lbl_Remark.Location = new System.Drawing.Point(20, 144);
            this.lbl_Remark.Name = "lbl_Remark";
            this.lbl_Remark.Size = new System.Drawing.Size(60, 12);
            this.lbl_Remark.TabIndex = 8;
            this.lbl_Remark.Text = "描述";
            // 
            // txt_Remark
            // 
            this.txt_Remark.MaxLength = 50;
            this.txt_Remark.Location = new System.Drawing.Point(100, 140);
            this.txt_Remark.Name = "txt_Remark";
            this.txt_Remark.Size = new System.Drawing.Size(170, 21);
            this.txt_Remark.TabIndex = 9;
            // 
            // btn_OK
            // 
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(100, 180);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 10;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(188, 180);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 11;
            this.btn_Cancel.Text = "取消";
            // 
            // UserEdit
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(294, 216);
            this.Controls.Add(this.lbl_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lbl_Pwd);
            this.Controls.Add(this.txt_Pwd);
            this.Controls.Add(this.lbl_PwdConfirm);
            this.Controls.Add(this.txt_PwdConfirm);
            this.Controls.Add(this.lbl_Role);
            this.Controls.Add(this.cbo_Role);
            this.Controls.Add(this.lbl_Remark);
            this.Controls.Add(this.txt_Remark);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_Name;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lbl_Pwd;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Pwd;
        private System.Windows.Forms.Label lbl_PwdConfirm;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_PwdConfirm;
        private System.Windows.Forms.Label lbl_Role;
        private System.Windows.Forms.ComboBox cbo_Role;
        private System.Windows.Forms.Label lbl_Remark;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Remark;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
