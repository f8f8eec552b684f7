namespace OBMEVAN.Patrol
{
    partial class FrmRegister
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
            this.lbl_Days = new System.Windows.Forms.Label();
            this.lbl_DaysValue = new System.Windows.Forms.Label();
            this.lbl_SID = new System.Windows.Forms.Label();
            this.txt_SID = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_SN = new System.Windows.Forms.Label();
            this.txt_SN = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.btn_Register = new DevComponents.DotNetBar.ButtonX();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lbl_Days
            // 
            this.lbl_Days.AutoSize = true;
            this.lbl_Days.Location = new System.Drawing.Point(20, 24);
            this.lbl_Days.Name = "lbl_Days";
            this.lbl_Days.Size = new System.Drawing.Size(80, 12);
            this.lbl_Days.TabIndex = 0;
            this.lbl_Days.Text = "剩余试用天数";
            // 
            // lbl_DaysValue
            // 
            this.lbl_DaysValue.AutoSize = true;
            this.lbl_DaysValue.Location = new System.Drawing.Point(110, 24);
            this.lbl_DaysValue.Name = "lbl_DaysValue";
            this.lbl_DaysValue.Size = new System.Drawing.Size(40, 12);
            this.lbl_DaysValue.TabIndex = 1;
            this.lbl_DaysValue.Text = "";
            // 
            // lbl_SID
            // 
            this.lbl_SID.AutoSize = true;
            this.lbl_SID.Location = new System.Drawing.Point(20, 54);
            this.lbl_SID.Name = "lbl_SID";
            this.lbl_SID.Size = new System.Drawing.Size(60, 12);
            this.lbl_SID.TabIndex = 2;
            this.lbl_SID.Text = "机器码";
            // 
            // txt_SID
            // 
            this.txt_SID.ReadOnly = true;
            this.txt_SID.Location = new System.Drawing.Point(100, 50);
            this.txt_SID.Name = "txt_SID";
            this.txt_SID.Size = new System.Drawing.Size(260, 21);
            this.txt_SID.TabIndex = 3;
            // 
            // lbl_SN
            // 
            this.lbl_SN.AutoSize = true;
            this.lbl_SN.Location = new System.Drawing.Point(20, 84);
            this.lbl_SN.Name = "lbl_SN";
            this.lbl_SN.Size = new System.Drawing.Size(60, 12);
            this.lbl_SN.TabIndex = 4;
            this.lbl_SN.Text = "注册码";
            // 
            // txt_SN
            // 
            this.txt_SN.MaxLength = 29;
            this.txt_SN.Location = new System.Drawing.Point(100, 80);
            this.txt_SN.Name = "txt_SN";
            this.txt_SN.Size = new System.Drawing.Size(260, 21);
            this.txt_SN.TabIndex = 5;
            // 
            // btn_Register
            // 
            this.btn_Register.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Register.Location = new System.Drawing.Point(190, 116);
            this.btn_Register.Name = "btn_Register";
            this.btn_Register.Size = new System.Drawing.Size(82, 23);
            this.btn_Register.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Register.TabIndex = 6;
            this.btn_Register.Text = "注册";
            this.btn_Register.Click += new System.EventHandler(this.btn_Register_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(278, 116);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 7;
            this.btn_Cancel.Text = "关闭";
            // 
            // FrmRegister
            // 
            this.AcceptButton = this.btn_Register;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(380, 152);
            this.Controls.Add(this.lbl_Days);
            this.Controls.Add(this.lbl_DaysValue);
            this.Controls.Add(this.lbl_SID);
            this.Controls.Add(this.txt_SID);
            this.Controls.Add(this.lbl_SN);
            this.Controls.Add(this.txt_SN);
            this.Controls.Add(this.btn_Register);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRegister";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "软件注册";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_Days;
        private System.Windows.Forms.Label lbl_DaysValue;
        private System.Windows.Forms.Label lbl_SID;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_SID;
        private System.Windows.Forms.Label lbl_SN;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_SN;
        private DevComponents.DotNetBar.ButtonX btn_Register;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
