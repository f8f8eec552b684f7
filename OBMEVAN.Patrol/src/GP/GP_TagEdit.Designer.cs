namespace OBMEVAN.Patrol.GP
{
	partial class GP_TagEdit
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_TagEdit));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_cancel = new DevComponents.DotNetBar.ButtonX();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_SaveAndContinue = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.lab_X1 = new System.Windows.Forms.Label();
            this.img_Carding = new System.Windows.Forms.PictureBox();
            this.lab_sn = new System.Windows.Forms.Label();
            this.txt_SN = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.txt_Name = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lb_name = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.img_Carding)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            this.toolTip1.Tag = "";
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
            this.btn_cancel.Click += new System.EventHandler(this.btn_Close_Click);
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
            // btn_SaveAndContinue
            // 
            this.btn_SaveAndContinue.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_SaveAndContinue.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_SaveAndContinue.Location = new System.Drawing.Point(5, 80);
            this.btn_SaveAndContinue.Name = "btn_SaveAndContinue";
            this.btn_SaveAndContinue.Size = new System.Drawing.Size(142, 23);
            this.btn_SaveAndContinue.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_SaveAndContinue.TabIndex = 4;
            this.btn_SaveAndContinue.Text = "保存并继续";
            this.btn_SaveAndContinue.Click += new System.EventHandler(this.btn_SaveAndContinue_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(314, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 156;
            this.label1.Text = "*";
            // 
            // lab_X1
            // 
            this.lab_X1.AutoSize = true;
            this.lab_X1.ForeColor = System.Drawing.Color.Red;
            this.lab_X1.Location = new System.Drawing.Point(314, 20);
            this.lab_X1.Name = "lab_X1";
            this.lab_X1.Size = new System.Drawing.Size(11, 12);
            this.lab_X1.TabIndex = 153;
            this.lab_X1.Text = "*";
            // 
            // img_Carding
            // 
            this.img_Carding.BackColor = System.Drawing.Color.Transparent;
            this.img_Carding.Cursor = System.Windows.Forms.Cursors.Hand;
            this.img_Carding.Image = global::OBMEVAN.Patrol.Resource.punchCard;
            this.img_Carding.Location = new System.Drawing.Point(291, 46);
            this.img_Carding.Name = "img_Carding";
            this.img_Carding.Size = new System.Drawing.Size(20, 20);
            this.img_Carding.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.img_Carding.TabIndex = 152;
            this.img_Carding.TabStop = false;
            this.img_Carding.Click += new System.EventHandler(this.img_Carding_Click);
            this.img_Carding.MouseEnter += new System.EventHandler(this.img_Carding_MouseEnter);
            // 
            // lab_sn
            // 
            this.lab_sn.AutoSize = true;
            this.lab_sn.Location = new System.Drawing.Point(10, 50);
            this.lab_sn.Name = "lab_sn";
            this.lab_sn.Size = new System.Drawing.Size(29, 12);
            this.lab_sn.TabIndex = 150;
            this.lab_sn.Text = "卡号";
            this.lab_sn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_SN
            // 
            this.txt_SN.Location = new System.Drawing.Point(122, 46);
            this.txt_SN.MaxLength = 10;
            this.txt_SN.Name = "txt_SN";
            this.txt_SN.Size = new System.Drawing.Size(169, 21);
            this.txt_SN.TabIndex = 147;
            this.txt_SN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_SN_KeyPress);
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(122, 16);
            this.txt_Name.MaxLength = 16;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(189, 21);
            this.txt_Name.TabIndex = 146;
            this.txt_Name.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.text_Name_KeyPress);
            // 
            // lb_name
            // 
            this.lb_name.AutoSize = true;
            this.lb_name.Location = new System.Drawing.Point(10, 20);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(29, 12);
            this.lb_name.TabIndex = 151;
            this.lb_name.Text = "名称";
            this.lb_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // GP_TagEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 114);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lab_X1);
            this.Controls.Add(this.img_Carding);
            this.Controls.Add(this.lab_sn);
            this.Controls.Add(this.txt_SN);
            this.Controls.Add(this.txt_Name);
            this.Controls.Add(this.lb_name);
            this.Controls.Add(this.btn_SaveAndContinue);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GP_TagEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增";
            ((System.ComponentModel.ISupportInitialize)(this.img_Carding)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
        private System.Windows.Forms.ToolTip toolTip1;
        private DevComponents.DotNetBar.ButtonX btn_cancel;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_SaveAndContinue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lab_X1;
        private System.Windows.Forms.PictureBox img_Carding;
        private System.Windows.Forms.Label lab_sn;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_SN;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lb_name;
    }
}
