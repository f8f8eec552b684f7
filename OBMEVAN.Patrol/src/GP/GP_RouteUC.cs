/*
 * Shows patrol routes in a grid bound to a DataTable keyed on RouteID, and lets the user add,
 * edit, delete, export and view logs for them. InitDataTableSet must run before LoadData, because
 * rows need the columns and the primary key to exist; LoadData then fills the table from RouteBll.
 * Add and edit open a modal GP_RouteEdit whose RefreshDataEvent feeds the saved model back through
 * RefreshData, so the grid updates in place without a full reload. CheckPermission is re-run after
 * load, click, filter change and delete to set which buttons and menu items are enabled. The
 * frmSub and isDouble flags stop a second dialog from opening while one is already open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OBMEVAN.Data.GPModel;
using DevComponents.DotNetBar;
using OBMEVAN.Utils;
using System.Data;
using OBMEVAN.WorkPublic;

namespace OBMEVAN.Patrol.GP
{
    public partial class GP_RouteUC : UserControl
    {

        /// <summary>
        /// The grid's only data source; RefreshData finds rows in it by the RouteID primary key.
        /// </summary>
        DataTable m_datatable = new DataTable();
        /// <summary>
        /// Route data-access object used by LoadData for the route list.
        /// </summary>
        OBMEVAN.Data.GPBLL.GP_Route RouteBll = new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia);

        public GP_RouteUC()
        {
            InitializeComponent();
            try
            {
                OBMEVAN.ConfigManager.initLang.LocaleForm(this, this.Name); //注意语言版

                // The batch column is shown only when batch patrol is switched on.
                column_IsBatch.Visible = Program.m_UseBatchPatrol;
                DevExpressHelper.InitImageList(DataView, "column_Checked");
                InitDataTableSet();
                LoadData();

            }
            catch
            {
                // Even when initialisation fails, button states are still set from the permission
                // and the current table.
                CheckPermission();
                SysDialogs.Warning("SDataLoadFailed");
            }

        }

        #region 通用权限

        private void CheckPermission()
        {
            // Without route-manager rights, every editing action is disabled and double-click
            // editing is unhooked; the log button is left unchanged.
            if (!Permission.IsOwerControlPermission(Permission.RouteManager))
            {
                this.btn_add.Enabled = false;
                this.btn_edit.Enabled = false;
                this.btn_delete.Enabled = false;
                this.btn_Export.Enabled = false;
                this.DataView.DoubleClick -= new EventHandler(DataView_DoubleClick);
            }
            else
            {
                int checkedCount = 0;
                if (grd_DataView.Tag != null)
                {
                    // The grid's Tag is read as the number of checked rows; LoadData resets it to
                    // 0.
                    checkedCount = int.Parse(grd_DataView.Tag.ToString());
                }
                this.btn_add.Enabled = true;
                // Edit needs exactly one checked row and delete needs at least one; for example,
                // with 3 rows checked delete is enabled and edit is not.
                this.btn_edit.Enabled = (m_datatable.Rows.Count > 0 && checkedCount == 1);
                this.btn_delete.Enabled = (m_datatable.Rows.Count > 0 && checkedCount > 0);
                this.btn_Export.Enabled = m_datatable.Rows.Count > 0;
            }

            // The context menu mirrors the toolbar, so both follow the same enable rules.
            this.menu_add.Enabled = btn_add.Enabled;
            this.menu_edit.Enabled = btn_edit.Enabled;
            this.menu_del.Enabled = btn_delete.Enabled;
            this.menu_export.Enabled = btn_Export.Enabled;
        }

        #endregion

        #region 构造表数据

        private void InitDataTableSet()
        {
            // 设置字段
            m_datatable.Columns.Add("Checked", System.Type.GetType("System.Boolean"));
            // RouteID is typed Int32 so that Rows.Find with an int id matches; the untyped columns
            // default to string and hold text formatted by ConvertToRow.
            m_datatable.Columns.Add("RouteID", System.Type.GetType("System.Int32"));
            m_datatable.Columns.Add("RouteName");
            m_datatable.Columns.Add("Tags");
            m_datatable.Columns.Add("RoundMin");
            m_datatable.Columns.Add("BeforeMin");
            m_datatable.Columns.Add("AfterMin");
            m_datatable.Columns.Add("StyleLan");
            m_datatable.Columns.Add("IsBatch");

            // 设置栏对应字段名
            this.column_Checked.FieldName = "Checked";
            // FieldName must equal the DataTable column names added above, or the grid columns
            // show nothing.
            this.column_RouteID.FieldName = "RouteID";
            this.column_RouteName.FieldName = "RouteName";
            this.column_Tags.FieldName = "Tags";
            this.column_RoundMin.FieldName = "RoundMin";
            this.column_BeforeMin.FieldName = "BeforeMin";
            this.column_AfterMin.FieldName = "AfterMin";
            this.column_StyleLan.FieldName = "StyleLan";
            this.column_IsBatch.FieldName = "IsBatch";

            //设置RouteID为关键字
            this.m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["RouteID"] };
        }

        #endregion

        #region 读取数据

        private void LoadData()
        {
            try
            {
                //获取路线列表
                List<GP_Route> modelList = RouteBll.GetModelList("1=1 Order by RouteID");
                // Clearing first lets a reload run without duplicate-key errors.
                m_datatable.Rows.Clear();

                if (modelList != null)
                {
                    for (int i = 0; i < modelList.Count; i++)
                    {
                        DataRow dataRow = m_datatable.NewRow();
                        ConvertToRow(modelList[i], ref dataRow);                  
                        // ConvertToRow never sets Checked, so new rows start unchecked here.
                        dataRow["Checked"] = false;
                        m_datatable.Rows.Add(dataRow);
                    }
                    m_datatable.AcceptChanges();
                }
                // With the count back at 0, CheckPermission disables edit and delete until rows
                // are checked again.
                grd_DataView.Tag = 0;
                grd_DataView.DataSource = m_datatable;
                
                CheckPermission();

                //这一行代码用于防止GridView隐藏属性（Checked)被访问之前，显示全选框
                GPFunction.SetColumnHeaderChecked(DataView, -1);
                DataView.BestFitColumns();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
        private void ConvertToRow(GP_Route model, ref DataRow row)
        {
            // Every column except Checked is written, so an edited row keeps its current check
            // state.
            row["RouteID"] = model.RouteID.ToString();
            row["RouteName"] = model.RouteName;    
            row["Tags"] = model.Tags;
            row["RoundMin"] = model.RoundMin.ToString();
            row["BeforeMin"] = model.BeforeMin.ToString();
            row["AfterMin"] = model.AfterMin.ToString();            
            row["StyleLan"] = GetRouteStyleLan(model.Style);
            // The batch flag is stored as localized yes/no text, not as a boolean.
            row["IsBatch"] = model.IsBatch ? SysDialogs.GetText("SYes") : SysDialogs.GetText("SNo");
        }

        /// <summary>
        /// Maps a route style code to localized display text; a code not listed here yields an
        /// empty string.
        /// </summary>
        private string GetRouteStyleLan(int Style)
        {
            string result = string.Empty;
            switch (Style)
            {
                case (int)EPatrolRouteStyle.LimitedTimeUnlimitedSKIP:
                    result = SysDialogs.GetText("SIntervalNoLimit");
                    break;
                case (int)EPatrolRouteStyle.LimitedTimeEqualdistSKIP:
                    result = SysDialogs.GetText("SIntervalAverage");
                    break;
                case (int)EPatrolRouteStyle.CustomIntervalSKIP:
                    result = SysDialogs.GetText("SIntervalCustom");
                    break;
                case (int)EPatrolRouteStyle.NoSeq1SKIP:
                    result = SysDialogs.GetText("SAllNotSort");
                    break;
                case (int)EPatrolRouteStyle.NoSeq2SKIP:
                    result = SysDialogs.GetText("SExcepFirst");
                    break;
                case (int)EPatrolRouteStyle.NoSeq3SKIP:
                    result = SysDialogs.GetText("SExcepLast");
                    break;
                case (int)EPatrolRouteStyle.NoSeq4SKIP:
                    result = SysDialogs.GetText("SExcepFirstAndLast");
                    break;
            }
            return result;
        }

        /// <summary>
        /// An id above 0 updates the existing row with that key and does nothing if the key is
        /// missing; any other id appends a new row and focuses it.
        /// </summary>
        private void RefreshData(int id, object obj)
        {
            try
            {
                DataRow dataRow;
                //表示编辑
                if (id > 0)
                {
                    dataRow = m_datatable.Rows.Find(id);
                    if (dataRow == null) return;
                    // BeginEdit/EndEdit group the column writes into a single edit of the row.
                    dataRow.BeginEdit();
                }
                else
                {
                    dataRow = m_datatable.NewRow();
                }

                GP_Route model = obj as GP_Route;
                ConvertToRow(model, ref dataRow);

                //表示编辑
                if (id > 0)
                {
                    dataRow.EndEdit();
                }
                else
                {
                    dataRow["Checked"] = false;
                    m_datatable.Rows.Add(dataRow);
                    GPFunction.SetFocusDataRow(DataView, dataRow);
                }
                // Marks the change as accepted, so the table holds no pending row states.
                m_datatable.AcceptChanges();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        #endregion

        private void frm_RefreshDataEvent(object sender, EventArgs e, int id, object obj)
        {
            RefreshData(id, obj);
        }

        private void OpenWindows(int id, string Cap)
        {
            try
            {
                // The handler is attached only for the lifetime of the modal dialog and detached
                // after it closes.
                GP_RouteEdit frm = new GP_RouteEdit(id, Cap);
                frm.RefreshDataEvent += new GPEventHandler(frm_RefreshDataEvent);
                frm.ShowDialog();
                frm.RefreshDataEvent -= new GPEventHandler(frm_RefreshDataEvent);
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // The flag blocks reentry, for example a toolbar click arriving while a menu-opened
            // dialog is still showing.
            if (this.frmSub) return;
            this.frmSub = true;
            OpenWindows(0, btn_add.Text);
            // Resets the header check box after the dialog, as LoadData does after binding.
            GPFunction.SetColumnHeaderChecked(DataView, -1);
            this.frmSub = false;
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (this.frmSub) return;
            this.frmSub = true;
            // The returned index is used directly as an index into m_datatable.Rows; a value of -1
            // or less means nothing is opened.
            int rowHandle = GPFunction.GetCheckedRowID(DataView);
            if (rowHandle > -1)
            {
                int modelid = int.Parse(m_datatable.Rows[rowHandle]["RouteID"].ToString()); 
                OpenWindows(modelid, btn_edit.Text);
            }
            this.frmSub = false;
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            // Deletes the checked GP_Route records by RouteID, then recomputes the enabled states.
            GPFunction.DeleteDataViewRecord(DataView, "GP_Route", "RouteID", "", 0);
            CheckPermission();
        }

        private bool isDouble = false;

        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            if (this.isDouble) return;
            // Permission is checked again here, and the method also returns early when the grid
            // helper returns true.
            if (!Permission.IsOwerControlPermission(Permission.RouteManager))
                return;
            if (GPFunction.DevGridViewDoubleClick(sender)) return;
            this.isDouble = true;
            // The data-source row index, unlike the visible row handle, points at the right table
            // row even after sorting or filtering.
            int modelid = int.Parse(m_datatable.Rows[DataView.GetFocusedDataSourceRowIndex()]["RouteID"].ToString());

            OpenWindows(modelid, btn_edit.Text);
            this.isDouble = false;
        }

        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            // Check changes from the click alter the checked count, so enablement is recomputed.
            CheckPermission();
        }

        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            CheckPermission();
        }

        #region 导出

        private void btn_Export_Click(object sender, EventArgs e)
        {
            // The name is the panel caption plus a timestamp; for example 9:05:04 on day 7 of
            // month 3 gives the year followed by 0307090504.
            String strFileName = String.Format("{0}_{1}{2:00}{3:00}{4:00}{5:00}{6}", pnl_Interlock.Text,
                DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day
                , DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

            DevExpressHelper.OutData(DataView, strFileName);
        }

        #endregion

        /// <summary>
        /// Shared by add, edit and log so that only one of their dialogs is open at a time.
        /// </summary>
        private bool frmSub = false;

        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if (this.frmSub) return;
            this.frmSub = true;
            
            // Opens the log viewer for the GP_Route table.
            LogsInfoForm frm = new LogsInfoForm("GP_Route");
            frm.ShowDialog();

            this.frmSub = false;
        }
    }
}
