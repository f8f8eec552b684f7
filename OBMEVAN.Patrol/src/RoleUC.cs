/*
 * Shows the authorization groups (roles) in a grid with a check box column, and lets the user add,
 * edit or delete them through toolbar buttons, a matching context menu and double-click. The
 * constructor builds the local DataTable's columns, binds the table and loads every group from
 * AuthGroupBll, creating an administrator group when none exist. Adding and editing go through a
 * modal RoleEdit dialog whose RefreshDataEvent feeds RefreshData, which changes or appends one row
 * in place rather than reloading. CheckPermission runs after load, click, filter change and
 * delete, and enables the actions from the user's permission and the checked count kept in the
 * grid's Tag.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using OBMEVAN.Data.GPModel;
using DevExpress.XtraGrid.Columns;
using OBMEVAN.Utils;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol
{
    public partial class RoleUC : UserControl
    {

        private OBMEVAN.Data.GPBLL.AuthGroupBll gbll = new OBMEVAN.Data.GPBLL.AuthGroupBll(MainForm._ia);
        private OBMEVAN.Data.GPBLL.AuthUserBll ubll = new OBMEVAN.Data.GPBLL.AuthUserBll(MainForm._ia);
        /// <summary>
        /// Bound to the grid; code reads and writes its cells by ordinal (0 id, 1 name, 2 remark, 3
        /// Checked), so the column order set in InitDataTableSet must stay as it is.
        /// </summary>
        private DataTable m_datatable = new DataTable();
        //防止在打开编辑界面时重复单击触发添加
        private bool frmSub = false;
        //防止打开编辑界面时重复双击事件
        private bool isDouble = false;

        public RoleUC()
        {
            InitializeComponent();

            try
            {
                //国际化
                initLang.LocaleForm(this, this.Name);

                DevExpressHelper.InitImageList(DataView, "column_check");

                // Must run before LoadData, which writes row[3] and binds this table to the grid.
                InitDataTableSet();
                //再加载新数据
                LoadData();

                DataView.SelectAll();
            }
            catch
            {
                // LoadData reports its own exceptions, so this warning mostly covers failures in
                // localization, image list or table setup.
                SysDialogs.Warning("SDataLoadFailed");
                return;
            }
        }

        /// <summary>
        /// 检查权限设置(1、添加、编辑、删除按钮授权，是否能根据按钮权限供用户操作。2、双击编辑权是否开启)
        /// </summary>

        private void CheckPermission()
        {
            // Without the permission, all three actions are disabled and the double-click handler
            // is detached, so double-click can no longer open the editor.
            if (!Permission.IsOwerControlPermission(Permission.SysUser))
            {
                this.btn_add.Enabled = false;
                this.btn_edit.Enabled = false;
                this.btn_del.Enabled = false;
                this.DataView.DoubleClick -= new EventHandler(this.DataView_DoubleClick);
            }
            else
            {
                int checkedCount = 0;
                // The grid's Tag holds the checked row count as text; a null Tag counts as zero.
                if (this.grd_DataView.Tag != null)
                    checkedCount = int.Parse(this.grd_DataView.Tag.ToString());

                this.btn_add.Enabled = true;
                bool canEdit = false;
                // Edit needs checkedCount to be exactly 1 and a checked row that is not the
                // administrator role; delete accepts any checkedCount above 0.
                if (m_datatable.Rows.Count > 0 && checkedCount == 1)
                {
                    // GetCheckedRowID gives an index into m_datatable.Rows, negative when none is
                    // found. Example: one checked row at index 2 with an id other than AdminRoleID
                    // enables edit; if that row is the administrator role, edit stays disabled.
                    int index = GPFunction.GetCheckedRowID(DataView);
                    if (index >= 0)
                        canEdit = int.Parse(m_datatable.Rows[index][0].ToString()) != OBMEVAN.ConfigManager.Operater.AdminRoleID;//更新时用角色ID。
                }
                this.btn_edit.Enabled = canEdit;
                this.btn_del.Enabled = m_datatable.Rows.Count > 0 && checkedCount > 0;
            }

            // The context menu mirrors the buttons, so both entry points obey the same rules.
            menu_add.Enabled = btn_add.Enabled;
            menu_edit.Enabled = btn_edit.Enabled;
            menu_del.Enabled = btn_del.Enabled;
        }

        #region 视图外观设置
        /// <summary>
        /// 初始化DataTable的对象，必须执行
        /// </summary>
        private void InitDataTableSet()
        {
            m_datatable.Columns.Add("id");
            m_datatable.Columns.Add("name");//名称
            m_datatable.Columns.Add("remark");//描述
            // Typed Boolean so the bound column holds true/false values for the check box column.
            m_datatable.Columns.Add("Checked", System.Type.GetType("System.Boolean"));

            this.column_id.FieldName = "id";
            this.column_name.FieldName = "name";
            this.column_remark.FieldName = "remark";
            this.column_check.FieldName = "Checked";

            // The key on id lets RefreshData locate an existing row with Rows.Find.
            m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["id"] };//设置主键
        }
        #endregion

        /// <summary>
        /// 加载行数据
        /// </summary>
        private void LoadData()
        {
            try
            {
                // Only rows are cleared; the columns are kept, because InitDataTableSet adds them
                // once.
                this.m_datatable.Rows.Clear();

                List<AuthGroup> list = gbll.GetModelList("");
                // With no groups at all, an administrator group is stored and the list is read
                // again, so the new row carries the id the store assigned.
                if (list == null || list.Count == 0)
                {

                    //创建默认权限
                    OBMEVAN.Data.GPModel.AuthGroup model = new OBMEVAN.Data.GPModel.AuthGroup();
                    model.name = "administrator";
                    model.Permission = "333333333333333333333333333333333333333333333333333333333";
                    model.Remark = SysDialogs.GetText("Sadministrator");
                    gbll.Add(model);

                    list = gbll.GetModelList("");//重新获得新增加记录
                }
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        DataRow newRow = m_datatable.NewRow();
                        ConvertToRow(list[i], ref newRow);
                        // Every loaded row starts unchecked.
                        newRow[3] = false;
                        m_datatable.Rows.Add(newRow);
                    }

                    // Marks the loaded rows as unchanged so the table holds no pending row states.
                    m_datatable.AcceptChanges();
                }

                // Resets the checked count before CheckPermission, so edit and delete start
                // disabled after every reload.
                this.grd_DataView.Tag = 0;//设为0为不可编辑
                grd_DataView.DataSource = m_datatable;

                CheckPermission();

                GPFunction.SetColumnHeaderChecked(DataView, -1);
                DataView.BestFitColumns();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
                return;

            }
        }

        #region 行数据处理
        /// <summary>
        /// 将数据对象Model转为DataRow对象
        /// </summary>
        /// <param name="model"></param>
        /// <param name="row"></param>
        private void ConvertToRow(AuthGroup model, ref DataRow row)
        {
            // Empty or null name and remark become "", and the id is copied as given; the Checked
            // cell is left for the caller to set.
            row[0] = model.id;
            row[1] = string.IsNullOrEmpty(model.name) ? "" : model.name;//名称
            row[2] = string.IsNullOrEmpty(model.Remark) ? "" : model.Remark;//描述
        }

        /// <summary>
        /// An id above 0 updates the existing row with that key in place, and returns quietly if no
        /// such row exists; an id of 0 or less appends a new unchecked row and focuses it. Example:
        /// an event with id 5 rewrites row 5, while one with id 0 adds a row.
        /// </summary>
        private void RefreshData(int id, object obj)
        {
            try
            {
                DataRow row;
                if (id > 0)
                {
                    row = m_datatable.Rows.Find(id);
                    if (row == null) return;
                    row.BeginEdit();
                }
                else
                {
                    row = m_datatable.NewRow();
                }

                OBMEVAN.Data.GPModel.AuthGroup model = obj as OBMEVAN.Data.GPModel.AuthGroup;
                ConvertToRow(model, ref row);

                if (id > 0)
                {
                    row.EndEdit();
                }
                else
                {
                    row[3] = false;
                    m_datatable.Rows.Add(row);
                    GPFunction.SetFocusDataRow(DataView, row);
                }

                // Commits the edit or insert so the row is not left in a modified or added state.
                m_datatable.AcceptChanges();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
                return;

            }

        }
        #endregion

        #region 事件处理
        private void frmRole_RefreshDataEvent(object sender, EventArgs e, int id, object obj)
        {
            RefreshData(id, obj);
        }

        /// <summary>
        /// The handler is attached only while the dialog is open; because ShowDialog blocks, each
        /// refresh event raised by the dialog updates the grid at once, and the handler is detached
        /// once it closes.
        /// </summary>
        private void OpenWindows(int id, String Cap)
        {
            try
            {
                //当添加或编辑时联动更新显示
                RoleEdit frm = new RoleEdit(id, Cap);
                frm.RefreshDataEvent += new GPEventHandler(frmRole_RefreshDataEvent);
                frm.ShowDialog();
                frm.RefreshDataEvent -= new GPEventHandler(frmRole_RefreshDataEvent);
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
                return;
            }
        }

        #region 数据维护主功能
        private void btn_add_Click(object sender, EventArgs e)
        {
            // frmSub is set before the modal dialog opens and cleared after it returns, so a
            // second click while it is open does nothing.
            if (frmSub) return;
            frmSub = true;
            // An id of 0 opens the dialog in add mode.
            OpenWindows(0, btn_add.Text);
            GPFunction.SetColumnHeaderChecked(DataView, -1);
            frmSub = false;
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;

            // Editing acts on the checked row, not the focused one; the administrator role is
            // refused with a warning.
            int index = GPFunction.GetCheckedRowID(DataView);
            if (index > -1)
            {
                int id = int.Parse(m_datatable.Rows[index][0].ToString());
                if (id == OBMEVAN.ConfigManager.Operater.AdminRoleID)
                {
                    SysDialogs.Warning("SCannotEdit", SysDialogs.GetText("SRole") + "(" + SysDialogs.GetText("Sadministrator") + ")");
                }
                else
                {
                    OpenWindows(id, btn_edit.Text);
                }
            }

            frmSub = false;
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            // Deletion is left to the shared helper, naming the auth_group table and its id key;
            // CheckPermission then recomputes the actions from the new count.
            GPFunction.DeleteDataViewRecord(DataView, "auth_group", "id", "", 0);
            CheckPermission();
        }
        #endregion

        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            if (isDouble) return;

            // Re-checked here as well as in CheckPermission, since this handler can still be
            // attached when the user lacks the permission.
            if (!Permission.IsOwerControlPermission(Permission.SysUser)) return;

            // When the helper returns true, the double-click is ignored and no editor opens.
            if (GPFunction.DevGridViewDoubleClick(sender)) return;

            isDouble = true;

            // Unlike the edit button, double-click uses the focused row's data source index.
            int id = int.Parse(m_datatable.Rows[DataView.GetFocusedDataSourceRowIndex()][0].ToString());
            if (id == OBMEVAN.ConfigManager.Operater.AdminRoleID)
            {
                SysDialogs.Warning("SCannotEdit", SysDialogs.GetText("SRole") + "(" + SysDialogs.GetText("Sadministrator") + ")");
            }
            else
            {
                OpenWindows(id, btn_edit.Text);
            }

            isDouble = false;
        }

        private void DataView_Click(object sender, EventArgs e)
        {
            // The helper runs first, so CheckPermission reads the count it leaves in the Tag.
            GPFunction.DevGridViewClick(sender);
            CheckPermission();

        }

        /// <summary>
        /// DataView筛选时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // As with clicks, the helper runs before CheckPermission so the permission check sees
            // the count after filtering.
            GPFunction.ColumnFilterChanged(sender);

            CheckPermission();
        }
        #endregion

        private void DataView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        private void DataView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
        }

    }
}
