/*
 * Lists user accounts in a grid and opens an edit dialog to add or change them. The constructor
 * builds the DataTable schema, loads roles into m_roles, fills the table from AuthUserBll and
 * binds it to the grid. Dialog results come back through RefreshDataEvent into RefreshData, which
 * updates or appends one row instead of reloading everything. After each load, click, filter
 * change or delete, CheckPermission recomputes which toolbar buttons and matching context menu
 * items are enabled, using the current user's permission, the checked-row count held in the grid's
 * Tag and the selected account name.
 */
using System;
using System.Collections.Generic;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPBLL;
using System.Windows.Forms;
using System.Data;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    public partial class UserUC : UserControl
    {
        /// <summary>
        /// Business object for user rows, created with the shared MainForm._ia instance when the
        /// control is constructed.
        /// </summary>
        private AuthUserBll bll = new AuthUserBll(MainForm._ia);
        /// <summary>
        /// Grid data source; column order is fixed by InitDataTableSet, and the code reads cells by
        /// index (0 id, 1 name, 5 Checked).
        /// </summary>
        private DataTable m_datatable = new DataTable();
        /// <summary>
        /// Role id to group lookup, filled by InitGroup and read by ConvertToRow to turn a RoleID
        /// into a display name.
        /// </summary>
        private Dictionary<int, AuthGroup> m_roles = new Dictionary<int, AuthGroup>();

        public UserUC()
        {
            InitializeComponent();

            try
            {
                //设置多语言
                initLang.LocaleForm(this, this.Name);

                //初始化,将checkbox放在第一列
                DevExpressHelper.InitImageList(DataView, "column_check");
                // InitGroup must run before LoadData, because ConvertToRow looks up role names in
                // m_roles.
                InitDataTableSet();
                InitGroup();
                LoadData();
                // Any exception from the steps above is caught here and only reported as a
                // warning, so the control can still appear with a partly built grid.
                DataView.SelectAll();
            }
            catch
            {
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        #region 权限
        /// <summary>
        /// Sets the enabled state of add, edit and delete, then copies it onto the three context
        /// menu items so both entry points always agree.
        /// </summary>
        private void CheckPermission()
        {
            if (!Permission.IsOwerControlPermission(Permission.SysUser))
            {
                btn_add.Enabled = false;
                btn_edit.Enabled = false;
                btn_del.Enabled = false;

                // Unhooks double-click editing for users without permission. DataView_DoubleClick
                // also re-checks permission on its own.
                this.DataView.DoubleClick -= new EventHandler(DataView_DoubleClick);
            }
            else
            {
                int checkedCount = 0;
                if (this.grd_DataView.Tag != null)
                {
                    // Edit needs exactly one checked row (checkedCount == 1), while delete accepts
                    // any count above zero.
                    checkedCount = int.Parse(this.grd_DataView.Tag.ToString());
                }

                btn_add.Enabled = true;
                bool canEdit = false;
                if (m_datatable.Rows.Count > 0 && checkedCount == 1)
                {
                    int rowIndex = GPFunction.GetCheckedRowID(DataView);
                    if (rowIndex >= 0)
                    {
                        // Cell 1 is the account name; it is lowercased so the comparison below
                        // ignores case.
                        string name = m_datatable.Rows[rowIndex][1].ToString().ToLower();

                        // Editing is refused for the "admin" account and for the signed-in user's
                        // own account, e.g. signed in as "Bob" with row "bob" checked gives
                        // canEdit false.
                        canEdit = (name != "admin" && name != Operater.SysUserInfo.username.ToLower());
                    }
                }
                btn_edit.Enabled = canEdit ;
                // Delete only needs at least one checked row and a non-empty table.
                btn_del.Enabled = m_datatable.Rows.Count > 0 && checkedCount > 0;
            }

            menu_add.Enabled = btn_add.Enabled;
            menu_edit.Enabled = btn_edit.Enabled;
            menu_del.Enabled = btn_del.Enabled;
        }
        #endregion

        //DataTable初始化
        private void InitDataTableSet()
        {
            //grid操作数据源
            m_datatable.Columns.Add("id");
            // Columns added without a type hold strings; only Checked is declared Boolean.
            m_datatable.Columns.Add("name");
            m_datatable.Columns.Add("remark");
            // Despite its name, this column receives the role's name from ConvertToRow, not its
            // id, and column_role displays it.
            m_datatable.Columns.Add("roleId");
            m_datatable.Columns.Add("lastdate");
            m_datatable.Columns.Add("Checked", Type.GetType("System.Boolean"));

            this.column_id.FieldName = "id";
            this.column_name.FieldName = "name";
            this.column_remark.FieldName = "remark";
            this.column_date.FieldName = "lastdate";
            this.column_role.FieldName = "roleId";
            this.column_check.FieldName = "Checked";

            // The primary key on id is what lets RefreshData find an existing row with Rows.Find.
            m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["id"] };
        }

        //角色列表
        private void InitGroup()
        {
            try
            {
                m_roles.Clear();
                AuthGroupBll gbll = new AuthGroupBll(MainForm._ia);
                List<AuthGroup> list = gbll.GetModelList("");
                //默认时
                if (list == null || list.Count == 0)
                {
                    AuthGroup model = new AuthGroup();
                    model.name = "administrator";
                    model.Permission = "333333333333333333333333333333333333333333333333333333333";
                    model.Remark = SysDialogs.GetText("Sadministrator");

                    gbll.Add(model);

                    list = gbll.GetModelList("");
                }

                if (list != null && list.Count > 0)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Duplicate ids in the returned list are skipped; the first group with a
                        // given id wins.
                        if (m_roles.ContainsKey(list[i].id) == false)
                        {
                            m_roles.Add(list[i].id, list[i]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SysDialogs.Except(e.Message);
            }
        }

        //加载数据
        private void LoadData()
        {
            try
            {
                m_datatable.Rows.Clear();
                List<AuthUser> list = bll.GetModelList("");
                if (list != null)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        DataRow dr = m_datatable.NewRow();
                        ConvertToRow(list[i], ref dr);
                        // Every loaded row starts unchecked.
                        dr[5] = false;
                        m_datatable.Rows.Add(dr);
                    }
                    // Marks all rows Unchanged so the table carries no pending additions after a
                    // load.
                    m_datatable.AcceptChanges();
                }

                // Resets the checked count to zero before CheckPermission runs, so edit and delete
                // start disabled after every reload.
                grd_DataView.Tag = 0;
                grd_DataView.DataSource = m_datatable;

                //权限设置
                CheckPermission();

                GPFunction.SetColumnHeaderChecked(DataView, -1);
                DataView.BestFitColumns();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        //转换对象
        private void ConvertToRow(AuthUser model, ref DataRow row)
        {
            row[0] = model.id;
            if (string.IsNullOrEmpty(model.username))
            {
                row[1] = "";
            }
            else
            {
                row[1] = model.username;
            }
            if (string.IsNullOrEmpty(model.Remark))
            {
                row[2] = "";
            }
            else
            {
                row[2] = model.Remark;
            }

            // If RoleID has no match, cell 3 is left as it was: DBNull on a new row, the previous
            // role name on an edited one.
            if (m_roles.ContainsKey(model.RoleID))
            {
                row[3] = m_roles[model.RoleID].name;
            }

            // A missing last_login becomes DBNull so the date column shows an empty cell.
            row[4] = model.last_login.HasValue ? (object)model.last_login.Value : DBNull.Value;
        }

        //刷新数据
        private void RefreshData(int id, object obj)
        {
            try
            {
                DataRow row;
                // A positive id means the dialog edited an existing user; zero or less means a new
                // user to append.
                if (id > 0)
                {
                    row = m_datatable.Rows.Find(id);
                    // An id not present in the table is ignored silently.
                    if (row == null) return;
                    row.BeginEdit();
                }
                else
                {
                    row = m_datatable.NewRow();
                }
                AuthUser model = obj as AuthUser;
                ConvertToRow(model, ref row);
                if (id > 0)
                {
                    row.EndEdit();
                }
                else
                {
                    row[5] = false;
                    m_datatable.Rows.Add(row);
                    // Moves grid focus to the newly added row.
                    GPFunction.SetFocusDataRow(DataView, row);
                }
                m_datatable.AcceptChanges();
            }
            catch (Exception e)
            {
                SysDialogs.Except(e.Message);
            }
        }

        //修改后刷新列表
        private void frmUser_RefreshDataEvent(object sender, EventArgs e, int id, object obj)
        {
            // Forwards the dialog's id and model to RefreshData.
            RefreshData(id, obj);
        }

        //增加，修改窗体
        private void OpenWindows(int id, string Cap)
        {
            try
            {
                OBMEVAN.Patrol.system.UserEdit uc = new OBMEVAN.Patrol.system.UserEdit(id, Cap);
                uc.RefreshDataEvent += new GPEventHandler(frmUser_RefreshDataEvent);
                // ShowDialog blocks until the dialog closes, so the handler is removed only after
                // all refresh events from it have fired.
                uc.ShowDialog();
                uc.RefreshDataEvent -= new GPEventHandler(frmUser_RefreshDataEvent);
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        //新增
        private bool frmSub = false;// 防止重复按键
        private void btn_add_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;
            // Id 0 makes the dialog an add and routes its result to the append branch of
            // RefreshData.
            OpenWindows(0, btn_add.Text);
            GPFunction.SetColumnHeaderChecked(DataView, -1);
            frmSub = false;
        }

        //修改
        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (frmSub) return;
            frmSub = true;

            int rowid = GPFunction.GetCheckedRowID(DataView);
            // GetCheckedRowID returns a negative value when no usable row is checked, in which
            // case nothing opens.
            if (rowid > -1)
            {
                int id = int.Parse(m_datatable.Rows[rowid][0].ToString());
                if (m_datatable.Rows[rowid][1].ToString().ToLower() == "admin")
                {
                    SysDialogs.WarningEx("SCannotEdit", "Sadministrator");
                }
                else if (m_datatable.Rows[rowid]["name"].ToString().ToLower() == Operater.SysUserInfo.username.ToLower())
                {
                    SysDialogs.WarningEx("SCannotEdit", "SSelf");
                }
                else
                    OpenWindows(id, btn_edit.Text);
            }

            frmSub = false;
        }


        //删除
        private void btn_delete_Click(object sender, EventArgs e)
        {
            // Deletes the checked records from table auth_user by their id, then re-evaluates
            // buttons since the row count and checked count may have changed.
            GPFunction.DeleteDataViewRecord(DataView, "auth_user", "id", "", 0);
            CheckPermission();
        }

        //双击编辑
        private bool isDouble = false;//标识当前是双击事件

        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            if (!Permission.IsOwerControlPermission(Permission.SysUser))
            {
                return;
            }

            // When the helper returns true the double click is not treated as a row edit.
            if (GPFunction.DevGridViewDoubleClick(sender))
                return;
            isDouble = true;
            // Uses the data source index rather than the visible row handle, so sorting or
            // filtering the grid still maps to the right DataTable row.
            int rowid = DataView.GetFocusedDataSourceRowIndex();
            int id = int.Parse(m_datatable.Rows[rowid][0].ToString());
            if (m_datatable.Rows[rowid][1].ToString().ToLower() == "admin")
            {
                SysDialogs.WarningEx("SCannotEdit", "Sadministrator");
            }
            else if (m_datatable.Rows[rowid]["name"].ToString().ToLower() == Operater.SysUserInfo.username.ToLower())
            {
                SysDialogs.WarningEx("SCannotEdit", "SSelf");
            }
            else
                OpenWindows(id, btn_edit.Text);

            isDouble = false;
        }

        //GridViw单击操作
        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            // Re-evaluated after each click because the click may change which rows are checked.
            CheckPermission();
        }

        //筛选字段
        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            // Filtering changes the visible rows, so button states are computed again.
            CheckPermission();
        }

        private void DataView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
        }

        private void DataView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
        }
    }
}
