namespace OBMEVAN.Patrol.GP
{
    partial class GP_MapUC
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_MapUC));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_AddSite = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DelSite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_AddLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_DelLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_showlog = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_edit = new System.Windows.Forms.ToolStripButton();
            this.btn_delete = new System.Windows.Forms.ToolStripButton();
            this.spt_Manager = new System.Windows.Forms.ToolStripSeparator();
            this.btn_AddSite = new System.Windows.Forms.ToolStripButton();
            this.btn_DelSite = new System.Windows.Forms.ToolStripButton();
            this.spt_Site = new System.Windows.Forms.ToolStripSeparator();
            this.btn_AddLine = new System.Windows.Forms.ToolStripButton();
            this.btn_DelLine = new System.Windows.Forms.ToolStripButton();
            this.spt_Line = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Save = new System.Windows.Forms.ToolStripButton();
            this.btn_ShowLog = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.pnl_Client = new DevComponents.DotNetBar.PanelEx();
            this.tab_map = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.tabItem_first = new DevComponents.DotNetBar.TabItem(this.components);
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_TagID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_TagName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Pin2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_LastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_ReadingTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.contextMenuStrip1.SuspendLayout();
            this.MenuPanelEx.SuspendLayout();
            this.pnl_Client.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tab_map)).BeginInit();
            this.tab_map.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_add,
            this.menu_edit,
            this.menu_del,
            this.toolStripSeparator1,
            this.menu_AddSite,
            this.menu_DelSite,
            this.toolStripSeparator2,
            this.menu_AddLine,
            this.menu_DelLine,
            this.toolStripSeparator3,
            this.menu_Save,
            this.menu_showlog});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 220);
            // 
            // menu_add
            // 
            this.menu_add.Image = global::OBMEVAN.Patrol.Properties.Resources.addMap;
            this.menu_add.Name = "menu_add";
            this.menu_add.Size = new System.Drawing.Size(118, 22);
            this.menu_add.Text = "新增地图";
            this.menu_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // menu_edit
            // 
            this.menu_edit.Image = global::OBMEVAN.Patrol.Properties.Resources.editMap;
            this.menu_edit.Name = "menu_edit";
            this.menu_edit.Size = new System.Drawing.Size(118, 22);
            this.menu_edit.Text = "编辑地图";
            this.menu_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // menu_del
            // 
            this.menu_del.Image = global::OBMEVAN.Patrol.Properties.Resources.deleteMap;
            this.menu_del.Name = "menu_del";
            this.menu_del.Size = new System.Drawing.Size(118, 22);
            this.menu_del.Text = "删除地图";
            this.menu_del.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(115, 6);
            // 
            // menu_AddSite
            // 
            this.menu_AddSite.Image = global::OBMEVAN.Patrol.Properties.Resources.addDoor;
            this.menu_AddSite.Name = "menu_AddSite";
            this.menu_AddSite.Size = new System.Drawing.Size(118, 22);
            this.menu_AddSite.Text = "新增地点";
            // 
            // menu_DelSite
            // 
            this.menu_DelSite.Image = global::OBMEVAN.Patrol.Properties.Resources.deleteDoor;
            this.menu_DelSite.Name = "menu_DelSite";
            this.menu_DelSite.Size = new System.Drawing.Size(118, 22);
            this.menu_DelSite.Text = "删除地点";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(115, 6);
            // 
            // menu_AddLine
            // 
            this.menu_AddLine.Image = global::OBMEVAN.Patrol.Properties.Resources.add;
            this.menu_AddLine.Name = "menu_AddLine";
            this.menu_AddLine.Size = new System.Drawing.Size(118, 22);
            this.menu_AddLine.Text = "新增连线";
            this.menu_AddLine.Click += new System.EventHandler(this.btn_AddLine_Click);
            // 
            // menu_DelLine
            // 
            this.menu_DelLine.Image = global::OBMEVAN.Patrol.Properties.Resources.setting;
            this.menu_DelLine.Name = "menu_DelLine";
            this.menu_DelLine.Size = new System.Drawing.Size(118, 22);
            this.menu_DelLine.Text = "删除连线";
            this.menu_DelLine.Click += new System.EventHandler(this.btn_DelLine_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(115, 6);
            // 
            // menu_Save
            // 
            this.menu_Save.Image = ((System.Drawing.Image)(resources.GetObject("menu_Save.Image")));
            this.menu_Save.Name = "menu_Save";
            this.menu_Save.Size = new System.Drawing.Size(118, 22);
            this.menu_Save.Text = "保存位置";
            // 
            // menu_showlog
            // 
            this.menu_showlog.Image = global::OBMEVAN.Patrol.Properties.Resources.Log_Entries;
            this.menu_showlog.Name = "menu_showlog";
            this.menu_showlog.Size = new System.Drawing.Size(118, 22);
            this.menu_showlog.Text = "日志记录";
            this.menu_showlog.Click += new System.EventHandler(this.btn_ShowLog_Click);
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.AutoSize = false;
            this.MenuPanelEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_add,
            this.btn_edit,
            this.btn_delete,
            this.spt_Manager,
            this.btn_AddSite,
            this.btn_DelSite,
            this.spt_Site,
            this.btn_AddLine,
            this.btn_DelLine,
            this.spt_Line,
            this.btn_Save,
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
            this.btn_add.Size = new System.Drawing.Size(89, 35);
            this.btn_add.Text = "新增地图";
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // btn_edit
            // 
            this.btn_edit.Image = ((System.Drawing.Image)(resources.GetObject("btn_edit.Image")));
            this.btn_edit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(89, 35);
            this.btn_edit.Text = "编辑地图";
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_delete
            // 
            this.btn_delete.Image = ((System.Drawing.Image)(resources.GetObject("btn_delete.Image")));
            this.btn_delete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_delete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(89, 35);
            this.btn_delete.Text = "删除地图";
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // spt_Manager
            // 
            this.spt_Manager.Name = "spt_Manager";
            this.spt_Manager.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_AddSite
            // 
            this.btn_AddSite.Image = ((System.Drawing.Image)(resources.GetObject("btn_AddSite.Image")));
            this.btn_AddSite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_AddSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_AddSite.Name = "btn_AddSite";
            this.btn_AddSite.Size = new System.Drawing.Size(89, 35);
            this.btn_AddSite.Text = "新增地点";
            this.btn_AddSite.Click += new System.EventHandler(this.btn_AddSite_Click);
            // 
            // btn_DelSite
            // 
            this.btn_DelSite.Image = ((System.Drawing.Image)(resources.GetObject("btn_DelSite.Image")));
            this.btn_DelSite.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_DelSite.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_DelSite.Name = "btn_DelSite";
            this.btn_DelSite.Size = new System.Drawing.Size(89, 35);
            this.btn_DelSite.Text = "删除地点";
            this.btn_DelSite.Click += new System.EventHandler(this.btn_DelSite_Click);
            // 
            // spt_Site
            // 
            this.spt_Site.Name = "spt_Site";
            this.spt_Site.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_AddLine
            // 
            this.btn_AddLine.Image = global::OBMEVAN.Patrol.Properties.Resources.add;
            this.btn_AddLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_AddLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_AddLine.Name = "btn_AddLine";
            this.btn_AddLine.Size = new System.Drawing.Size(73, 35);
            this.btn_AddLine.Text = "新增连线";
            this.btn_AddLine.Click += new System.EventHandler(this.btn_AddLine_Click);
            // 
            // btn_DelLine
            // 
            this.btn_DelLine.Image = global::OBMEVAN.Patrol.Properties.Resources.setting;
            this.btn_DelLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_DelLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_DelLine.Name = "btn_DelLine";
            this.btn_DelLine.Size = new System.Drawing.Size(73, 35);
            this.btn_DelLine.Text = "删除连线";
            this.btn_DelLine.Click += new System.EventHandler(this.btn_DelLine_Click);
            // 
            // spt_Line
            // 
            this.spt_Line.Name = "spt_Line";
            this.spt_Line.Size = new System.Drawing.Size(6, 38);
            // 
            // btn_Save
            // 
            this.btn_Save.Image = ((System.Drawing.Image)(resources.GetObject("btn_Save.Image")));
            this.btn_Save.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(89, 36);
            this.btn_Save.Text = "保存位置";
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_ShowLog
            // 
            this.btn_ShowLog.Image = Resource.Log_Entries;
            this.btn_ShowLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_ShowLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_ShowLog.Name = "btn_ShowLog";
            this.btn_ShowLog.Size = new System.Drawing.Size(89, 36);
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
            this.pnl_Interlock.Size = new System.Drawing.Size(684, 23);
            this.pnl_Interlock.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Interlock.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Interlock.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_Interlock.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Interlock.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Interlock.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Interlock.Style.GradientAngle = 90;
            this.pnl_Interlock.TabIndex = 5;
            this.pnl_Interlock.Text = "电子地图";
            // 
            // pnl_Client
            // 
            this.pnl_Client.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_Client.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnl_Client.Controls.Add(this.tab_map);
            this.pnl_Client.Controls.Add(this.splitterControl1);
            this.pnl_Client.Controls.Add(this.grd_DataView);
            this.pnl_Client.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Client.Location = new System.Drawing.Point(0, 61);
            this.pnl_Client.Name = "pnl_Client";
            this.pnl_Client.Size = new System.Drawing.Size(684, 310);
            this.pnl_Client.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_Client.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_Client.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(210)))), ((int)(((byte)(255)))));
            this.pnl_Client.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_Client.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_Client.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_Client.Style.GradientAngle = 90;
            this.pnl_Client.TabIndex = 94;
            // 
            // tab_map
            // 
            this.tab_map.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.tab_map.CanReorderTabs = true;
            this.tab_map.Controls.Add(this.tabControlPanel1);
            this.tab_map.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_map.Location = new System.Drawing.Point(0, 0);
            this.tab_map.Name = "tab_map";
            this.tab_map.SelectedTabFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.tab_map.SelectedTabIndex = 0;
            this.tab_map.Size = new System.Drawing.Size(684, 155);
            this.tab_map.TabIndex = 40;
            this.tab_map.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tab_map.Tabs.Add(this.tabItem_first);
            this.tab_map.Text = "tabControl1";
            this.tab_map.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tab_map_SelectedTabChanged);
            // 
            // tabControlPanel1
            // 
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 26);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(684, 129);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(179)))), ((int)(((byte)(231)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 90;
            this.tabControlPanel1.TabIndex = 1;
            this.tabControlPanel1.TabItem = this.tabItem_first;
            // 
            // tabItem_first
            // 
            this.tabItem_first.AttachedControl = this.tabControlPanel1;
            this.tabItem_first.Name = "tabItem_first";
            this.tabItem_first.Text = "tabItem1";
            // 
            // splitterControl1
            // 
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(0, 155);
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.Size = new System.Drawing.Size(684, 5);
            this.splitterControl1.TabIndex = 39;
            this.splitterControl1.TabStop = false;
            this.splitterControl1.Visible = false;
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.contextMenuStrip1;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grd_DataView.Location = new System.Drawing.Point(0, 160);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2});
            this.grd_DataView.Size = new System.Drawing.Size(684, 150);
            this.grd_DataView.TabIndex = 7;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            this.grd_DataView.Visible = false;
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_TagID,
            this.clm_TagName,
            this.clm_Pin2,
            this.clm_Name,
            this.clm_LastName,
            this.clm_ReadingTime});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            // 
            // clm_TagID
            // 
            this.clm_TagID.Caption = "编号";
            this.clm_TagID.Name = "clm_TagID";
            this.clm_TagID.Visible = true;
            this.clm_TagID.VisibleIndex = 0;
            this.clm_TagID.Width = 47;
            // 
            // clm_TagName
            // 
            this.clm_TagName.Caption = "名称";
            this.clm_TagName.Name = "clm_TagName";
            this.clm_TagName.Visible = true;
            this.clm_TagName.VisibleIndex = 1;
            this.clm_TagName.Width = 60;
            // 
            // clm_Pin2
            // 
            this.clm_Pin2.Caption = "人员编号";
            this.clm_Pin2.Name = "clm_Pin2";
            this.clm_Pin2.Visible = true;
            this.clm_Pin2.VisibleIndex = 2;
            this.clm_Pin2.Width = 83;
            // 
            // clm_Name
            // 
            this.clm_Name.Caption = "姓名";
            this.clm_Name.Name = "clm_Name";
            this.clm_Name.Visible = true;
            this.clm_Name.VisibleIndex = 3;
            this.clm_Name.Width = 99;
            // 
            // clm_LastName
            // 
            this.clm_LastName.Caption = "姓氏";
            this.clm_LastName.Name = "clm_LastName";
            this.clm_LastName.Visible = true;
            this.clm_LastName.VisibleIndex = 4;
            this.clm_LastName.Width = 116;
            // 
            // clm_ReadingTime
            // 
            this.clm_ReadingTime.Caption = "巡更时间";
            this.clm_ReadingTime.Name = "clm_ReadingTime";
            this.clm_ReadingTime.Visible = true;
            this.clm_ReadingTime.VisibleIndex = 5;
            this.clm_ReadingTime.Width = 206;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // GP_MapUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnl_Client);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_MapUC";
            this.Size = new System.Drawing.Size(684, 371);
            this.contextMenuStrip1.ResumeLayout(false);
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            this.pnl_Client.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tab_map)).EndInit();
            this.tab_map.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ControlMoveResize m_ControlMove = new ControlMoveResize();   //电子地图拖拽
        private System.Collections.Generic.Dictionary<int, MapInfo> m_Maps = new System.Collections.Generic.Dictionary<int, MapInfo>();
        private System.Data.DataTable m_datatable = new System.Data.DataTable();
        private System.Drawing.Size m_SiteSize = new System.Drawing.Size(11, 11);
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_add;
        private System.Windows.Forms.ToolStripMenuItem menu_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_edit;
        private System.Windows.Forms.ToolStripButton btn_delete;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        public System.Windows.Forms.ToolStrip MenuPanelEx; //左工具条
        private System.Windows.Forms.ToolStripButton btn_DelSite;
        private System.Windows.Forms.ToolStripButton btn_Save;
        private System.Windows.Forms.ToolStripSeparator spt_Manager;
        private System.Windows.Forms.ToolStripMenuItem menu_DelSite;
        private System.Windows.Forms.ToolStripMenuItem menu_showlog;    //记录列表
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btn_AddSite;
        private System.Windows.Forms.ToolStripMenuItem menu_AddSite;    //增加设备
        public DevComponents.DotNetBar.PanelEx pnl_Client;
        private System.Windows.Forms.ToolStripMenuItem menu_Save;       //保存设备
        private System.Windows.Forms.ToolStripSeparator spt_Site;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btn_ShowLog;       //显示消息列表
        private System.Windows.Forms.ToolStripButton btn_AddLine;       //增加连线
        private System.Windows.Forms.ToolStripButton btn_DelLine;
        private System.Windows.Forms.ToolStripSeparator spt_Line;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menu_AddLine;    //增加连线
        private System.Windows.Forms.ToolStripMenuItem menu_DelLine;    //删除连线
        private DevExpress.XtraGrid.GridControl grd_DataView;           //底层表
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;       //底层表
        private DevExpress.XtraGrid.Columns.GridColumn clm_TagID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_TagName;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Pin2;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Name;
        private DevExpress.XtraGrid.Columns.GridColumn clm_LastName;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevComponents.DotNetBar.TabControl tab_map;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabItem_first;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn clm_ReadingTime;

        private bool frmSub;    //是否子窗体接管
    }
}
