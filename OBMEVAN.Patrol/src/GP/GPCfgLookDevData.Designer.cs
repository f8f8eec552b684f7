namespace OBMEVAN.Patrol.GP
{
    partial class GPCfgLookDevData
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chk_Event;
        private DevComponents.DotNetBar.ButtonX btn_Test;
        private System.Windows.Forms.ProgressBar progressBarUp;
        private System.Windows.Forms.TextBox txt_UpLoadInfo;
        private DevComponents.DotNetBar.ButtonX btn_exit;
        private System.Windows.Forms.CheckBox chk_Route;
        private DevComponents.DotNetBar.PanelEx pnl_bottom;
        private DevComponents.DotNetBar.LabelX lb_progress;
        private System.Windows.Forms.CheckBox chk_Template;
        private System.Windows.Forms.CheckBox chk_User;
        private System.Windows.Forms.LinkLabel llab_SelReverse_up;
        private System.Windows.Forms.LinkLabel llab_SelAll_up;
        private DevComponents.DotNetBar.LabelX lbl_Param;
        private System.Windows.Forms.CheckBox chk_Firmware;
        private System.Windows.Forms.CheckBox chk_Params;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPCfgLookDevData));
            this.chk_Route = new System.Windows.Forms.CheckBox();
            this.chk_Event = new System.Windows.Forms.CheckBox();
            this.btn_Test = new DevComponents.DotNetBar.ButtonX();
            this.progressBarUp = new System.Windows.Forms.ProgressBar();
            this.txt_UpLoadInfo = new System.Windows.Forms.TextBox();
            this.btn_exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_bottom = new DevComponents.DotNetBar.PanelEx();
            this.chk_Firmware = new System.Windows.Forms.CheckBox();
            this.chk_Params = new System.Windows.Forms.CheckBox();
            this.lbl_Param = new DevComponents.DotNetBar.LabelX();
            this.llab_SelReverse_up = new System.Windows.Forms.LinkLabel();
            this.llab_SelAll_up = new System.Windows.Forms.LinkLabel();
            this.chk_Template = new System.Windows.Forms.CheckBox();
            this.chk_User = new System.Windows.Forms.CheckBox();
            this.lb_progress = new DevComponents.DotNetBar.LabelX();
            this.pnl_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // chk_Route
            // 
            this.chk_Route.AutoSize = true;
            this.chk_Route.Location = new System.Drawing.Point(404, 30);
            this.chk_Route.Name = "chk_Route";
            this.chk_Route.Size = new System.Drawing.Size(48, 16);
            this.chk_Route.TabIndex = 3;
            this.chk_Route.Text = "路线";
            this.chk_Route.UseVisualStyleBackColor = true;
            // 
            // chk_Event
            // 
            this.chk_Event.AutoSize = true;
            this.chk_Event.Location = new System.Drawing.Point(404, 54);
            this.chk_Event.Name = "chk_Event";
            this.chk_Event.Size = new System.Drawing.Size(48, 16);
            this.chk_Event.TabIndex = 4;
            this.chk_Event.Text = "事件";
            this.chk_Event.UseVisualStyleBackColor = true;
            // 
            // btn_Test
            // 
            this.btn_Test.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Test.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btn_Test.Location = new System.Drawing.Point(258, 473);
            this.btn_Test.Name = "btn_Test";
            this.btn_Test.Size = new System.Drawing.Size(142, 23);
            this.btn_Test.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btn_Test.TabIndex = 24;
            this.btn_Test.Text = "查看";
            this.btn_Test.Click += new System.EventHandler(this.btn_Test_Click);
            // 
            // progressBarUp
            // 
            this.progressBarUp.Location = new System.Drawing.Point(12, 99);
            this.progressBarUp.Name = "progressBarUp";
            this.progressBarUp.Size = new System.Drawing.Size(550, 23);
            this.progressBarUp.TabIndex = 21;
            //
            // txt_UpLoadInfo
            //
            this.txt_UpLoadInfo.Location = new System.Drawing.Point(12, 128);
            this.txt_UpLoadInfo.Multiline = true;
            this.txt_UpLoadInfo.Name = "txt_UpLoadInfo";
            this.txt_UpLoadInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_UpLoadInfo.Size = new System.Drawing.Size(550, 331);
            this.txt_UpLoadInfo.TabIndex = 22;
            //
            // btn_exit
            //
            this.btn_exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_exit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btn_exit.Location = new System.Drawing.Point(420, 473);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(142, 23);
            this.btn_exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.btn_exit.TabIndex = 25;
            this.btn_exit.Text = "返回";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_bottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnl_bottom.Controls.Add(this.chk_Firmware);
            this.pnl_bottom.Controls.Add(this.chk_Params);
            this.pnl_bottom.Controls.Add(this.lbl_Param);
            this.pnl_bottom.Controls.Add(this.llab_SelReverse_up);
            this.pnl_bottom.Controls.Add(this.llab_SelAll_up);
            this.pnl_bottom.Controls.Add(this.chk_Template);
            this.pnl_bottom.Controls.Add(this.chk_User);
            this.pnl_bottom.Controls.Add(this.lb_progress);
            this.pnl_bottom.Controls.Add(this.chk_Route);
            this.pnl_bottom.Controls.Add(this.chk_Event);
            this.pnl_bottom.Controls.Add(this.btn_exit);
            this.pnl_bottom.Controls.Add(this.btn_Test);
            this.pnl_bottom.Controls.Add(this.progressBarUp);
            this.pnl_bottom.Controls.Add(this.txt_UpLoadInfo);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 0);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new System.Drawing.Size(574, 508);
            this.pnl_bottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_bottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_bottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_bottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_bottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_bottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_bottom.Style.GradientAngle = 90;
            this.pnl_bottom.TabIndex = 12;
            // 
            // chk_Firmware
            // 
            this.chk_Firmware.AutoSize = true;
            this.chk_Firmware.Location = new System.Drawing.Point(13, 54);
            this.chk_Firmware.Name = "chk_Firmware";
            this.chk_Firmware.Size = new System.Drawing.Size(72, 16);
            this.chk_Firmware.TabIndex = 5;
            this.chk_Firmware.Text = "固件版本";
            this.chk_Firmware.UseVisualStyleBackColor = true;
            // 
            // chk_Params
            // 
            this.chk_Params.AutoSize = true;
            this.chk_Params.Location = new System.Drawing.Point(208, 54);
            this.chk_Params.Name = "chk_Params";
            this.chk_Params.Size = new System.Drawing.Size(72, 16);
            this.chk_Params.TabIndex = 6;
            this.chk_Params.Text = "设备详情";
            this.chk_Params.UseVisualStyleBackColor = true;
            // 
            // lbl_Param
            // 
            // 
            // 
            // 
            this.lbl_Param.BackgroundStyle.Class = "";
            this.lbl_Param.AutoSize = true;
            this.lbl_Param.Location = new System.Drawing.Point(12, 8);
            this.lbl_Param.Name = "lbl_Param";
            this.lbl_Param.Size = new System.Drawing.Size(130, 18);
            this.lbl_Param.TabIndex = 142;
            this.lbl_Param.Text = "请选择需要查看的数据";
            // 
            // llab_SelReverse_up
            // 
            this.llab_SelReverse_up.AutoSize = true;
            this.llab_SelReverse_up.Location = new System.Drawing.Point(380, 76);
            this.llab_SelReverse_up.Name = "llab_SelReverse_up";
            this.llab_SelReverse_up.Size = new System.Drawing.Size(29, 12);
            this.llab_SelReverse_up.TabIndex = 13;
            this.llab_SelReverse_up.TabStop = true;
            this.llab_SelReverse_up.Text = "反选";
            this.llab_SelReverse_up.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llab_SelReverse_up_LinkClicked);
            // 
            // llab_SelAll_up
            // 
            this.llab_SelAll_up.AutoSize = true;
            this.llab_SelAll_up.Location = new System.Drawing.Point(333, 76);
            this.llab_SelAll_up.Name = "llab_SelAll_up";
            this.llab_SelAll_up.Size = new System.Drawing.Size(29, 12);
            this.llab_SelAll_up.TabIndex = 11;
            this.llab_SelAll_up.TabStop = true;
            this.llab_SelAll_up.Text = "全选";
            this.llab_SelAll_up.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llab_SelAll_up_LinkClicked);
            // 
            // chk_Template
            // 
            this.chk_Template.AutoSize = true;
            this.chk_Template.Location = new System.Drawing.Point(208, 30);
            this.chk_Template.Name = "chk_Template";
            this.chk_Template.Size = new System.Drawing.Size(72, 16);
            this.chk_Template.TabIndex = 2;
            this.chk_Template.Text = "指纹模板";
            this.chk_Template.UseVisualStyleBackColor = true;
            // 
            // chk_User
            // 
            this.chk_User.AutoSize = true;
            this.chk_User.Location = new System.Drawing.Point(13, 30);
            this.chk_User.Name = "chk_User";
            this.chk_User.Size = new System.Drawing.Size(72, 16);
            this.chk_User.TabIndex = 1;
            this.chk_User.Text = "巡更人员";
            this.chk_User.UseVisualStyleBackColor = true;
            // 
            // lb_progress
            // 
            // 
            // 
            // 
            this.lb_progress.BackgroundStyle.Class = "";
            this.lb_progress.AutoSize = true;
            this.lb_progress.Location = new System.Drawing.Point(12, 76);
            this.lb_progress.Name = "lb_progress";
            this.lb_progress.Size = new System.Drawing.Size(81, 18);
            this.lb_progress.TabIndex = 22;
            this.lb_progress.Text = "当前处理进度";
            // 
            // GPCfgLookDevData
            // 
            this.AcceptButton = this.btn_Test;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 508);
            this.Controls.Add(this.pnl_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPCfgLookDevData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查看设备数据";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPCfgToolTest_FormClosing);
            this.pnl_bottom.ResumeLayout(false);
            this.pnl_bottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
