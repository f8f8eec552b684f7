namespace OBMEVAN.Patrol
{
    partial class UserUC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserUC));
            this.MenupanelEx = new DevComponents.DotNetBar.PanelEx();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_edit = new System.Windows.Forms.ToolStripButton();
            this.btn_del = new System.Windows.Forms.ToolStripButton();
            this.pnl_user = new DevComponents.DotNetBar.PanelEx();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.gv_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.column_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_check = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_role = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_remark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_date = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MenupanelEx.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            this.gv_contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            this.SuspendLayout();
            // 
            // MenupanelEx
            // 
            this.MenupanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.MenupanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.MenupanelEx.Controls.Add(this.toolStrip1);
            this.MenupanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.MenupanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenupanelEx.Name = "MenupanelEx";
            this.MenupanelEx.Size = new System.Drawing.Size(684, 37);
            this.MenupanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.MenupanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.MenupanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.MenupanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.MenupanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.MenupanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.MenupanelEx.Style.GradientAngle = 90;
            this.MenupanelEx.TabIndex = 0;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btn_add,
            this.btn_edit,
            this.btn_del});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 38);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip2";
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
            // btn_del
            // 
            this.btn_del.Image = ((System.Drawing.Image)(resources.GetObject("btn_del.Image")));
            this.btn_del.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btn_del.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn_del.Name = "btn_del";
            this.btn_del.Size = new System.Drawing.Size(65, 35);
            this.btn_del.Text = "删除";
            this.btn_del.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // pnl_user
            // 
            this.pnl_user.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_user.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_user.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_user.Location = new System.Drawing.Point(0, 37);
            this.pnl_user.Name = "pnl_user";
            this.pnl_user.Size = new System.Drawing.Size(684, 23);
            this.pnl_user.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_user.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_user.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_user.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_user.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_user.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_user.Style.GradientAngle = 90;
            this.pnl_user.TabIndex = 1;
            this.pnl_user.Text = "用户";
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.gv_contextMenu;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 60);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.Size = new System.Drawing.Size(684, 385);
            this.grd_DataView.TabIndex = 6;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // gv_contextMenu
            // 
            this.gv_contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu_add,
            this.menu_edit,
            this.menu_del});
            this.gv_contextMenu.Name = "gv_contextMenu";
            this.gv_contextMenu.Size = new System.Drawing.Size(95, 70);
            // 
            // menu_add
            // 
            this.menu_add.Image = global::OBMEVAN.Patrol.Properties.Resources.add;
            this.menu_add.Name = "menu_add";
            this.menu_add.Size = new System.Drawing.Size(94, 22);
            this.menu_add.Text = "新增";
            this.menu_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // menu_edit
            // 
            this.menu_edit.Image = global::OBMEVAN.Patrol.Properties.Resources.edit;
            this.menu_edit.Name = "menu_edit";
            this.menu_edit.Size = new System.Drawing.Size(94, 22);
            this.menu_edit.Text = "编辑";
            this.menu_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // menu_del
            // 
            this.menu_del.Image = global::OBMEVAN.Patrol.Properties.Resources.delete;
            this.menu_del.Name = "menu_del";
            this.menu_del.Size = new System.Drawing.Size(94, 22);
            this.menu_del.Text = "删除";
            this.menu_del.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.column_id,
            this.column_check,
            this.column_name,
            this.column_role,
            this.column_remark,
            this.column_date});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsSelection.MultiSelect = true;
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.DataView_CustomDrawColumnHeader);
            this.DataView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DataView_CustomDrawCell);
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            this.DataView.DoubleClick += new System.EventHandler(this.DataView_DoubleClick);
            // 
            // column_id
            // 
            this.column_id.Name = "column_id";
            // 
            // column_check
            // 
            this.column_check.Name = "column_check";
            this.column_check.OptionsColumn.AllowIncrementalSearch = false;
            this.column_check.OptionsColumn.AllowMove = false;
            this.column_check.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.column_check.OptionsColumn.FixedWidth = true;
            this.column_check.OptionsColumn.ShowCaption = false;
            this.column_check.OptionsFilter.AllowAutoFilter = false;
            this.column_check.OptionsFilter.AllowFilter = false;
            this.column_check.Visible = true;
            this.column_check.VisibleIndex = 0;
            this.column_check.Width = 36;
            // 
            // column_name
            // 
            this.column_name.Caption = "账号";
            this.column_name.Name = "column_name";
            this.column_name.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.column_name.Visible = true;
            this.column_name.VisibleIndex = 1;
            this.column_name.Width = 150;
            // 
            // column_role
            // 
            this.column_role.Caption = "角色";
            this.column_role.Name = "column_role";
            this.column_role.Visible = true;
            this.column_role.VisibleIndex = 2;
            this.column_role.Width = 150;
            // 
            // column_remark
            // 
            this.column_remark.Caption = "描述";
            this.column_remark.Name = "column_remark";
            this.column_remark.Visible = true;
            this.column_remark.VisibleIndex = 4;
            this.column_remark.Width = 153;
            // 
            // column_date
            // 
            this.column_date.Caption = "最近一次登录时间";
            this.column_date.Name = "column_date";
            this.column_date.Visible = true;
            this.column_date.VisibleIndex = 3;
            this.column_date.Width = 158;
            // 
            // UserUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_user);
            this.Controls.Add(this.MenupanelEx);
            this.Name = "UserUC";
            this.Size = new System.Drawing.Size(684, 445);
            this.MenupanelEx.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            this.gv_contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public DevComponents.DotNetBar.PanelEx pnl_user;
        public DevComponents.DotNetBar.PanelEx MenupanelEx;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn column_name;
        private DevExpress.XtraGrid.Columns.GridColumn column_role;
        private DevExpress.XtraGrid.Columns.GridColumn column_remark;
        private DevExpress.XtraGrid.Columns.GridColumn column_date;
        private DevExpress.XtraGrid.Columns.GridColumn column_check;
        private System.Windows.Forms.ContextMenuStrip gv_contextMenu;
        private System.Windows.Forms.ToolStripMenuItem menu_add;
        private System.Windows.Forms.ToolStripMenuItem menu_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private DevExpress.XtraGrid.Columns.GridColumn column_id;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_edit;
        private System.Windows.Forms.ToolStripButton btn_del;
    }
}
