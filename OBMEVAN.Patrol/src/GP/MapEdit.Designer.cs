namespace OBMEVAN.Patrol.GP
{
    partial class MapEdit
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
            this.lab_Name = new System.Windows.Forms.Label();
            this.txt_Name = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lab_X1 = new System.Windows.Forms.Label();
            this.lab_Path = new System.Windows.Forms.Label();
            this.txt_Path = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.btn_Browse = new DevComponents.DotNetBar.ButtonX();
            this.lab_X2 = new System.Windows.Forms.Label();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lab_Name
            // 
            this.lab_Name.AutoSize = true;
            this.lab_Name.Location = new System.Drawing.Point(10, 20);
            this.lab_Name.Name = "lab_Name";
            this.lab_Name.Size = new System.Drawing.Size(53, 12);
            this.lab_Name.TabIndex = 0;
            this.lab_Name.Text = "地图名称";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(122, 16);
            this.txt_Name.MaxLength = 50;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(189, 21);
            this.txt_Name.TabIndex = 1;
            // 
            // lab_X1
            // 
            this.lab_X1.AutoSize = true;
            this.lab_X1.ForeColor = System.Drawing.Color.Red;
            this.lab_X1.Location = new System.Drawing.Point(314, 20);
            this.lab_X1.Name = "lab_X1";
            this.lab_X1.Size = new System.Drawing.Size(11, 12);
            this.lab_X1.TabIndex = 2;
            this.lab_X1.Text = "*";
            // 
            // lab_Path
            // 
            this.lab_Path.AutoSize = true;
            this.lab_Path.Location = new System.Drawing.Point(10, 50);
            this.lab_Path.Name = "lab_Path";
            this.lab_Path.Size = new System.Drawing.Size(53, 12);
            this.lab_Path.TabIndex = 3;
            this.lab_Path.Text = "地图路径";
            // 
            // txt_Path
            // 
            this.txt_Path.Location = new System.Drawing.Point(122, 46);
            this.txt_Path.Name = "txt_Path";
            this.txt_Path.ReadOnly = true;
            this.txt_Path.Size = new System.Drawing.Size(160, 21);
            this.txt_Path.TabIndex = 4;
            // 
            // btn_Browse
            // 
            this.btn_Browse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Browse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Browse.Location = new System.Drawing.Point(286, 45);
            this.btn_Browse.Name = "btn_Browse";
            this.btn_Browse.Size = new System.Drawing.Size(25, 23);
            this.btn_Browse.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Browse.TabIndex = 5;
            this.btn_Browse.Text = "...";
            this.btn_Browse.Click += new System.EventHandler(this.btn_Browse_Click);
            // 
            // lab_X2
            // 
            this.lab_X2.AutoSize = true;
            this.lab_X2.ForeColor = System.Drawing.Color.Red;
            this.lab_X2.Location = new System.Drawing.Point(314, 50);
            this.lab_X2.Name = "lab_X2";
            this.lab_X2.Size = new System.Drawing.Size(11, 12);
            this.lab_X2.TabIndex = 6;
            this.lab_X2.Text = "*";
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(155, 80);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 7;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(245, 80);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_cancel.TabIndex = 8;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // MapEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 114);
            this.Controls.Add(this.lab_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lab_X1);
            this.Controls.Add(this.lab_Path);
            this.Controls.Add(this.txt_Path);
            this.Controls.Add(this.btn_Browse);
            this.Controls.Add(this.lab_X2);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lab_Name;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lab_X1;
        private System.Windows.Forms.Label lab_Path;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Path;
        private DevComponents.DotNetBar.ButtonX btn_Browse;
        private System.Windows.Forms.Label lab_X2;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
    }
}
