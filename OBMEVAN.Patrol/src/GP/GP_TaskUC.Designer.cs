namespace OBMEVAN.Patrol.GP
{
    partial class GP_TaskUC
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btn_Export;
        private System.Windows.Forms.ToolStripButton btn_ShowLog;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OBMEVAN.Patrol.GP.GP_TaskUC));
            this.repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_Add = new System.Windows.Forms.ToolStripButton();
            this.btn_Edit = new System.Windows.Forms.ToolStripButton();
            this.btn_Delete = new System.Windows.Forms.ToolStripButton();
            this.spt_Base = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Export = new System.Windows.Forms.ToolStripButton();
            this.btn_ShowLog = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grd_RouteView = new DevExpress.XtraGrid.GridControl();
            this.RouteView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_Route_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Route_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Route_Limit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Route_Before = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Route_After = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Route_IsBatch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_showlog = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_Task_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Start = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Finish = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_OutOfDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Sunday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Monday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Tuesday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Wednesday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Thursday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Friday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Task_Saturday = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.clm_Task_RouteName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            this.MenuPanelEx.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_RouteView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RouteView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.AutoSize = false;
            this.MenuPanelEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_Add,
            this.btn_Edit,
            this.btn_Delete,
            this.spt_Base,
            this.btn_Export,
            this.btn_ShowLog});
            this.MenuPanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenuPanelEx.Name = "MenuPanelEx";
            this.MenuPanelEx.Size = new System.Drawing.Size(900, 38);
            this.MenuPanelEx.TabIndex = 17;
            this.MenuPanelEx.Text = "toolStrip1";
            // 
            // btn_Add
            // 
            this.btn_Add.Image = ((System.Drawing.Image)(resources.GetObject("btn_Add.Image")));
            this.btn_Add.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(65, 35);
            this.btn_Add.Text = "新增";
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.Image = ((System.Drawing.Image)(resources.GetObject("btn_Edit.Image")));
            this.btn_Edit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(65, 35);
            this.btn_Edit.Text = "编辑";
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // btn_Delete
            // 
            this.btn_Delete.Image = Resource.delete;
            this.btn_Delete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Delete.Name = "btn_Delete";
            this.btn_Delete.Size = new System.Drawing.Size(65, 35);
            this.btn_Delete.Text = "删除";
            this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // spt_Base
            // 
            this.spt_Base.Name = "spt_Base";
            this.spt_Base.Size = new System.Drawing.Size(6, 38);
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
            this.pnl_Interlock.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnl_Interlock.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Interlock.Location = new System.Drawing.Point(0, 38);
            this.pnl_Interlock.Name = "pnl_Interlock";
            this.pnl_Interlock.Size = new System.Drawing.Size(900, 23);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Interlock.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Interlock.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 18;
            this.pnl_Interlock.Text = "巡更任务";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.grd_RouteView);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 250);
            this.panel1.TabIndex = 19;
            // 
            // grd_RouteView
            // 
            this.grd_RouteView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_RouteView.Location = new System.Drawing.Point(0, 0);
            this.grd_RouteView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_RouteView.MainView = this.RouteView;
            this.grd_RouteView.Name = "grd_RouteView";
            this.grd_RouteView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit2,
            this.repositoryItemPictureEdit2});
            this.grd_RouteView.Size = new System.Drawing.Size(200, 250);
            this.grd_RouteView.TabIndex = 113;
            this.grd_RouteView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.RouteView});
            // 
            // RouteView
            // 
            this.RouteView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_Route_ID,
            this.clm_Route_Name,
            this.clm_Route_Limit,
            this.clm_Route_Before,
            this.clm_Route_After,
            this.clm_Route_IsBatch});
            this.RouteView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.RouteView.GridControl = this.grd_RouteView;
            this.RouteView.Name = "RouteView";
            this.RouteView.OptionsBehavior.Editable = false;
            this.RouteView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.RouteView.OptionsView.RowAutoHeight = true;
            this.RouteView.OptionsView.ShowGroupPanel = false;
            this.RouteView.OptionsView.ShowIndicator = false;
            this.RouteView.PaintStyleName = "Office2003";
            this.RouteView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.RouteView_FocusedRowChanged);
            // 
            // clm_Route_ID
            // 
            this.clm_Route_ID.Name = "clm_Route_ID";
            this.clm_Route_ID.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Route_ID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.clm_Route_ID.OptionsColumn.FixedWidth = true;
            this.clm_Route_ID.OptionsColumn.ShowCaption = false;
            this.clm_Route_ID.OptionsFilter.AllowAutoFilter = false;
            this.clm_Route_ID.OptionsFilter.AllowFilter = false;
            this.clm_Route_ID.Width = 36;
            // 
            // clm_Route_Name
            // 
            this.clm_Route_Name.Caption = "巡更路线";
            this.clm_Route_Name.Name = "clm_Route_Name";
            this.clm_Route_Name.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.clm_Route_Name.OptionsFilter.AllowFilter = false;
            this.clm_Route_Name.Visible = true;
            this.clm_Route_Name.VisibleIndex = 0;
            // 
            // clm_Route_Limit
            // 
            this.clm_Route_Limit.Caption = "限时";
            this.clm_Route_Limit.Name = "clm_Route_Limit";
            this.clm_Route_Limit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.clm_Route_Limit.OptionsFilter.AllowFilter = false;
            this.clm_Route_Limit.Visible = true;
            this.clm_Route_Limit.VisibleIndex = 1;
            this.clm_Route_Limit.Width = 52;
            // 
            // clm_Route_Before
            // 
            this.clm_Route_Before.Caption = "误差(前)";
            this.clm_Route_Before.Name = "clm_Route_Before";
            // 
            // clm_Route_After
            // 
            this.clm_Route_After.Caption = "误差(后)";
            this.clm_Route_After.Name = "clm_Route_After";
            this.clm_Route_After.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.clm_Route_After.OptionsFilter.AllowFilter = false;
            this.clm_Route_After.Width = 100;
            // 
            // clm_Route_IsBatch
            // 
            this.clm_Route_IsBatch.Caption = "批次巡更";
            this.clm_Route_IsBatch.Name = "clm_Route_IsBatch";
            this.clm_Route_IsBatch.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.clm_Route_IsBatch.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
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
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 120);
            // 
            // menu_add
            // 
            this.menu_add.Image = global::OBMEVAN.Patrol.Properties.Resources.add;
            this.menu_add.Name = "menu_add";
            this.menu_add.Size = new System.Drawing.Size(118, 22);
            this.menu_add.Text = "新增";
            this.menu_add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // menu_edit
            // 
            this.menu_edit.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.menu_edit.Name = "menu_edit";
            this.menu_edit.Size = new System.Drawing.Size(118, 22);
            this.menu_edit.Text = "编辑";
            this.menu_edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // menu_del
            // 
            this.menu_del.Image = global::OBMEVAN.Patrol.Properties.Resources.delete;
            this.menu_del.Name = "menu_del";
            this.menu_del.Size = new System.Drawing.Size(118, 22);
            this.menu_del.Text = "删除";
            this.menu_del.Click += new System.EventHandler(this.btn_Delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(115, 6);
            // 
            // menu_export
            // 
            this.menu_export.Image = global::OBMEVAN.Patrol.Properties.Resources.Export;
            this.menu_export.Name = "menu_export";
            this.menu_export.Size = new System.Drawing.Size(118, 22);
            this.menu_export.Text = "导出";
            this.menu_export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // menu_showlog
            // 
            this.menu_showlog.Image = global::OBMEVAN.Patrol.Properties.Resources.Log_Entries;
            this.menu_showlog.Name = "menu_showlog";
            this.menu_showlog.Size = new System.Drawing.Size(118, 22);
            this.menu_showlog.Text = "日志记录";
            this.menu_showlog.Click += new System.EventHandler(this.btn_ShowLog_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grd_DataView);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(205, 61);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(695, 250);
            this.panel2.TabIndex = 39;
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.contextMenuStrip1;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 0);
            this.grd_DataView.LookAndFeel.SkinName = "DevExpress Dark Style";
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemPictureEdit1});
            this.grd_DataView.Size = new System.Drawing.Size(695, 250);
            this.grd_DataView.TabIndex = 40;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_Task_Checked,
            this.clm_Task_ID,
            this.clm_Task_Start,
            this.clm_Task_Finish,
            this.clm_Task_OutOfDay,
            this.clm_Task_Sunday,
            this.clm_Task_Monday,
            this.clm_Task_Tuesday,
            this.clm_Task_Wednesday,
            this.clm_Task_Thursday,
            this.clm_Task_Friday,
            this.clm_Task_Saturday});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.Name = "DataView";
            this.DataView.OptionsBehavior.Editable = false;
            this.DataView.OptionsView.RowAutoHeight = true;
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.DoubleClick += new System.EventHandler(this.DataView_DoubleClick);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            // 
            // clm_Task_Checked
            // 
            this.clm_Task_Checked.Name = "clm_Task_Checked";
            this.clm_Task_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Task_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.clm_Task_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Task_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Task_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Task_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Task_Checked.Visible = true;
            this.clm_Task_Checked.VisibleIndex = 0;
            this.clm_Task_Checked.Width = 36;
            // 
            // clm_Task_ID
            // 
            this.clm_Task_ID.Caption = "TaskID";
            this.clm_Task_ID.Name = "clm_Task_ID";
            this.clm_Task_ID.OptionsFilter.AllowFilter = false;
            // 
            // clm_Task_Start
            // 
            this.clm_Task_Start.Caption = "开始时间";
            this.clm_Task_Start.Name = "clm_Task_Start";
            this.clm_Task_Start.Visible = true;
            this.clm_Task_Start.VisibleIndex = 1;
            this.clm_Task_Start.Width = 74;
            // 
            // clm_Task_Finish
            // 
            this.clm_Task_Finish.Caption = "结束时间";
            this.clm_Task_Finish.Name = "clm_Task_Finish";
            this.clm_Task_Finish.Visible = true;
            this.clm_Task_Finish.VisibleIndex = 2;
            this.clm_Task_Finish.Width = 74;
            // 
            // clm_Task_OutOfDay
            // 
            this.clm_Task_OutOfDay.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_OutOfDay.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_OutOfDay.Caption = "次日";
            this.clm_Task_OutOfDay.Name = "clm_Task_OutOfDay";
            this.clm_Task_OutOfDay.Visible = true;
            this.clm_Task_OutOfDay.VisibleIndex = 3;
            this.clm_Task_OutOfDay.Width = 60;
            // 
            // clm_Task_Sunday
            // 
            this.clm_Task_Sunday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Sunday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Sunday.Caption = "周日";
            this.clm_Task_Sunday.Name = "clm_Task_Sunday";
            this.clm_Task_Sunday.Visible = true;
            this.clm_Task_Sunday.VisibleIndex = 4;
            this.clm_Task_Sunday.Width = 60;
            // 
            // clm_Task_Monday
            // 
            this.clm_Task_Monday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Monday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Monday.Caption = "周一";
            this.clm_Task_Monday.Name = "clm_Task_Monday";
            this.clm_Task_Monday.Visible = true;
            this.clm_Task_Monday.VisibleIndex = 5;
            this.clm_Task_Monday.Width = 60;
            // 
            // clm_Task_Tuesday
            // 
            this.clm_Task_Tuesday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Tuesday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Tuesday.Caption = "周二";
            this.clm_Task_Tuesday.Name = "clm_Task_Tuesday";
            this.clm_Task_Tuesday.Visible = true;
            this.clm_Task_Tuesday.VisibleIndex = 6;
            this.clm_Task_Tuesday.Width = 60;
            // 
            // clm_Task_Wednesday
            // 
            this.clm_Task_Wednesday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Wednesday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Wednesday.Caption = "周三";
            this.clm_Task_Wednesday.Name = "clm_Task_Wednesday";
            this.clm_Task_Wednesday.Visible = true;
            this.clm_Task_Wednesday.VisibleIndex = 7;
            this.clm_Task_Wednesday.Width = 60;
            // 
            // clm_Task_Thursday
            // 
            this.clm_Task_Thursday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Thursday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Thursday.Caption = "周四";
            this.clm_Task_Thursday.Name = "clm_Task_Thursday";
            this.clm_Task_Thursday.Visible = true;
            this.clm_Task_Thursday.VisibleIndex = 8;
            this.clm_Task_Thursday.Width = 60;
            // 
            // clm_Task_Friday
            // 
            this.clm_Task_Friday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Friday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Friday.Caption = "周五";
            this.clm_Task_Friday.Name = "clm_Task_Friday";
            this.clm_Task_Friday.Visible = true;
            this.clm_Task_Friday.VisibleIndex = 9;
            this.clm_Task_Friday.Width = 60;
            // 
            // clm_Task_Saturday
            // 
            this.clm_Task_Saturday.AppearanceCell.Options.UseTextOptions = true;
            this.clm_Task_Saturday.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clm_Task_Saturday.Caption = "周六";
            this.clm_Task_Saturday.Name = "clm_Task_Saturday";
            this.clm_Task_Saturday.Visible = true;
            this.clm_Task_Saturday.VisibleIndex = 10;
            this.clm_Task_Saturday.Width = 60;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Location = new System.Drawing.Point(200, 61);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(5, 250);
            this.splitterControl1.TabIndex = 38;
            this.splitterControl1.TabStop = false;
            // 
            // clm_Task_RouteName
            // 
            this.clm_Task_RouteName.Caption = "巡更路线";
            this.clm_Task_RouteName.Name = "clm_Task_RouteName";
            this.clm_Task_RouteName.Visible = true;
            this.clm_Task_RouteName.VisibleIndex = 1;
            this.clm_Task_RouteName.Width = 70;
            // 
            // GP_TaskUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_TaskUC";
            this.Size = new System.Drawing.Size(900, 311);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_RouteView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RouteView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        public System.Windows.Forms.ToolStrip MenuPanelEx;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private System.Windows.Forms.ToolStripSeparator spt_Base;
        private System.Windows.Forms.ToolStripButton btn_Add;
        private System.Windows.Forms.ToolStripButton btn_Edit;
        private System.Windows.Forms.ToolStripButton btn_Delete;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_RouteName;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Checked;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_ID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Sunday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Monday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Tuesday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Wednesday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Start;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Finish;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_OutOfDay;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_add;
        private System.Windows.Forms.ToolStripMenuItem menu_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_export;
        private System.Windows.Forms.ToolStripMenuItem menu_showlog;
        private DevExpress.XtraGrid.GridControl grd_RouteView;
        private DevExpress.XtraGrid.Views.Grid.GridView RouteView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Route_ID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Route_Name;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Route_After;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Route_Limit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Thursday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Friday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Task_Saturday;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Route_IsBatch;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Route_Before;
    }
}
