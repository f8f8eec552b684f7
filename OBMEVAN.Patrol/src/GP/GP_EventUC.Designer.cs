namespace OBMEVAN.Patrol.GP
{
    partial class GP_EventUC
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
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_edit = new System.Windows.Forms.ToolStripButton();
            this.btn_delete = new System.Windows.Forms.ToolStripButton();
            this.spt_Manager = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Export = new System.Windows.Forms.ToolStripButton();
            this.btn_ShowLog = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_Event_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Event_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Event_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Event_Card = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Event_Remark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MenuPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            this.SuspendLayout();
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.AutoSize = false;
            this.MenuPanelEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_add,
            this.btn_edit,
            this.btn_delete,
            this.spt_Manager,
            this.btn_Export,
            this.btn_ShowLog});
            this.MenuPanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenuPanelEx.Name = "MenuPanelEx";
            this.MenuPanelEx.Size = new System.Drawing.Size(684, 38);
            this.MenuPanelEx.TabIndex = 4;
            // 
            // btn_add
            // 
            this.btn_add.Image = global::OBMEVAN.Patrol.Properties.Resources.@add;
            this.btn_add.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(65, 35);
            this.btn_add.Text = "新增";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.Enabled = false;
            this.btn_edit.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.btn_edit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(65, 35);
            this.btn_edit.Text = "编辑";
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Image = global::OBMEVAN.Patrol.Properties.Resources.delete;
            this.btn_delete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(65, 35);
            this.btn_delete.Text = "删除";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // spt_Manager
            // 
            this.spt_Manager.Name = "spt_Manager";
            this.spt_Manager.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_Export
            // 
            this.btn_Export.Image = global::OBMEVAN.Patrol.Resource.Export;
            this.btn_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new System.Drawing.Size(65, 35);
            this.btn_Export.Text = "导出";
            this.btn_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // btn_ShowLog
            // 
            this.btn_ShowLog.Image = global::OBMEVAN.Patrol.Resource.Log_Entries;
            this.btn_ShowLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_ShowLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ShowLog.Name = "btn_ShowLog";
            this.btn_ShowLog.Size = new System.Drawing.Size(89, 35);
            this.btn_ShowLog.Text = "日志记录";
            this.btn_ShowLog.Click += new System.EventHandler(this.btn_ShowLog_Click);
            // 
            // pnl_Interlock
            // 
            this.pnl_Interlock.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Interlock.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_Interlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Interlock.Location = new System.Drawing.Point(0, 38);
            this.pnl_Interlock.Name = "pnl_Interlock";
            this.pnl_Interlock.Size = new System.Drawing.Size(684, 23);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Interlock.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Interlock.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 5;
            this.pnl_Interlock.Text = "事件管理";
            // 
            // grd_DataView
            // 
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 61);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.Size = new System.Drawing.Size(684, 310);
            this.grd_DataView.TabIndex = 6;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_Event_Checked,
            this.clm_Event_ID,
            this.clm_Event_Name,
            this.clm_Event_Card,
            this.clm_Event_Remark});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            this.DataView.DoubleClick += new System.EventHandler(this.DataView_DoubleClick);
            // 
            // clm_Event_Checked
            // 
            this.clm_Event_Checked.FieldName = "Checked";
            this.clm_Event_Checked.Name = "clm_Event_Checked";
            this.clm_Event_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Event_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Event_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Event_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Event_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Event_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Event_Checked.Visible = true;
            this.clm_Event_Checked.VisibleIndex = 0;
            this.clm_Event_Checked.Width = 36;
            // 
            // clm_Event_ID
            // 
            this.clm_Event_ID.Caption = "编号";
            this.clm_Event_ID.FieldName = "EventID";
            this.clm_Event_ID.MinWidth = 72;
            this.clm_Event_ID.Name = "clm_Event_ID";
            this.clm_Event_ID.OptionsColumn.AllowEdit = false;
            this.clm_Event_ID.Visible = true;
            this.clm_Event_ID.VisibleIndex = 1;
            this.clm_Event_ID.Width = 78;
            // 
            // clm_Event_Name
            // 
            this.clm_Event_Name.Caption = "名称";
            this.clm_Event_Name.FieldName = "EventName";
            this.clm_Event_Name.MinWidth = 72;
            this.clm_Event_Name.Name = "clm_Event_Name";
            this.clm_Event_Name.OptionsColumn.AllowEdit = false;
            this.clm_Event_Name.Visible = true;
            this.clm_Event_Name.VisibleIndex = 2;
            this.clm_Event_Name.Width = 150;
            // 
            // clm_Event_Card
            // 
            this.clm_Event_Card.Caption = "卡号";
            this.clm_Event_Card.FieldName = "EventCard";
            this.clm_Event_Card.MinWidth = 72;
            this.clm_Event_Card.Name = "clm_Event_Card";
            this.clm_Event_Card.OptionsColumn.AllowEdit = false;
            this.clm_Event_Card.Visible = true;
            this.clm_Event_Card.VisibleIndex = 3;
            this.clm_Event_Card.Width = 150;
            // 
            // clm_Event_Remark
            // 
            this.clm_Event_Remark.Caption = "描述";
            this.clm_Event_Remark.FieldName = "Remark";
            this.clm_Event_Remark.MinWidth = 72;
            this.clm_Event_Remark.Name = "clm_Event_Remark";
            this.clm_Event_Remark.OptionsColumn.AllowEdit = false;
            this.clm_Event_Remark.Visible = true;
            this.clm_Event_Remark.VisibleIndex = 4;
            this.clm_Event_Remark.Width = 150;
            // 
            // GP_EventUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_EventUC";
            this.Size = new System.Drawing.Size(684, 371);
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.ToolStrip MenuPanelEx;
        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_edit;
        private System.Windows.Forms.ToolStripButton btn_delete;
        private System.Windows.Forms.ToolStripSeparator spt_Manager;
        private System.Windows.Forms.ToolStripButton btn_Export;
        private System.Windows.Forms.ToolStripButton btn_ShowLog;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Event_Checked;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Event_ID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Event_Name;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Event_Card;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Event_Remark;
    }
}
