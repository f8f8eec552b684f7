namespace OBMEVAN.Patrol
{
    partial class ModifyPasswordForm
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
            this.lbl_OldPwd = new System.Windows.Forms.Label();
            this.txt_OldPwd = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_NewPwd = new System.Windows.Forms.Label();
            this.txt_NewPwd = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_ConfirmPwd = new System.Windows.Forms.Label();
            this.txt_ConfirmPwd = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lbl_OldPwd
            // 
            this.lbl_OldPwd.AutoSize = true;
            this.lbl_OldPwd.Location = new System.Drawing.Point(20, 24);
            this.lbl_OldPwd.Name = "lbl_OldPwd";
            this.lbl_OldPwd.Size = new System.Drawing.Size(60, 12);
            this.lbl_OldPwd.TabIndex = 0;
            this.lbl_OldPwd.Text = "旧密码";
            // 
            // txt_OldPwd
            // 
            this.txt_OldPwd.MaxLength = 18;
            this.txt_OldPwd.PasswordChar = '*';
            this.txt_OldPwd.Location = new System.Drawing.Point(100, 20);
            this.txt_OldPwd.Name = "txt_OldPwd";
            this.txt_OldPwd.Size = new System.Drawing.Size(170, 21);
            this.txt_OldPwd.TabIndex = 1;
            // 
            // lbl_NewPwd
            // 
            this.lbl_NewPwd.AutoSize = true;
            this.lbl_NewPwd.Location = new System.Drawing.Point(20, 54);
            this.lbl_NewPwd.Name = "lbl_NewPwd";
            this.lbl_NewPwd.Size = new System.Drawing.Size(60, 12);
            this.lbl_NewPwd.TabIndex = 2;
            this.lbl_NewPwd.Text = "新密码";
            // 
            // txt_NewPwd
            // 
            this.txt_NewPwd.MaxLength = 18;
            this.txt_NewPwd.PasswordChar = '*';
            this.txt_NewPwd.Location = new System.Drawing.Point(100, 50);
            this.txt_NewPwd.Name = "txt_NewPwd";
            this.txt_NewPwd.Size = new System.Drawing.Size(170, 21);
            this.txt_NewPwd.TabIndex = 3;
            // 
            // lbl_ConfirmPwd
            // 
            this.lbl_ConfirmPwd.AutoSize = true;
            this.lbl_ConfirmPwd.Location = new System.Drawing.Point(20, 84);
            this.lbl_ConfirmPwd.Name = "lbl_ConfirmPwd";
            this.lbl_ConfirmPwd.Size = new System.Drawing.Size(60, 12);
            this.lbl_ConfirmPwd.TabIndex = 4;
            this.lbl_ConfirmPwd.Text = "确认密码";
            // 
            // txt_ConfirmPwd
            // 
            this.txt_ConfirmPwd.MaxLength = 18;
            this.txt_ConfirmPwd.PasswordChar = '*';
            this.txt_ConfirmPwd.Location = new System.Drawing.Point(100, 80);
            this.txt_ConfirmPwd.Name = "txt_ConfirmPwd";
            this.txt_ConfirmPwd.Size = new System.Drawing.Size(170, 21);
            this.txt_ConfirmPwd.TabIndex = 5;
            // 
            // btn_OK
            // 
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(100, 116);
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
            this.btn_Cancel.Location = new System.Drawing.Point(188, 116);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 7;
            this.btn_Cancel.Text = "取消";
            // 
            // ModifyPasswordForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(294, 152);
            this.Controls.Add(this.lbl_OldPwd);
            this.Controls.Add(this.txt_OldPwd);
            this.Controls.Add(this.lbl_NewPwd);
            this.Controls.Add(this.txt_NewPwd);
            this.Controls.Add(this.lbl_ConfirmPwd);
            this.Controls.Add(this.txt_ConfirmPwd);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyPasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_OldPwd;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_OldPwd;
        private System.Windows.Forms.Label lbl_NewPwd;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_NewPwd;
        private System.Windows.Forms.Label lbl_ConfirmPwd;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_ConfirmPwd;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
