namespace OBMEVAN.Patrol.GP
{
    partial class GP_MapSite
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_MapSite));
            this.PersonBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.pnl_TopMain = new System.Windows.Forms.Panel();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_TagID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_TagName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_CardNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.txt_Name = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.lb_name = new System.Windows.Forms.Label();
            this.btn_OK = new DevComponents.DotNetBar.ButtonX();
            this.btn_Exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_TopMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.pnl_Interlock.SuspendLayout();
            this.SuspendLayout();
            // 
            // PersonBand
            // 
            this.PersonBand.Name = "PersonBand";
            // 
            // pnl_TopMain
            // 
            this.pnl_TopMain.Controls.Add(this.grd_DataView);
            this.pnl_TopMain.Controls.Add(this.pnl_Interlock);
            this.pnl_TopMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_TopMain.Location = new System.Drawing.Point(0, 0);
            this.pnl_TopMain.Name = "pnl_TopMain";
            this.pnl_TopMain.Size = new System.Drawing.Size(594, 412);
            this.pnl_TopMain.TabIndex = 120;
            // 
            // grd_DataView
            // 
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 25);
            this.grd_DataView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1});
            this.grd_DataView.Size = new System.Drawing.Size(594, 387);
            this.grd_DataView.TabIndex = 135;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_TagID,
            this.clm_TagName,
            this.clm_CardNo,
            this.clm_Checked});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.Name = "DataView";
            this.DataView.OptionsBehavior.Editable = false;
            this.DataView.OptionsBehavior.FocusLeaveOnTab = true;
            this.DataView.OptionsNavigation.UseTabKey = false;
            this.DataView.OptionsView.RowAutoHeight = true;
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.OptionsView.ShowIndicator = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            // 
            // clm_TagID
            // 
            this.clm_TagID.Caption = "编号";
            this.clm_TagID.Name = "clm_TagID";
            this.clm_TagID.OptionsColumn.AllowEdit = false;
            this.clm_TagID.Visible = true;
            this.clm_TagID.VisibleIndex = 1;
            this.clm_TagID.Width = 57;
            // 
            // clm_TagName
            // 
            this.clm_TagName.Caption = "名称";
            this.clm_TagName.Name = "clm_TagName";
            this.clm_TagName.OptionsColumn.AllowEdit = false;
            this.clm_TagName.Visible = true;
            this.clm_TagName.VisibleIndex = 2;
            this.clm_TagName.Width = 87;
            // 
            // clm_CardNo
            // 
            this.clm_CardNo.Caption = "卡号";
            this.clm_CardNo.Name = "clm_CardNo";
            this.clm_CardNo.OptionsColumn.AllowEdit = false;
            this.clm_CardNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_CardNo.Visible = true;
            this.clm_CardNo.VisibleIndex = 3;
            this.clm_CardNo.Width = 94;
            // 
            // clm_Checked
            // 
            this.clm_Checked.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.clm_Checked.Name = "clm_Checked";
            this.clm_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Checked.Visible = true;
            this.clm_Checked.VisibleIndex = 0;
            this.clm_Checked.Width = 36;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // pnl_Interlock
            // 
            this.pnl_Interlock.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Interlock.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Interlock.Controls.Add(this.txt_Name);
            this.pnl_Interlock.Controls.Add(this.lb_name);
            this.pnl_Interlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Interlock.Location = new System.Drawing.Point(0, 0);
            this.pnl_Interlock.Name = "pnl_Interlock";
            this.pnl_Interlock.Size = new System.Drawing.Size(594, 25);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Interlock.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Interlock.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 134;
            // 
            // txt_Name
            // 
            this.txt_Name.Location = new System.Drawing.Point(169, 2);
            this.txt_Name.MaxLength = 16;
            this.txt_Name.Name = "txt_Name";
            this.txt_Name.Size = new System.Drawing.Size(159, 21);
            this.txt_Name.TabIndex = 154;
            this.txt_Name.TextChanged += new System.EventHandler(this.txt_Name_TextChanged);
            // 
            // lb_name
            // 
            this.lb_name.AutoSize = true;
            this.lb_name.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lb_name.Location = new System.Drawing.Point(36, 7);
            this.lb_name.Name = "lb_name";
            this.lb_name.Size = new System.Drawing.Size(29, 12);
            this.lb_name.TabIndex = 155;
            this.lb_name.Text = "名称";
            this.lb_name.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_OK
            // 
            this.btn_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_OK.Enabled = false;
            this.btn_OK.Location = new System.Drawing.Point(347, 424);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(108, 23);
            this.btn_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_OK.TabIndex = 123;
            this.btn_OK.Text = "确定";
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Exit
            // 
            this.btn_Exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Exit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Exit.Location = new System.Drawing.Point(475, 424);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(108, 23);
            this.btn_Exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Exit.TabIndex = 124;
            this.btn_Exit.Text = "取消";
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // GP_MapSite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 458);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.pnl_TopMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GP_MapSite";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择";
            this.pnl_TopMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.pnl_Interlock.ResumeLayout(false);
            this.pnl_Interlock.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.Views.BandedGrid.GridBand PersonBand;
        private System.Windows.Forms.Panel pnl_TopMain;
        private DevComponents.DotNetBar.ButtonX btn_OK;
        private DevComponents.DotNetBar.ButtonX btn_Exit;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_TagID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_TagName;
        private DevExpress.XtraGrid.Columns.GridColumn clm_CardNo;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Checked;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Name;
        private System.Windows.Forms.Label lb_name;
    }
}
