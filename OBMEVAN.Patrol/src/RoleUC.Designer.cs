namespace OBMEVAN.Patrol
{
    partial class RoleUC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OBMEVAN.Patrol.RoleUC));
            this.MenupanelEx = new DevComponents.DotNetBar.PanelEx();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btn_add = new System.Windows.Forms.ToolStripButton();
            this.btn_edit = new System.Windows.Forms.ToolStripButton();
            this.btn_del = new System.Windows.Forms.ToolStripButton();
            this.pnl_role = new DevComponents.DotNetBar.PanelEx();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.gv_contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.column_id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_check = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_remark = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.MenupanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.MenupanelEx.Controls.Add(this.toolStrip1);
            this.MenupanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.MenupanelEx.Location = new System.Drawing.Point(0, 0);
            this.MenupanelEx.Name = "MenupanelEx";
            this.MenupanelEx.Size = new System.Drawing.Size(684, 37);
            // 
            // 
            // 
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
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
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
            // pnl_role
            // 
            this.pnl_role.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_role.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.pnl_role.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_role.Location = new System.Drawing.Point(0, 37);
            this.pnl_role.Name = "pnl_role";
            this.pnl_role.Size = new System.Drawing.Size(684, 23);
            // 
            // 
            // 
            this.pnl_role.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_role.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_role.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_role.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_role.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_role.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_role.Style.GradientAngle = 90;
            this.pnl_role.TabIndex = 1;
            this.pnl_role.Text = "角色";
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.gv_contextMenu;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 60);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.Size = new System.Drawing.Size(684, 236);
            this.grd_DataView.TabIndex = 5;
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
            this.column_remark});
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
            this.column_check.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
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
            this.column_name.Caption = "角色";
            this.column_name.Name = "column_name";
            this.column_name.Visible = true;
            this.column_name.VisibleIndex = 1;
            this.column_name.Width = 303;
            // 
            // column_remark
            // 
            this.column_remark.Caption = "描述";
            this.column_remark.Name = "column_remark";
            this.column_remark.Visible = true;
            this.column_remark.VisibleIndex = 2;
            this.column_remark.Width = 308;
            // 
            // RoleUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_role);
            this.Controls.Add(this.MenupanelEx);
            this.Name = "RoleUC";
            this.Size = new System.Drawing.Size(684, 296);
            this.MenupanelEx.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            this.gv_contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public DevComponents.DotNetBar.PanelEx MenupanelEx;
        public DevComponents.DotNetBar.PanelEx pnl_role;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn column_name;
        private DevExpress.XtraGrid.Columns.GridColumn column_remark;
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
