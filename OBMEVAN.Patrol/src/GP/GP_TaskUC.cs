/*
 * A user control that lists patrol routes on the left and, for the focused route, its tasks on the
 * right, opening a modal editor to add or change tasks. The constructor builds the task table
 * schema, loads the routes, then clears m_IniSelected so SearchData may run; until then, route
 * focus changes raised while loading are ignored. SearchData takes the focused route's RouteID,
 * and LoadData rebuilds m_datatable from the task BLL, resets the grid Tag to 0 and re-evaluates
 * the buttons. The editor reports back through frm_EditDataEvent, which either reloads the whole
 * list or patches one row in place. CheckPermission runs again after loads, clicks, filter changes
 * and deletes, so the toolbar and context menu stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using OBMEVAN.Utils;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPBLL;
using DevExpress.XtraGrid;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol.GP
{
    public partial class GP_TaskUC : UserControl
    {
        /// <summary>
        /// Backing table for the task grid. TaskID is its primary key, so RefreshData can look up a
        /// row by id with Rows.Find.
        /// </summary>
        DataTable m_datatable = new DataTable();
        /// <summary>
        /// Stays true until the constructor has loaded the routes; while it is true, SearchData
        /// returns at once.
        /// </summary>
        private bool m_IniSelected = true;
        OBMEVAN.Data.GPBLL.GP_Task TaskBLL = new OBMEVAN.Data.GPBLL.GP_Task(MainForm._ia);
        string strLableCap = string.Empty;
        public GP_TaskUC()
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                DevExpressHelper.InitImageList(this.DataView, this.clm_Task_Checked.Name);
                this.InitDataTableSet();
                this.InitRoute();
                this.m_IniSelected = false;
                this.SearchData();
            }
            catch
            {
                // If any step fails, only a warning is shown, and CheckPermission still runs so
                // the buttons match whatever rows did load.
                SysDialogs.Warning("SDataLoadFailed");
            }
            this.CheckPermission();
        }

        /// <summary>
        /// Without the TaskManager permission, add, edit, delete and export are disabled. Otherwise
        /// the grid Tag is read as the checked-row count: edit needs exactly one checked row,
        /// delete needs at least one, and export needs any row. For example, 5 rows with Tag 2
        /// gives edit off and delete and export on. The matching context-menu items copy these
        /// states, and the log items are left alone.
        /// </summary>
        void CheckPermission()
        {
            if (!Permission.IsOwerControlPermission(Permission.TaskManager))
            {
                this.btn_Add.Enabled = false;
                this.btn_Edit.Enabled = false;
                this.btn_Delete.Enabled = false;
                this.btn_Export.Enabled = false;
            }
            else
            {
                int checkedCount = 0;
                // Tag must hold integer text here; LoadData sets it to 0 on every load.
                if (this.grd_DataView.Tag != null) checkedCount = int.Parse(this.grd_DataView.Tag.ToString());
                this.btn_Add.Enabled = true;
                this.btn_Edit.Enabled = (m_datatable.Rows.Count > 0 && checkedCount == 1);
                this.btn_Delete.Enabled = (m_datatable.Rows.Count > 0 && checkedCount > 0);
                this.btn_Export.Enabled = (m_datatable.Rows.Count > 0);
            }
            this.menu_add.Enabled = this.btn_Add.Enabled;
            this.menu_edit.Enabled = this.btn_Edit.Enabled;
            this.menu_del.Enabled = this.btn_Delete.Enabled;
            this.menu_export.Enabled = this.btn_Export.Enabled;
        }

        /// <summary>
        /// 初始化列表
        /// </summary>
        void InitDataTableSet()
        {
            // These column names must match the FieldName values assigned below and the keys
            // written by ConvertToRow and LoadData.
            m_datatable.Columns.Add("TaskID", System.Type.GetType("System.Int32"));
            m_datatable.Columns.Add("StartTime");
            m_datatable.Columns.Add("FinishTime");
            m_datatable.Columns.Add("OutOfDay");
            m_datatable.Columns.Add("Sunday");
            m_datatable.Columns.Add("Monday");
            m_datatable.Columns.Add("Tuesday");
            m_datatable.Columns.Add("Wednesday");
            m_datatable.Columns.Add("Thursday");
            m_datatable.Columns.Add("Friday");
            m_datatable.Columns.Add("Saturday");
            m_datatable.Columns.Add("Checked", System.Type.GetType("System.Boolean"));
            //主键
            m_datatable.PrimaryKey = new DataColumn[] { this.m_datatable.Columns["TaskID"] };
            this.clm_Task_ID.FieldName = "TaskID";
            this.clm_Task_Start.FieldName = "StartTime";
            this.clm_Task_Finish.FieldName = "FinishTime";
            this.clm_Task_OutOfDay.FieldName = "OutOfDay";
            this.clm_Task_Sunday.FieldName = "Sunday";
            this.clm_Task_Monday.FieldName = "Monday";
            this.clm_Task_Tuesday.FieldName = "Tuesday";
            this.clm_Task_Wednesday.FieldName = "Wednesday";
            this.clm_Task_Thursday.FieldName = "Thursday";
            this.clm_Task_Friday.FieldName = "Friday";
            this.clm_Task_Saturday.FieldName = "Saturday";
            this.clm_Task_Checked.FieldName = "Checked";
            //Route
            this.clm_Route_ID.FieldName = "RouteID";
            this.clm_Route_Name.FieldName = "RouteName";
            this.clm_Route_Limit.FieldName = "RoundMin";
            this.clm_Route_Before.FieldName = "BeforeMin";
            this.clm_Route_After.FieldName = "AfterMin";
            this.clm_Route_IsBatch.FieldName = "IsBatch";
        }

        void InitRoute()
        {
            try
            {
                OBMEVAN.Data.GPBLL.GP_Route RouteBLL = new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia);
                // The filter 1=1 selects every route, ordered by RouteID. If nothing comes back,
                // no data source is set, RowCount stays 0, and add and search show the SNoRoute
                // warning.
                DataSet ds = RouteBLL.GetList("1=1 Order by RouteID");
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    this.grd_RouteView.DataSource = ds.Tables[0];
                    this.RouteView.BestFitColumns();
                }
            }
            catch (Exception err)
            {
                SysDialogs.Except(err.Message);
            }
        }

        /// <summary>
        /// Builds a route model by parsing the text of each cell in the focused route row. A null
        /// or non-numeric cell throws, and OpenWindows catches and reports it.
        /// </summary>
        OBMEVAN.Data.GPModel.GP_Route GetSelectRoute()
        {
            OBMEVAN.Data.GPModel.GP_Route model = new OBMEVAN.Data.GPModel.GP_Route();
            int iRow = RouteView.FocusedRowHandle;
            model.RouteID = int.Parse(RouteView.GetRowCellValue(iRow, "RouteID").ToString());
            model.RouteName = RouteView.GetRowCellValue(iRow, "RouteName").ToString();
            model.RoundMin = int.Parse(RouteView.GetRowCellValue(iRow, "RoundMin").ToString());
            model.BeforeMin = int.Parse(RouteView.GetRowCellValue(iRow, "BeforeMin").ToString());
            model.AfterMin = int.Parse(RouteView.GetRowCellValue(iRow, "AfterMin").ToString());
            model.IsBatch = bool.Parse(RouteView.GetRowCellValue(iRow, "IsBatch").ToString());
            return model;
        }

        /// <summary>
        /// Set while a modal window from add, edit or the log is open, so a second click returns
        /// instead of opening another window.
        /// </summary>
        private bool frmSub = false;
        private void btn_Add_Click(object sender, EventArgs e)
        {
            if (this.frmSub) return;
            if (this.RouteView.RowCount == 0)
            {
                SysDialogs.Warning("SNoRoute");
                return;
            }
            this.frmSub = true;
            try
            {
                OpenWindows(-1, btn_Add.Text);
            }
            catch (Exception err)
            {
                SysDialogs.Except(err.Message);
            }
            this.frmSub = false;
        }

        /// <summary>
        /// The editor passes id -1 to ask for a full reload of the current route. Any other id goes
        /// to RefreshData, which patches that single row.
        /// </summary>
        private void frm_EditDataEvent(object sender, EventArgs e, int id, object obj)
        {
            if (id == -1) this.SearchData(); else this.RefreshData(id, obj);
        }

        /// <summary>
        /// For a positive id, the row is found by primary key and edited in place; if it is no
        /// longer there, nothing changes. Otherwise a new row is built, marked unchecked, appended
        /// and focused. AcceptChanges then clears the pending row states.
        /// </summary>
        void RefreshData(int id, object obj)
        {
            try
            {
                DataRow row;
                if (id > 0)
                {
                    row = this.m_datatable.Rows.Find(id);
                    if (row == null) return;
                    row.BeginEdit();
                }
                else
                {
                    row = this.m_datatable.NewRow();
                }
                // If obj is not a GP_Task, itm is null, ConvertToRow throws, and the catch below
                // reports the error.
                OBMEVAN.Data.GPModel.GP_Task itm = obj as OBMEVAN.Data.GPModel.GP_Task;

                this.ConvertToRow(itm, ref row);

                //finally submit our changes...
                if (id > 0)
                {
                    row.EndEdit();
                }
                else
                {
                    //FieldName：为图片字段
                    row["Checked"] = false;
                    this.m_datatable.Rows.Add(row);
                    GPFunction.SetFocusDataRow(this.DataView, row);
                }
                this.m_datatable.AcceptChanges();
            }
            catch (Exception err)
            {
                SysDialogs.Except(err.Message);
            }
        }

        /// <summary>
        /// Weeks is read as one character per day, with Sunday at index 0. A "1" shows a tick and
        /// any other character shows an empty cell; for example, "0100010" ticks Monday and Friday.
        /// A Weeks string shorter than index + 1 makes Substring throw.
        /// </summary>
        private string GetWeeksValue(string strSource, int index)
        {
            if (strSource.Substring(index, 1) == "1")
            {
                return "√";
            }
            return "";
        }

        void ConvertToRow(OBMEVAN.Data.GPModel.GP_Task model, ref DataRow row)
        {
            row["TaskID"] = model.TaskID;
            // Only the time of day is shown, so the date part of StartTime and FinishTime is
            // dropped.
            row["StartTime"] = model.StartTime.TimeOfDay;
            row["FinishTime"] = model.FinishTime.TimeOfDay;
            if (model.OutOfDay)
            {
                row["OutOfDay"] = SysDialogs.GetText("SYes");
            }
            else
            {
                row["OutOfDay"] = SysDialogs.GetText("SNo");
            }
            row["Sunday"] = GetWeeksValue(model.Weeks, 0);
            row["Monday"] = GetWeeksValue(model.Weeks, 1);
            row["Tuesday"] = GetWeeksValue(model.Weeks, 2);
            row["Wednesday"] = GetWeeksValue(model.Weeks, 3);
            row["Thursday"] = GetWeeksValue(model.Weeks, 4);
            row["Friday"] = GetWeeksValue(model.Weeks, 5);
            row["Saturday"] = GetWeeksValue(model.Weeks, 6);
        }

        /// <summary>
        /// An iRow of -1 means add: id stays 0 and the editor opens empty. Otherwise iRow indexes
        /// m_datatable.Rows directly, so it must be a data-source row index. The refresh handler is
        /// attached only while the modal dialog is open.
        /// </summary>
        private void OpenWindows(int iRow, string cap)
        {
            try
            {
                int id = 0;
                if (iRow != -1)
                {
                    id = int.Parse(m_datatable.Rows[iRow]["TaskID"].ToString());
                }
                OBMEVAN.Data.GPModel.GP_Route itm = GetSelectRoute();
                GP_TaskEdit frm = new GP_TaskEdit(id, cap, itm);
                frm.RefreshDataEvent += new GPEventHandler(frm_EditDataEvent);
                frm.ShowDialog();
                frm.RefreshDataEvent -= new GPEventHandler(frm_EditDataEvent);
            }
            catch (Exception err)
            {
                SysDialogs.Except(err.Message);
            }
        }

        private void btn_Edit_Click(object sender, EventArgs e)
        {
            if (this.frmSub)
            {
                return;
            }
            this.frmSub = true;
            // Picks the row from the checked rows, which matches CheckPermission enabling edit
            // only when exactly one row is checked.
            int iRow = GPFunction.GetCheckedRowID(this.DataView);
            OpenWindows(iRow, btn_Edit.Text);
            this.frmSub = false;
        }

        private void btn_Delete_Click(object sender, EventArgs e)
        {
            GPFunction.DeleteDataViewRecord(DataView, "GP_Task", "TaskID", "", 0);
            // Deleting can change both the row count and the checked rows, so the button states
            // are recomputed.
            this.CheckPermission();
            return;
        }
        private bool isDouble = false;
        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            // Returns early without the TaskManager permission or when DevGridViewDoubleClick
            // returns true. Otherwise it opens the editor for the focused row, using its
            // data-source index.
            if (this.isDouble) return;
            if (!Permission.IsOwerControlPermission(Permission.TaskManager))
            {
                return;
            }
            if (GPFunction.DevGridViewDoubleClick(sender)) return;
            this.isDouble = true;
            int iRow = this.DataView.GetFocusedDataSourceRowIndex();
            OpenWindows(iRow, btn_Edit.Text);
            this.isDouble = false;
            return;
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            // Month, day, hour and minute are padded to two digits, but seconds are appended as
            // they are. For example, 09:05:04 ends the name with 09054.
            string strFile = "{0}_{1}{2:00}{3:00}{4:00}{5:00}{6}";
            string outcap;
            outcap = string.Format(strFile, this.pnl_Interlock.Text, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            DevExpressHelper.OutData(this.DataView, outcap);
        }

        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if (this.frmSub)
            {
                return;
            }
            this.frmSub = true;
            LogsInfoForm frmS = new LogsInfoForm("GP_Task");
            frmS.ShowDialog();
            this.frmSub = false;
        }
        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            this.CheckPermission();
        }

        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            this.CheckPermission();
        }

        void LoadData(string strWhere)
        {
            List<OBMEVAN.Data.GPModel.GP_Task> rel = TaskBLL.GetModelList(strWhere);
            // Rows are cleared before the result is checked, so a null or empty result leaves an
            // empty grid. BeginLoadData and EndLoadData wrap the bulk adds.
            m_datatable.Rows.Clear();
            if (rel != null && rel.Count > 0)
            {
                m_datatable.BeginLoadData();
                for (int i = 0; i < rel.Count; i++)
                {
                    DataRow row = m_datatable.NewRow();
                    this.ConvertToRow(rel[i], ref row);
                    row["Checked"] = false;
                    m_datatable.Rows.Add(row);
                }
                m_datatable.AcceptChanges();
                m_datatable.EndLoadData();
            }
            // Every reloaded row starts unchecked, so the checked count read by CheckPermission is
            // reset to 0.
            this.grd_DataView.Tag = 0;
            this.grd_DataView.DataSource = this.m_datatable;
            this.CheckPermission();
            GPFunction.SetColumnHeaderChecked(this.DataView, -1);
            this.DataView.BestFitColumns();
        }

        void SearchData()
        {
            if (this.m_IniSelected) return;
            if (this.RouteView.RowCount == 0)
            {
                SysDialogs.Warning("SNoRoute");
                return;
            }
            try
            {
                // Filters tasks by the focused route's RouteID, passed to the task BLL as the
                // where text "RouteID=n ".
                int iRow = this.RouteView.FocusedRowHandle;
                int RouteID = int.Parse(this.RouteView.GetRowCellValue(iRow, "RouteID").ToString());
                this.LoadData(string.Format("RouteID={0} ", RouteID));
            }
            catch (Exception err)
            {
                SysDialogs.Except(err.Message);
            }
        }

        private void RouteView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Skips the search when the route grid is empty, which avoids the SNoRoute warning on
            // these focus events.
            if (this.RouteView.RowCount > 0)
            {
                this.SearchData();
            }
        }
    }
}
