namespace OBMEVAN.Patrol.GP
{
    partial class PersonnelManagementForm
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
            this.lab_Pin = new System.Windows.Forms.Label();
            this.txt_Pin = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lab_X1 = new System.Windows.Forms.Label();
            this.lab_Name = new System.Windows.Forms.Label();
            this.txt_Name = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lab_Card = new System.Windows.Forms.Label();
            this.txt_Card = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lab_Dept = new System.Windows.Forms.Label();
            this.cmb_Dept = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lab_TempCount = new System.Windows.Forms.Label();
            this.lab_TempTotal = new System.Windows.Forms.Label();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // lab_Pin
            // 
            this.lab_Pin.AutoSize = true;
            this.lab_Pin.Location = new System.Drawing.Point(10, 20);
            this.lab_Pin.Name = "lab_Pin";
            this.lab_Pin.Size = new System.Drawing.Size(53, 12);
            this.lab_Pin.TabIndex = 0;
            this.lab_Pin.Text = "人员编号";
            // 
            // txt_Pin
            // 
            this.txt_Pin.Location = new System.Drawing.Point(122, 16);
            this.txt_Pin.MaxLength = 9;
            this.txt_Pin.Name = "txt_Pin";
            this.txt_Pin.Size = new System.Drawing.Size(189, 21);
            this.txt_Pin.TabIndex = 1;
            this.txt_Pin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Pin_KeyPress);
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
            // lab_Name
            // 
            this.lab_Name.AutoSize = true;
            this.lab_Name.Location = new System.Drawing.Point(10, 50);
            this.lab_Name.Name = "lab_Name";
            this.lab_Name.Size = new System.Drawing.Size(53, 12);
            this.lab_Name.TabIndex = 3;
            this.lab_Name.Text = "姓名";
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(122, 46);
            this.txt_Name.MaxLength = 40;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(189, 21);
            this.txt_Name.TabIndex = 4;
            // 
            // lab_Card
            // 
            this.lab_Card.AutoSize = true;
            this.lab_Card.Location = new System.Drawing.Point(10, 80);
            this.lab_Card.Name = "lab_Card";
            this.lab_Card.Size = new System.Drawing.Size(53, 12);
            this.lab_Card.TabIndex = 5;
            this.lab_Card.Text = "卡号";
            // 
            // txt_Card
            // 
            this.txt_Card.Location = new System.Drawing.Point(122, 76);
            this.txt_Card.MaxLength = 10;
            this.txt_Card.Name = "txt_Card";
            this.txt_Card.Size = new System.Drawing.Size(189, 21);
            this.txt_Card.TabIndex = 6;
            this.txt_Card.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Card_KeyPress);
            // 
            // lab_Dept
            // 
            this.lab_Dept.AutoSize = true;
            this.lab_Dept.Location = new System.Drawing.Point(10, 110);
            this.lab_Dept.Name = "lab_Dept";
            this.lab_Dept.Size = new System.Drawing.Size(53, 12);
            this.lab_Dept.TabIndex = 7;
            this.lab_Dept.Text = "部门";
            // 
            // cmb_Dept
            // 
            this.cmb_Dept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Dept.Location = new System.Drawing.Point(122, 106);
            this.cmb_Dept.Name = "cmb_Dept";
            this.cmb_Dept.Size = new System.Drawing.Size(189, 20);
            this.cmb_Dept.TabIndex = 8;
            // 
            // lab_TempCount
            // 
            this.lab_TempCount.AutoSize = true;
            this.lab_TempCount.Location = new System.Drawing.Point(10, 146);
            this.lab_TempCount.Name = "lab_TempCount";
            this.lab_TempCount.Size = new System.Drawing.Size(53, 12);
            this.lab_TempCount.TabIndex = 9;
            this.lab_TempCount.Text = "指纹数量";
            // 
            // lab_TempTotal
            // 
            this.lab_TempTotal.AutoSize = true;
            this.lab_TempTotal.Location = new System.Drawing.Point(70, 146);
            this.lab_TempTotal.Name = "lab_TempTotal";
            this.lab_TempTotal.Size = new System.Drawing.Size(35, 12);
            this.lab_TempTotal.TabIndex = 10;
            this.lab_TempTotal.Text = "0";
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Location = new System.Drawing.Point(155, 140);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(82, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 11;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_cancel.Location = new System.Drawing.Point(245, 140);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(82, 23);
            this.btn_cancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_cancel.TabIndex = 12;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // PersonnelManagementForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 174);
            this.Controls.Add(this.lab_Pin);
            this.Controls.Add(this.txt_Pin);
            this.Controls.Add(this.lab_X1);
            this.Controls.Add(this.lab_Name);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lab_Card);
            this.Controls.Add(this.txt_Card);
            this.Controls.Add(this.lab_Dept);
            this.Controls.Add(this.cmb_Dept);
            this.Controls.Add(this.lab_TempCount);
            this.Controls.Add(this.lab_TempTotal);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PersonnelManagementForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "巡更人员";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lab_Pin;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Pin;
        private System.Windows.Forms.Label lab_X1;
        private System.Windows.Forms.Label lab_Name;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lab_Card;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Card;
        private System.Windows.Forms.Label lab_Dept;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmb_Dept;
        private System.Windows.Forms.Label lab_TempCount;
        private System.Windows.Forms.Label lab_TempTotal;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
    }
}
