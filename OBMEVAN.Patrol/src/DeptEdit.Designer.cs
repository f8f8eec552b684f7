namespace OBMEVAN.Patrol
{
    partial class DeptEdit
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
            this.lab_Parent = new System.Windows.Forms.Label();
            this.cmb_Parent = new DevComponents.DotNetBar.Controls.ComboBoxEx();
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
            this.lab_Name.Text = "部门名称";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(122, 16);
            this.txt_Name.MaxLength = 30;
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
            // lab_Parent
            // 
            this.lab_Parent.AutoSize = true;
            this.lab_Parent.Location = new System.Drawing.Point(10, 50);
            this.lab_Parent.Name = "lab_Parent";
            this.lab_Parent.Size = new System.Drawing.Size(53, 12);
            this.lab_Parent.TabIndex = 3;
            this.lab_Parent.Text = "上级部门";
            // 
            // cmb_Parent
            // 
            this.cmb_Parent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Parent.Location = new System.Drawing.Point(122, 46);
            this.cmb_Parent.Name = "cmb_Parent";
            this.cmb_Parent.Size = new System.Drawing.Size(189, 20);
            this.cmb_Parent.TabIndex = 4;
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(155, 80);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 5;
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
            this.btn_cancel.TabIndex = 6;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // DeptEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 114);
            this.Controls.Add(this.lab_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lab_X1);
            this.Controls.Add(this.lab_Parent);
            this.Controls.Add(this.cmb_Parent);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeptEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lab_Name;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lab_X1;
        private System.Windows.Forms.Label lab_Parent;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmb_Parent;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
    }
}
