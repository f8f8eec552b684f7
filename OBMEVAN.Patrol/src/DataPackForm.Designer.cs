namespace OBMEVAN.Patrol
{
    partial class DataPackForm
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
            this.lbl_Path = new System.Windows.Forms.Label();
            this.txt_Path = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.btn_Browse = new DevComponents.DotNetBar.ButtonX();
            this.chk_IsBackDB = new System.Windows.Forms.CheckBox();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lbl_Path
            // 
            this.lbl_Path.AutoSize = true;
            this.lbl_Path.Location = new System.Drawing.Point(20, 24);
            this.lbl_Path.Name = "lbl_Path";
            this.lbl_Path.Size = new System.Drawing.Size(60, 12);
            this.lbl_Path.TabIndex = 0;
            this.lbl_Path.Text = "备份路径";
            // 
            // txt_Path
            // 
            this.txt_Path.Location = new System.Drawing.Point(100, 20);
            this.txt_Path.Name = "txt_Path";
            this.txt_Path.Size = new System.Drawing.Size(250, 21);
            this.txt_Path.TabIndex = 1;
            // 
            // btn_Browse
            // 
            this.btn_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Browse.Location = new System.Drawing.Point(356, 19);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(30, 23);
            this.btn_Browse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Browse.TabIndex = 2;
            this.btn_Browse.Text = "...";
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // chk_IsBackDB
            // 
            this.chk_IsBackDB.AutoSize = true;
            this.chk_IsBackDB.Location = new System.Drawing.Point(100, 52);
            this.chk_IsBackDB.Name = "chk_IsBackDB";
            this.chk_IsBackDB.Size = new System.Drawing.Size(168, 16);
            this.chk_IsBackDB.TabIndex = 3;
            this.chk_IsBackDB.Text = "退出系统时自动备份数据库";
            // 
            // btn_OK
            // 
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(188, 84);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 4;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(276, 84);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            // 
            // DataPackForm
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.Controls.Add(this.lbl_Path);
            this.Controls.Add(this.txt_Path);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.chk_IsBackDB);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataPackForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "设置数据库备份路径";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_Path;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Path;
        private DevComponents.DotNetBar.ButtonX btn_Browse;
        private System.Windows.Forms.CheckBox chk_IsBackDB;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
