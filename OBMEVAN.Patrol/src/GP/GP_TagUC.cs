/*
 * Patrol tags from TagBll appear in a grid bound to m_datatable, driven by a toolbar and a
 * right-click menu that call the same handlers. The constructor builds the table, loads two status
 * images and calls LoadData. ConvertToRow fills each row, turning the numeric style into a
 * localized name and the Active flag into one of those images. GP_TagEdit, opened by OpenWindows,
 * reports each save through RefreshDataEvent, and RefreshData then updates or appends a single
 * row. CheckPermission sets toolbar and menu states from the TagManager permission, the row count
 * and the tick count in the grid's Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    public class GP_TagUC : System.Windows.Forms.UserControl
    {
        private System.Data.DataTable m_datatable = new DataTable();
        /// <summary>
        /// Created with MainForm._ia at construction and used here only by LoadData.
        /// </summary>
        private OBMEVAN.Data.GPBLL.GP_Tag TagBll = new OBMEVAN.Data.GPBLL.GP_Tag(MainForm._ia);

        /// <summary>
        /// Read once in the constructor; null when the file is missing or unreadable, in which case
        /// ConvertToRow leaves the Active cell as it was.
        /// </summary>
        private byte[] m_enableImg;
        private byte[] m_disableImg;
        /// <summary>
        /// frmSub guards the add, edit and log dialogs, while isDouble separately guards the editor
        /// opened by a double-click.
        /// </summary>
        private bool frmSub = false;
        private bool isDouble = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menu_add;
        private System.Windows.Forms.ToolStripMenuItem menu_edit;
        private System.Windows.Forms.ToolStripMenuItem menu_del;
        private System.Windows.Forms.ToolStripButton btn_add;
        private System.Windows.Forms.ToolStripButton btn_edit;
        private System.Windows.Forms.ToolStripButton btn_delete;
        public DevComponents.DotNetBar.PanelEx pnl_Interlock;
        private DevExpress.XtraGrid.GridControl grd_DataView;
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_ID;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_Name;
        public System.Windows.Forms.ToolStrip MenuPanelEx;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_Checked;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_SN;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_Style;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_Active;
        private DevExpress.XtraGrid.Columns.GridColumn clm_Tag_StyleName;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.ToolStripButton btn_Export;
        private System.Windows.Forms.ToolStripButton btn_ShowLog;
        private System.Windows.Forms.ToolStripSeparator spt_Manager;
        private System.Windows.Forms.ToolStripMenuItem menu_export;
        private System.Windows.Forms.ToolStripMenuItem menu_showlog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        public GP_TagUC()
        {
            InitializeComponent();
            try
            {
                DevExpressHelper.InitImageList(this.DataView, "clm_Tag_Checked");
                InitDataTableSet();
                // Images must be loaded before LoadData, because ConvertToRow reads them while
                // filling rows.
                m_enableImg = getImageByte(Application.StartupPath + "\\img\\devEnable.gif");
                m_disableImg = getImageByte(Application.StartupPath + "\\img\\devDisable.gif"); 
                ConfigManager.initLang.LocaleForm(this, this.Name);

                LoadData();
            }
            catch
            {
                // LoadData handles its own errors, so this only runs when an earlier setup step
                // throws. Buttons still get their permission state.
                CheckPermission();
                OBMEVAN.Utils.SysDialogs.Warning("SDataLoadFailed");
            }
        }

        private void CheckPermission()
        {
            // Without TagManager every toolbar action except the log is turned off and the grid's
            // double-click handler is removed. Removing it again on later calls has no effect.
            if(!Permission.IsOwerControlPermission(Permission.TagManager))
            {
                this.btn_add.Enabled = false;
                this.btn_edit.Enabled = false;
                this.btn_delete.Enabled = false;
                this.btn_Export.Enabled = false;
                this.DataView.DoubleClick -= new System.EventHandler(this.DataView_DoubleClick);
            }
            else
            {
                int checkedCount = 0;
                if(grd_DataView.Tag != null)
                {
                    // Parse throws if Tag holds anything other than integer text. Edit needs
                    // exactly 1 and delete accepts any positive value, so edit stays off when
                    // several rows are marked.
                    checkedCount = int.Parse(grd_DataView.Tag.ToString());
                }
                this.btn_add.Enabled = true;
                // Example: 5 rows with 1 ticked enables edit, delete and export; with 0 ticked
                // only add and export are on.
                this.btn_edit.Enabled = m_datatable.Rows.Count > 0 && checkedCount == 1;
                this.btn_delete.Enabled = m_datatable.Rows.Count > 0 && checkedCount > 0;
                this.btn_Export.Enabled = m_datatable.Rows.Count > 0;
            }
            // The context menu mirrors the toolbar, so these must run after the button states are
            // settled on both paths.
            this.menu_add.Enabled = this.btn_add.Enabled;
            this.menu_edit.Enabled = this.btn_edit.Enabled;
            this.menu_del.Enabled = this.btn_delete.Enabled;
            this.menu_export.Enabled = this.btn_Export.Enabled;
        }

        private void InitDataTableSet()
        {
            // Column order is fixed because ConvertToRow and the row[0] writes address cells by
            // index 0 to 6, not by name.
            m_datatable.Columns.Add("Checked", System.Type.GetType("System.Boolean"));
            m_datatable.Columns.Add("TagID", System.Type.GetType("System.Int32"));
            m_datatable.Columns.Add("TagName");
            m_datatable.Columns.Add("TagSN");
            m_datatable.Columns.Add("Style");
            m_datatable.Columns.Add("StyleName");
            // Active holds raw image bytes rather than a flag, and the picture editor on that grid
            // column displays them.
            m_datatable.Columns.Add("Active", System.Type.GetType("System.Byte[]"));

            this.clm_Tag_Checked.FieldName = "Checked";
            this.clm_Tag_ID.FieldName = "TagID";
            this.clm_Tag_Name.FieldName = "TagName";
            this.clm_Tag_SN.FieldName = "TagSN";
            this.clm_Tag_Style.FieldName = "Style";
            this.clm_Tag_StyleName.FieldName = "StyleName";
            this.clm_Tag_Active.FieldName = "Active";

            // TagID as primary key is what lets RefreshData locate an edited row with Rows.Find.
            m_datatable.PrimaryKey = new DataColumn[] {m_datatable.Columns["TagID"]};
        }

        /// <summary>
        /// 读取图片，以二进制形式返回
        /// </summary>
        private byte[] getImageByte(string imagePath)
        {
            try
            {
                // Returns null for a missing file or any read error. Callers treat null as "no
                // image".
                if(!string.IsNullOrEmpty(imagePath) && System.IO.File.Exists(imagePath))
                {
                    FileStream files = new FileStream(imagePath, FileMode.Open);
                    // The buffer is sized to the whole file, so a 2048-byte image gives a
                    // 2048-element array.
                    byte[] imgByte = new byte[files.Length];
                    // A single Read call is relied on to fill the whole buffer.
                    files.Read(imgByte, 0, imgByte.Length);
                    files.Close();
                    return imgByte;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        private void LoadData()
        {
            try
            {
                // A null list leaves the table cleared but still bound, so the grid is empty and
                // edit, delete and export turn off.
                System.Collections.Generic.List<OBMEVAN.Data.GPModel.GP_Tag> list = TagBll.GetModelList("");

                
                m_datatable.Rows.Clear();
                if(list != null){
                    for(int i = 0; i < list.Count; i ++){
                        System.Data.DataRow row = m_datatable.NewRow();
                        ConvertToRow(list[i],ref row);
                        // Column 0 is Checked. ConvertToRow skips it, so each loaded row starts
                        // unticked here.
                        row[0] = false;
                        m_datatable.Rows.Add(row);
                    }
                    // Marks the loaded rows as unchanged, so the table starts with no pending
                    // edits.
                    m_datatable.AcceptChanges();
                }
                // Reset to 0 before CheckPermission so edit and delete start disabled after every
                // reload.
                grd_DataView.Tag = 0;
                grd_DataView.DataSource = m_datatable;

                CheckPermission();
                GPFunction.SetColumnHeaderChecked(this.DataView, -1);
                // Sizes the columns to their content once the data is bound.
                this.DataView.BestFitColumns();
            }
            catch(Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }

        private void ConvertToRow(OBMEVAN.Data.GPModel.GP_Tag model,ref System.Data.DataRow row)
        {
            // Written as text, but the column is Int32, so a non-numeric value would throw here.
            row[1] = model.TagID.ToString();
            row[2] = model.TagName;
            row[3] = model.TagSN;
            // Column 4 keeps the raw style number as text and column 5 its localized name; style
            // 2, for example, stores "2" and the SAccMachine text.
            row[4] = model.Style.ToString();
            switch (model.Style)
            {
                case 0:
                    row[5] = OBMEVAN.Utils.SysDialogs.GetText("SAddressCard");
                    break;
                case 1:
                    row[5] = OBMEVAN.Utils.SysDialogs.GetText("SAttMachine");
                    break;
                case 2:
                    row[5] = OBMEVAN.Utils.SysDialogs.GetText("SAccMachine");
                    break;
                // Unknown style values show the same text as style 0.
                default:
                    row[5] = OBMEVAN.Utils.SysDialogs.GetText("SAddressCard");
                    break;
            }
            // If the matching image failed to load, the cell is left untouched. A reused row then
            // keeps its previous image, and a new row stays empty.
            if (model.Active && m_enableImg != null)
            {
                row[6] = m_enableImg;
            }
            else if (!model.Active && m_disableImg != null)
            {
                row[6] = m_disableImg;
            }
            
        }

        private void RefreshData(int id,object obj)
        {
            try
            {
                System.Data.DataRow row;
                // A positive id updates the existing row. Zero or less adds a new one. An id that
                // is no longer in the table is ignored.
                if (id > 0)
                {
                    // Find searches the TagID primary key, so an int id matches the Int32 column.
                    row = m_datatable.Rows.Find(id);
                    if (row == null)
                    {
                        return;
                    }
                    // BeginEdit holds the cell writes as one pending edit until EndEdit below, so
                    // the row's change events and checks happen once, not once per cell.
                    row.BeginEdit();
                }
                else
                {
                    row = m_datatable.NewRow();
                }
                // A non-GP_Tag object gives null here. ConvertToRow then throws, and the catch
                // below reports it.
                OBMEVAN.Data.GPModel.GP_Tag model = obj as OBMEVAN.Data.GPModel.GP_Tag;
                ConvertToRow(model, ref row);
                if (id > 0)
                {
                    row.EndEdit();
                }
                else
                {
                    // New rows start unchecked, matching the rows from LoadData.
                    row[0] = false;
                    m_datatable.Rows.Add(row);
                    GPFunction.SetFocusDataRow(DataView, row);
                }
                // Commits the add or edit so the table keeps no pending changes, as after
                // LoadData.
                m_datatable.AcceptChanges();
            }
            catch(Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }


        private void frm_RefreshDataEvent(object sender, EventArgs e, int id,object obj)
        {
            // Matches the GPEventHandler signature that GP_TagEdit's event uses, and ignores
            // sender and e.
            RefreshData(id, obj);
        }

        /// <summary>
        /// Has no guard of its own: the add and edit handlers set frmSub and the double-click
        /// handler sets isDouble before calling it.
        /// </summary>
        private void OpenWindows(int id,string Cap)
        {
            try
            {
                GP_TagEdit frm = new GP_TagEdit(id,Cap);
                // ShowDialog blocks until the editor closes, so the handler is only attached while
                // the dialog is open.
                frm.RefreshDataEvent+=new GPEventHandler(frm_RefreshDataEvent);
                frm.ShowDialog();
                // Detached after the modal dialog returns; a new delegate for the same method and
                // target compares equal, so the one added above is removed.
                frm.RefreshDataEvent-=new GPEventHandler(frm_RefreshDataEvent);
            }
            catch(Exception ex)
            {
                OBMEVAN.Utils.SysDialogs.Except(ex.Message);
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // Guards against a second dialog being opened by repeated clicks from the button or
            // the menu.
            if(frmSub) { return; }
            frmSub = true;
            OpenWindows(0, btn_add.Text);
            GPFunction.SetColumnHeaderChecked(this.DataView, -1);
            // Cleared only after the modal editor has closed, since OpenWindows blocks in
            // ShowDialog.
            frmSub = false;
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            if(frmSub) { return; }
            frmSub = true;
            int chkRowID = GPFunction.GetCheckedRowID(DataView);
            if(chkRowID > -1)
            {
                // The checked index is used directly as a row position in m_datatable.
                int tagID = int.Parse(m_datatable.Rows[chkRowID][1].ToString());
                OpenWindows(tagID, btn_edit.Text);
            }
            frmSub = false;
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            GPFunction.DeleteDataViewRecord(this.DataView, "GP_Tag", "TagID", "", 0);
            // The row count may have changed, so the button states are recalculated.
            CheckPermission();
        }

        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            // isDouble is true only while this handler's OpenWindows call runs, so a nested
            // double-click returns at once.
            if(isDouble) {return;}
            // Checked again because the handler is only detached when CheckPermission runs without
            // permission.
            if(!Permission.IsOwerControlPermission(Permission.TagManager))
            {
                return;
            }
            // The editor opens only when DevGridViewDoubleClick returns false.
            if(!GPFunction.DevGridViewDoubleClick(sender))
            {
                isDouble = true;
                // GetFocusedDataSourceRowIndex gives the focused row's position in m_datatable, so
                // a sorted or filtered grid still picks the right tag.
                int id = int.Parse(m_datatable.Rows[this.DataView.GetFocusedDataSourceRowIndex()]["TagID"].ToString());
                OpenWindows(id,btn_edit.Text);
                isDouble = false;
            }
        }

        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            // A click can change which rows are marked, so the button states follow it.
            CheckPermission();
        }

        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            // Button states are recomputed after GPFunction.ColumnFilterChanged has run on the
            // view.
            CheckPermission();
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            // Year, then two-digit month, day, hour and minute, then seconds unpadded. Second 5
            // therefore ends the name in "5", not "05".
            string fileName = pnl_Interlock.Text + "_" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + DateTime.Now.Hour.ToString("00") +
                                   DateTime.Now.Minute.ToString("00") + DateTime.Now.Second;
            DevExpressHelper.OutData(DataView, fileName);
        }

        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if(frmSub) { return; }
            frmSub = true; 
            // Shares frmSub with add and edit, so the log viewer cannot open while one of their
            // editors is up, and no second log viewer can open.
            LogsInfoForm frm = new LogsInfoForm("GP_Tag");
            frm.ShowDialog();
            
            frmSub = false;
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu created with it in InitializeComponent, so
            // disposing the container disposes the menu as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu, toolbar, header panel and grid. Columns get no FieldName here,
        /// because InitDataTableSet assigns them. Only the Checked, ID, name and SN columns are
        /// made visible, so the style, style name and Active columns start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GP_TagUC));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu_add = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_edit = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_del = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menu_export = new System.Windows.Forms.ToolStripMenuItem();
            this.menu_showlog = new System.Windows.Forms.ToolStripMenuItem();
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
            this.clm_Tag_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Tag_ID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Tag_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Tag_SN = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Tag_Style = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Tag_StyleName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clm_Tag_Active = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.contextMenuStrip1.SuspendLayout();
            this.MenuPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            this.SuspendLayout();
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
            this.menu_add.Image = OBMEVAN.Patrol.Properties.Resources.@add;
            this.menu_add.Name = "menu_add";
            this.menu_add.Size = new System.Drawing.Size(152, 22);
            this.menu_add.Text = "新增";
            this.menu_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // menu_edit
            // 
            this.menu_edit.Image = OBMEVAN.Patrol.Properties.Resources.edit;
            this.menu_edit.Name = "menu_edit";
            this.menu_edit.Size = new System.Drawing.Size(152, 22);
            this.menu_edit.Text = "编辑";
            this.menu_edit.Click += new System.EventHandler(this.btn_edit_Click);
            // 
            // menu_del
            // 
            this.menu_del.Image = OBMEVAN.Patrol.Properties.Resources.delete;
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
            this.menu_export.Image = OBMEVAN.Patrol.Properties.Resources.Export;
            this.menu_export.Name = "menu_export";
            this.menu_export.Size = new System.Drawing.Size(152, 22);
            this.menu_export.Text = "导出";
            this.menu_export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // menu_showlog
            // 
            this.menu_showlog.Image = OBMEVAN.Patrol.Properties.Resources.Log_Entries;
            this.menu_showlog.Name = "menu_showlog";
            this.menu_showlog.Size = new System.Drawing.Size(152, 22);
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
            this.pnl_Interlock.Text = "地点管理";
            // 
            // grd_DataView
            // 
            this.grd_DataView.ContextMenuStrip = this.contextMenuStrip1;
            this.grd_DataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grd_DataView.Location = new System.Drawing.Point(0, 61);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.grd_DataView.Size = new System.Drawing.Size(684, 310);
            this.grd_DataView.TabIndex = 6;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clm_Tag_Checked,
            this.clm_Tag_ID,
            this.clm_Tag_Name,
            this.clm_Tag_SN,
            this.clm_Tag_Style,
            this.clm_Tag_StyleName,
            this.clm_Tag_Active});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            this.DataView.DoubleClick += new System.EventHandler(this.DataView_DoubleClick);
            // 
            // clm_Tag_Checked
            // 
            this.clm_Tag_Checked.Name = "clm_Tag_Checked";
            this.clm_Tag_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.clm_Tag_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clm_Tag_Checked.OptionsColumn.FixedWidth = true;
            this.clm_Tag_Checked.OptionsColumn.ShowCaption = false;
            this.clm_Tag_Checked.OptionsFilter.AllowAutoFilter = false;
            this.clm_Tag_Checked.OptionsFilter.AllowFilter = false;
            this.clm_Tag_Checked.Visible = true;
            this.clm_Tag_Checked.VisibleIndex = 0;
            this.clm_Tag_Checked.Width = 36;
            // 
            // clm_Tag_ID
            // 
            this.clm_Tag_ID.Caption = "编号";
            this.clm_Tag_ID.MinWidth = 72;
            this.clm_Tag_ID.Name = "clm_Tag_ID";
            this.clm_Tag_ID.Visible = true;
            this.clm_Tag_ID.VisibleIndex = 1;
            this.clm_Tag_ID.Width = 78;
            // 
            // clm_Tag_Name
            // 
            this.clm_Tag_Name.Caption = "名称";
            this.clm_Tag_Name.MinWidth = 80;
            this.clm_Tag_Name.Name = "clm_Tag_Name";
            this.clm_Tag_Name.Visible = true;
            this.clm_Tag_Name.VisibleIndex = 2;
            this.clm_Tag_Name.Width = 151;
            // 
            // clm_Tag_SN
            // 
            this.clm_Tag_SN.Caption = "卡号";
            this.clm_Tag_SN.MinWidth = 80;
            this.clm_Tag_SN.Name = "clm_Tag_SN";
            this.clm_Tag_SN.Visible = true;
            this.clm_Tag_SN.VisibleIndex = 3;
            this.clm_Tag_SN.Width = 148;
            // 
            // clm_Tag_Style
            // 
            this.clm_Tag_Style.Caption = "类型ID";
            this.clm_Tag_Style.Name = "clm_Tag_Style";
            this.clm_Tag_Style.OptionsFilter.AllowFilter = false;
            this.clm_Tag_Style.Width = 150;
            // 
            // clm_Tag_StyleName
            // 
            this.clm_Tag_StyleName.Caption = "地点类型";
            this.clm_Tag_StyleName.MinWidth = 72;
            this.clm_Tag_StyleName.Name = "clm_Tag_StyleName";
            this.clm_Tag_StyleName.Width = 72;
            // 
            // clm_Tag_Active
            // 
            this.clm_Tag_Active.Caption = "激活";
            this.clm_Tag_Active.ColumnEdit = this.repositoryItemPictureEdit1;
            this.clm_Tag_Active.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.clm_Tag_Active.Name = "clm_Tag_Active";
            this.clm_Tag_Active.OptionsColumn.FixedWidth = true;
            this.clm_Tag_Active.Width = 48;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // GP_TagUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grd_DataView);
            this.Controls.Add(this.pnl_Interlock);
            this.Controls.Add(this.MenuPanelEx);
            this.Name = "GP_TagUC";
            this.Size = new System.Drawing.Size(684, 371);
            this.contextMenuStrip1.ResumeLayout(false);
            this.MenuPanelEx.ResumeLayout(false);
            this.MenuPanelEx.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
