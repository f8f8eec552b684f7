namespace OBMEVAN.Patrol.GP
{
    partial class GP_UserUC
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_delete;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Data_Pin2;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Data_Name;
        public System.Windows.Forms.ToolStrip MenuPanelEx;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Data_Checked;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Data_LastName;
        private System.Windows.Forms.ToolStripSeparator spt_Manager;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Data_TempTotal;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Data_CardNo;
        private System.Windows.Forms.ToolStripButton btn_Export;
        private System.Windows.Forms.ToolStripButton btn_ShowLog;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_add;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menu_export;
        private System.Windows.Forms.ToolStripMenuItem menu_showlog;
        private System.Windows.Forms.ToolStripButton btn_Select;
        private System.Windows.Forms.ToolStripMenuItem menu_Select;
        private System.Windows.Forms.ToolStripButton btn_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_edit;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_UserUC));
            this.MenuPanelEx = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_edit = new System.Windows.Forms.ToolStripButton();
            this.btn_Select = new System.Windows.Forms.ToolStripButton();
            this.btn_delete = new System.Windows.Forms.ToolStripButton();
            this.spt_Manager = new System.Windows.Forms.ToolStripSeparator();
            this.btn_Export = new System.Windows.Forms.ToolStripButton();
            this.btn_ShowLog = new System.Windows.Forms.ToolStripButton();
            this.pnl_Interlock = new DevComponents.DotNetBar.PanelEx();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_Select = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_showlog = new System.Windows.Forms.ToolStripMenuItem();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clm_Data_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Data_Pin2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Data_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Data_LastName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Data_TempTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Data_CardNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.MenuPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // MenuPanelEx
            // 
            this.MenuPanelEx.AutoSize = false;
            this.MenuPanelEx.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_add,
            this.btn_edit,
            this.btn_Select,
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
            this.btn_edit.Image = ((System.Drawing.Image)(resources.GetObject("btn_edit.Image")));
            this.btn_edit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_edit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new System.Drawing.Size(65, 35);
            this.btn_edit.Text = "编辑";
            this.btn_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // btn_Select
            // 
            this.btn_Select.Image = global::OBMEVAN.Patrol.Properties.Resources.editIP;
            this.btn_Select.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_Select.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_Select.Name = "btn_Select";
            this.btn_Select.Size = new System.Drawing.Size(49, 35);
            this.btn_Select.Text = "选择";
            this.btn_Select.Visible = false;
            this.btn_Select.Click += new System.EventHandler(this.btn_Select_Click);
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
            this.pnl_Interlock.Text = "巡更人员";
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.contextMenuStrip1;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 61);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2});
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
            this.menu_Select,
            this.menu_del,
            this.toolStripSeparator1,
            this.menu_export,
            this.menu_showlog});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 142);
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
            // menu_Select
            // 
            this.menu_Select.Image = global::OBMEVAN.Patrol.Properties.Resources.editIP;
            this.menu_Select.Name = "menu_Select";
            this.menu_Select.Size = new System.Drawing.Size(152, 22);
            this.menu_Select.Text = "选择";
            this.menu_Select.Click += new System.EventHandler(this.btn_Select_Click);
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
            this.clm_Data_Checked,
            this.clm_Data_Pin2,
            this.clm_Data_Name,
            this.clm_Data_LastName,
            this.clm_Data_TempTotal,
            this.clm_Data_CardNo});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            this.DataView.DoubleClick += new System.EventHandler(this.DataView_DoubleClick);
            // 
            // clm_Data_Checked
            // 
            this.clm_Data_Checked.Name = "clm_Data_Checked";
            this.clm_Data_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Data_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Data_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Data_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Data_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Data_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Data_Checked.Visible = true;
            this.clm_Data_Checked.VisibleIndex = 0;
            this.clm_Data_Checked.Width = 36;
            // 
            // clm_Data_Pin2
            // 
            this.clm_Data_Pin2.Caption = "人员编号";
            this.clm_Data_Pin2.MinWidth = 72;
            this.clm_Data_Pin2.Name = "clm_Data_Pin2";
            this.clm_Data_Pin2.Visible = true;
            this.clm_Data_Pin2.VisibleIndex = 1;
            this.clm_Data_Pin2.Width = 72;
            // 
            // clm_Data_Name
            // 
            this.clm_Data_Name.Caption = "姓名";
            this.clm_Data_Name.MinWidth = 100;
            this.clm_Data_Name.Name = "clm_Data_Name";
            this.clm_Data_Name.Visible = true;
            this.clm_Data_Name.VisibleIndex = 2;
            this.clm_Data_Name.Width = 184;
            // 
            // clm_Data_LastName
            // 
            this.clm_Data_LastName.Caption = "姓氏";
            this.clm_Data_LastName.MinWidth = 100;
            this.clm_Data_LastName.Name = "clm_Data_LastName";
            this.clm_Data_LastName.Visible = true;
            this.clm_Data_LastName.VisibleIndex = 3;
            this.clm_Data_LastName.Width = 183;
            // 
            // clm_Data_TempTotal
            // 
            this.clm_Data_TempTotal.Caption = "指纹数";
            this.clm_Data_TempTotal.MinWidth = 72;
            this.clm_Data_TempTotal.Name = "clm_Data_TempTotal";
            this.clm_Data_TempTotal.Visible = true;
            this.clm_Data_TempTotal.VisibleIndex = 4;
            this.clm_Data_TempTotal.Width = 72;
            // 
            // clm_Data_CardNo
            // 
            this.clm_Data_CardNo.Caption = "卡号";
            this.clm_Data_CardNo.MinWidth = 80;
            this.clm_Data_CardNo.Name = "clm_Data_CardNo";
            this.clm_Data_CardNo.Visible = true;
            this.clm_Data_CardNo.VisibleIndex = 5;
            this.clm_Data_CardNo.Width = 100;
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
            // GP_UserUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_UserUC";
            this.Size = new System.Drawing.Size(684, 371);
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
