namespace OBMEVAN.Patrol
{
    partial class DataConfigSet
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
            this.grp_DataType = new System.Windows.Forms.GroupBox();
            this.rb_Access = new System.Windows.Forms.RadioButton();
            this.rb_SqlServer = new System.Windows.Forms.RadioButton();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.grp_DataType.SuspendLayout();
            this.SuspendLayout();
            // 
            // grp_DataType
            // 
            this.grp_DataType.Controls.Add(this.rb_Access);
            this.grp_DataType.Controls.Add(this.rb_SqlServer);
            this.grp_DataType.Location = new System.Drawing.Point(20, 12);
            this.grp_DataType.Name = "grp_DataType";
            this.grp_DataType.Size = new System.Drawing.Size(250, 80);
            this.grp_DataType.TabIndex = 0;
            this.grp_DataType.Text = "数据库类型";
            // 
            // rb_Access
            // 
            this.rb_Access.AutoSize = true;
            this.rb_Access.Location = new System.Drawing.Point(20, 24);
            this.rb_Access.Name = "rb_Access";
            this.rb_Access.Size = new System.Drawing.Size(120, 16);
            this.rb_Access.TabIndex = 1;
            this.rb_Access.Text = "Microsoft Access";
            // 
            // rb_SqlServer
            // 
            this.rb_SqlServer.AutoSize = true;
            this.rb_SqlServer.Location = new System.Drawing.Point(20, 50);
            this.rb_SqlServer.Name = "rb_SqlServer";
            this.rb_SqlServer.Size = new System.Drawing.Size(144, 16);
            this.rb_SqlServer.TabIndex = 2;
            this.rb_SqlServer.Text = "Microsoft SQL Server";
            // 
            // btn_OK
            // 
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(100, 104);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(188, 104);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_Cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "取消";
            // 
            // DataConfigSet
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(290, 140);
            this.Controls.Add(this.grp_DataType);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataConfigSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据库设置";
            this.grp_DataType.ResumeLayout(false);
            this.grp_DataType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grp_DataType;
        private System.Windows.Forms.RadioButton rb_Access;
        private System.Windows.Forms.RadioButton rb_SqlServer;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Cancel;
    }
}
