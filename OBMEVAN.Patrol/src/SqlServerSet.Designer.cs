namespace OBMEVAN.Patrol
{
    partial class SqlServerSet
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
            this.lbl_Server = new System.Windows.Forms.Label();
            this.txt_Server = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_DataBase = new System.Windows.Forms.Label();
            this.txt_DataBase = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_User = new System.Windows.Forms.Label();
            this.txt_User = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lbl_Pwd = new System.Windows.Forms.Label();
            this.txt_Pwd = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.btn_Test = new DevComponents.DotNetBar.ButtonX();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lbl_Server
            // 
            this.lbl_Server.AutoSize = true;
            this.lbl_Server.Location = new System.Drawing.Point(20, 24);
            this.lbl_Server.Name = "lbl_Server";
            this.lbl_Server.Size = new System.Drawing.Size(60, 12);
            this.lbl_Server.TabIndex = 0;
            this.lbl_Server.Text = "服务器";
            // 
            // txt_Server
            // 
            this.txt_Server.Location = new System.Drawing.Point(100, 20);
            this.txt_Server.Name = "txt_Server";
            this.txt_Server.Size = new System.Drawing.Size(200, 21);
            this.txt_Server.TabIndex = 1;
            // 
            // lbl_DataBase
            // 
            this.lbl_DataBase.AutoSize = true;
            this.lbl_DataBase.Location = new System.Drawing.Point(20, 54);
            this.lbl_DataBase.Name = "lbl_DataBase";
            this.lbl_DataBase.Size = new System.Drawing.Size(60, 12);
            this.lbl_DataBase.TabIndex = 2;
            this.lbl_DataBase.Text = "数据库";
            // 
            // txt_DataBase
            // 
            this.txt_DataBase.Location = new System.Drawing.Point(100, 50);
            this.txt_DataBase.Name = "txt_DataBase";
            this.txt_DataBase.Size = new System.Drawing.Size(200, 21);
            this.txt_DataBase.TabIndex = 3;
            // 
            // lbl_User
            // 
            this.lbl_User.AutoSize = true;
            this.lbl_User.Location = new System.Drawing.Point(20, 84);
            this.lbl_User.Name = "lbl_User";
            this.lbl_User.Size = new System.Drawing.Size(60, 12);
            this.lbl_User.TabIndex = 4;
            this.lbl_User.Text = "用户名";
            // 
            // txt_User
            // 
            this.txt_User.Location = new System.Drawing.Point(100, 80);
            this.txt_User.Name = "txt_User";
            this.txt_User.Size = new System.Drawing.Size(200, 21);
            this.txt_User.TabIndex = 5;
            // 
            // lbl_Pwd
            // 
            this.lbl_Pwd.AutoSize = true;
            this.lbl_Pwd.Location = new System.Drawing.Point(20, 114);
            this.lbl_Pwd.Name = "lbl_Pwd";
            this.lbl_Pwd.Size = new System.Drawing.Size(60, 12);
            this.lbl_Pwd.TabIndex = 6;
            this.lbl_Pwd.Text = "密码";
            // 
            // txt_Pwd
            // 
            this.txt_Pwd.PasswordChar = '*';
            this.txt_Pwd.Location = new System.Drawing.Point(100, 110);
            this.txt_Pwd.Name = "txt_Pwd";
            this.txt_Pwd.Size = new System.Drawing.Size(200, 21);
            this.txt_Pwd.TabIndex = 7;
            // 
            // btn_Test
            // 
            this.btn_Test.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Test.Location = new System.Drawing.Point(40, 146);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(82, 23);
            this.btn_Test.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Test.TabIndex = 8;
            this.btn_Test.Text = "测试连接";
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(128, 146);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 9;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(216, 146);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 10;
            this.btn_Cancel.Text = "取消";
            // 
            // SqlServerSet
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(320, 180);
            this.Controls.Add(this.lbl_Server);
            this.Controls.Add(this.txt_Server);
            this.Controls.Add(this.lbl_DataBase);
            this.Controls.Add(this.txt_DataBase);
            this.Controls.Add(this.lbl_User);
            this.Controls.Add(this.txt_User);
            this.Controls.Add(this.lbl_Pwd);
            this.Controls.Add(this.txt_Pwd);
            this.Controls.Add(this.btn_Test);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SqlServerSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Microsoft SQL Server";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_Server;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Server;
        private System.Windows.Forms.Label lbl_DataBase;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_DataBase;
        private System.Windows.Forms.Label lbl_User;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_User;
        private System.Windows.Forms.Label lbl_Pwd;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Pwd;
        private DevComponents.DotNetBar.ButtonX btn_Test;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
