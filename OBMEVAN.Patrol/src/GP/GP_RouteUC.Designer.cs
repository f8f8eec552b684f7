namespace OBMEVAN.Patrol.GP
{
    partial class GP_RouteUC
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_RouteUC));
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_edit = new System.Windows.Forms.ToolStripButton();
            this.btn_delete = new System.Windows.Forms.ToolStripButton();
            this.spt_Manager = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Export = new System.Windows.Forms.ToolStripButton();
            this.btn_ShowLog = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_showlog = new System.Windows.Forms.ToolStripMenuItem();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.column_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_RouteID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_RouteName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_Tags = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_RoundMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_BeforeMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_AfterMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_StyleLan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_IsBatch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MenuPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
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
            this.MenuPanelEx.Text = "toolStrip1";
            // 
            // btn_add
            // 
            this.btn_add.Image = ((System.Drawing.Image)(resources.GetObject("btn_add.Image")));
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
            this.btn_edit.Image = ((System.Drawing.Image)(resources.GetObject("btn_edit.Image")));
            this.btn_edit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(65, 35);
            this.btn_edit.Text = "编辑";
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Image = ((System.Drawing.Image)(resources.GetObject("btn_delete.Image")));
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
            this.btn_Export.Image = Resource.Export;
            this.btn_Export.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new System.Drawing.Size(65, 35);
            this.btn_Export.Text = "导出";
            this.btn_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // btn_ShowLog
            // 
            this.btn_ShowLog.Image = Resource.Log_Entries;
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
            this.pnl_Interlock.Text = "路线管理";
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.contextMenuStrip1;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 61);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.Size = new System.Drawing.Size(684, 310);
            this.grd_DataView.TabIndex = 6;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_add,
            this.menu_edit,
            this.menu_del,
            this.toolStripSeparator1,
            this.menu_export,
            this.menu_showlog});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 142);
            // 
            // menu_add
            // 
            this.menu_add.Image = global::OBMEVAN.Patrol.Properties.Resources.add;
            this.menu_add.Name = "menu_add";
            this.menu_add.Size = new System.Drawing.Size(152, 22);
            this.menu_add.Text = "新增";
            this.menu_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // menu_edit
            // 
            this.menu_edit.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.menu_edit.Name = "menu_edit";
            this.menu_edit.Size = new System.Drawing.Size(152, 22);
            this.menu_edit.Text = "编辑";
            this.menu_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // menu_del
            // 
            this.menu_del.Image = global::OBMEVAN.Patrol.Properties.Resources.delete;
            this.menu_del.Name = "menu_del";
            this.menu_del.Size = new System.Drawing.Size(152, 22);
            this.menu_del.Text = "删除";
            this.menu_del.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // menu_export
            // 
            this.menu_export.Image = global::OBMEVAN.Patrol.Properties.Resources.Export;
            this.menu_export.Name = "menu_export";
            this.menu_export.Size = new System.Drawing.Size(152, 22);
            this.menu_export.Text = "导出";
            this.menu_export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // menu_showlog
            // 
            this.menu_showlog.Image = global::OBMEVAN.Patrol.Properties.Resources.Log_Entries;
            this.menu_showlog.Name = "menu_showlog";
            this.menu_showlog.Size = new System.Drawing.Size(152, 22);
            this.menu_showlog.Text = "日志记录";
            this.menu_showlog.Click += new System.EventHandler(this.btn_ShowLog_Click);
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.column_Checked,
            this.column_RouteID,
            this.column_RouteName,
            this.column_Tags,
            this.column_RoundMin,
            this.column_BeforeMin,
            this.column_AfterMin,
            this.column_StyleLan,
            this.column_IsBatch});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            this.DataView.DoubleClick += new System.EventHandler(this.DataView_DoubleClick);
            // 
            // column_Checked
            // 
            this.column_Checked.Name = "column_Checked";
            this.column_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.column_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.column_Checked.OptionsColumn.FixedWidth = true;
            this.column_Checked.OptionsColumn.ShowCaption = false;
            this.column_Checked.OptionsFilter.AllowAutoFilter = false;
            this.column_Checked.OptionsFilter.AllowFilter = false;
            this.column_Checked.Visible = true;
            this.column_Checked.VisibleIndex = 0;
            this.column_Checked.Width = 36;
            // 
            // column_RouteID
            // 
            this.column_RouteID.Caption = "编号";
            this.column_RouteID.MinWidth = 72;
            this.column_RouteID.Name = "column_RouteID";
            this.column_RouteID.Visible = true;
            this.column_RouteID.VisibleIndex = 1;
            this.column_RouteID.Width = 72;
            // 
            // column_RouteName
            // 
            this.column_RouteName.Caption = "名称";
            this.column_RouteName.Name = "column_RouteName";
            this.column_RouteName.ToolTip = "80";
            this.column_RouteName.Visible = true;
            this.column_RouteName.VisibleIndex = 2;
            this.column_RouteName.Width = 132;
            // 
            // column_Tags
            // 
            this.column_Tags.Caption = "地点序列";
            this.column_Tags.MinWidth = 120;
            this.column_Tags.Name = "column_Tags";
            this.column_Tags.Visible = true;
            this.column_Tags.VisibleIndex = 3;
            this.column_Tags.Width = 203;
            // 
            // column_RoundMin
            // 
            this.column_RoundMin.Caption = "限时";
            this.column_RoundMin.MinWidth = 72;
            this.column_RoundMin.Name = "column_RoundMin";
            this.column_RoundMin.Visible = true;
            this.column_RoundMin.VisibleIndex = 4;
            this.column_RoundMin.Width = 72;
            // 
            // column_BeforeMin
            // 
            this.column_BeforeMin.Caption = "误差(前)";
            this.column_BeforeMin.Name = "column_BeforeMin";
            this.column_BeforeMin.Visible = true;
            this.column_BeforeMin.VisibleIndex = 5;
            // 
            // column_AfterMin
            // 
            this.column_AfterMin.Caption = "误差(后)";
            this.column_AfterMin.Name = "column_AfterMin";
            this.column_AfterMin.Visible = true;
            this.column_AfterMin.VisibleIndex = 6;
            // 
            // column_StyleLan
            // 
            this.column_StyleLan.Caption = "类型";
            this.column_StyleLan.Name = "column_StyleLan";
            this.column_StyleLan.Visible = true;
            this.column_StyleLan.VisibleIndex = 7;
            // 
            // column_IsBatch
            // 
            this.column_IsBatch.Caption = "批次";
            this.column_IsBatch.Name = "column_IsBatch";
            // 
            // GP_RouteUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_RouteUC";
            this.Size = new System.Drawing.Size(684, 371);
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_edit;
        private System.Windows.Forms.ToolStripButton btn_delete;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn column_RouteID;
        private DevExpress.XtraGrid.Columns.GridColumn column_RouteName;
        public System.Windows.Forms.ToolStrip MenuPanelEx;
        private DevExpress.XtraGrid.Columns.GridColumn column_Checked;
        private DevExpress.XtraGrid.Columns.GridColumn column_Tags;
        private DevExpress.XtraGrid.Columns.GridColumn column_RoundMin;
        private System.Windows.Forms.ToolStripButton btn_Export;
        private System.Windows.Forms.ToolStripButton btn_ShowLog;
        private System.Windows.Forms.ToolStripSeparator spt_Manager;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_add;
        private System.Windows.Forms.ToolStripMenuItem menu_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_export;
        private System.Windows.Forms.ToolStripMenuItem menu_showlog;
        private DevExpress.XtraGrid.Columns.GridColumn column_StyleLan;
        private DevExpress.XtraGrid.Columns.GridColumn column_AfterMin;
        private DevExpress.XtraGrid.Columns.GridColumn column_IsBatch;
        private DevExpress.XtraGrid.Columns.GridColumn column_BeforeMin;
    }
}
