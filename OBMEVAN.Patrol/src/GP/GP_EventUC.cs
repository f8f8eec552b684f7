/*
 * Patrol events from EventBll appear in a DevExpress grid bound to m_datatable. A tick column
 * feeds a count, kept in the grid's Tag, that CheckPermission uses to enable the toolbar buttons.
 * The constructor builds the table and calls LoadData, which refills it and resets that count.
 * Add, edit and double-click open GP_EventEdit through OpenWindows, whose RefreshDataEvent
 * callback updates the one affected row instead of reloading. The frmSub flag is shared by
 * OpenWindows and the log viewer, so only one of their dialogs is open at a time.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// 事件管理: the list of patrol events, edited through GP_EventEdit.
    /// </summary>
    public partial class GP_EventUC : UserControl
    {
        private DataTable m_datatable = new DataTable();
        /// <summary>
        /// Created with MainForm._ia when the control is built, and used here only by LoadData.
        /// </summary>
        private OBMEVAN.Data.GPBLL.GP_Event EventBll = new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia);
        /// <summary>
        /// True while an editor or the log viewer is shown; because ShowDialog is modal, it is
        /// reset once that window closes.
        /// </summary>
        private bool frmSub = false;

        public GP_EventUC()
        {
            InitializeComponent();
            try
            {
                ConfigManager.initLang.LocaleForm(this, this.Name);
                DevExpressHelper.InitImageList(this.DataView, "clm_Event_Checked");
                // These names match the FieldName values of the grid columns, which is how each
                // grid column binds to its cell.
                m_datatable.Columns.Add("Checked", typeof(bool));
                m_datatable.Columns.Add("EventID", typeof(int));
                m_datatable.Columns.Add("EventName");
                m_datatable.Columns.Add("EventCard");
                m_datatable.Columns.Add("Remark");
                // EventID as primary key lets RefreshData find an edited row.
                m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["EventID"] };
                LoadData();
            }
            catch
            {
                // Reached only when a setup step before LoadData throws, since LoadData catches
                // its own errors; the buttons still get a permission state.
                CheckPermission();
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        /// <summary>
        /// Without EventManager permission every button but the log is off. Example with
        /// permission: 3 rows and 2 ticked turns edit off, because it needs exactly 1, while delete
        /// and export stay on. int.Parse throws if Tag holds anything but integer text.
        /// </summary>
        private void CheckPermission()
        {
            bool allowed = Permission.IsOwerControlPermission(Permission.EventManager);
            // The grid's Tag holds how many rows are ticked: edit needs exactly one.
            int ticked = grd_DataView.Tag == null ? 0 : int.Parse(grd_DataView.Tag.ToString());
            btn_add.Enabled = allowed;
            btn_edit.Enabled = allowed && m_datatable.Rows.Count > 0 && ticked == 1;
            btn_delete.Enabled = allowed && m_datatable.Rows.Count > 0 && ticked > 0;
            btn_Export.Enabled = allowed && m_datatable.Rows.Count > 0;
        }

        private void LoadData()
        {
            try
            {
                // An empty event table gets its default event here.
                m_datatable.Rows.Clear();
                // Each model becomes one row. ConvertToRow never writes Checked, so it is cleared
                // here.
                foreach (OBMEVAN.Data.GPModel.GP_Event model in EventBll.GetModelList(""))
                {
                    DataRow row = m_datatable.NewRow();
                    ConvertToRow(model, row);
                    row["Checked"] = false;
                    m_datatable.Rows.Add(row);
                }
                // Commits the fresh rows so the table starts with no pending changes.
                m_datatable.AcceptChanges();
                // Reset to 0 before CheckPermission, so edit and delete start disabled after every
                // reload.
                grd_DataView.Tag = 0;
                grd_DataView.DataSource = m_datatable;
                CheckPermission();
                GPFunction.SetColumnHeaderChecked(this.DataView, -1);
                this.DataView.BestFitColumns();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// Writes cells by column name and leaves Checked alone, so an edited row keeps its tick,
        /// and callers set it on new rows.
        /// </summary>
        private void ConvertToRow(OBMEVAN.Data.GPModel.GP_Event model, DataRow row)
        {
            row["EventID"] = model.EventID;
            row["EventName"] = model.EventName;
            row["EventCard"] = model.EventCard;
            row["Remark"] = model.Remark;
        }

        /// <summary>
        /// GP_EventEdit passes the id it was opened with (0 when adding) and the saved event.
        /// </summary>
        private void frmEvent_RefreshDataEvent(object sender, EventArgs e, int id, object obj)
        {
            try
            {
                OBMEVAN.Data.GPModel.GP_Event model = obj as OBMEVAN.Data.GPModel.GP_Event;
                // A positive id looks up the row by the EventID primary key. Zero or less makes a
                // detached row, which is added only below. Example: saving event 7 overwrites that
                // row in place, while adding appends a row and focuses it.
                DataRow row = id > 0 ? m_datatable.Rows.Find(id) : m_datatable.NewRow();
                if (row == null)
                {
                    // An id that is no longer in the table changes nothing.
                    return;
                }
                ConvertToRow(model, row);
                if (id <= 0)
                {
                    row["Checked"] = false;
                    m_datatable.Rows.Add(row);
                    GPFunction.SetFocusDataRow(DataView, row);
                }
                // Commits the change so the row is not left marked as modified.
                m_datatable.AcceptChanges();
                // The row count may have just left 0, which decides edit, delete and export.
                CheckPermission();
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        private void OpenWindows(int id, string cap)
        {
            // While any editor or log dialog is open, a second request does nothing.
            if (frmSub)
            {
                return;
            }
            frmSub = true;
            try
            {
                GP_EventEdit frm = new GP_EventEdit(id, cap);
                frm.RefreshDataEvent += new GPEventHandler(frmEvent_RefreshDataEvent);
                frm.ShowDialog();
                // Removed once the modal dialog returns; a new delegate for the same method and
                // target compares equal, so this detaches the one added above.
                frm.RefreshDataEvent -= new GPEventHandler(frmEvent_RefreshDataEvent);
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
            // Errors from the dialog are caught above, so the flag is reset after a failure too.
            frmSub = false;
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            OpenWindows(0, btn_add.Text);
            GPFunction.SetColumnHeaderChecked(this.DataView, -1);
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            // -1 means nothing is ticked; otherwise the index is used directly as a row position
            // in m_datatable.
            int chkRowID = GPFunction.GetCheckedRowID(DataView);
            if (chkRowID > -1)
            {
                OpenWindows((int)m_datatable.Rows[chkRowID]["EventID"], btn_edit.Text);
            }
        }

        private void btn_delete_Click(object sender, EventArgs e)
        {
            // The default event and events used by a route are refused there.
            GPFunction.DeleteDataViewRecord(this.DataView, "GP_Event", "EventID", "", 0);
            CheckPermission();
        }

        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            if (Permission.IsOwerControlPermission(Permission.EventManager) && !GPFunction.DevGridViewDoubleClick(sender))
            {
                // Opens only when DevGridViewDoubleClick returns false.
                // GetFocusedDataSourceRowIndex gives the focused row's position in the data table,
                // so a sorted or filtered grid still picks the right event.
                OpenWindows((int)m_datatable.Rows[this.DataView.GetFocusedDataSourceRowIndex()]["EventID"], btn_edit.Text);
            }
        }

        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            // A click can change the ticked rows, so the button states follow it.
            CheckPermission();
        }

        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            CheckPermission();
        }

        private void btn_Export_Click(object sender, EventArgs e)
        {
            // The name is the header panel text, an underscore and a fourteen-digit timestamp,
            // with every part zero-padded.
            DevExpressHelper.OutData(DataView, pnl_Interlock.Text + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if (frmSub)
            {
                return;
            }
            frmSub = true;
            // Shares frmSub with OpenWindows, so the log viewer cannot open over an editor or over
            // itself.
            new LogsInfoForm("GP_Event").ShowDialog();
            frmSub = false;
        }
    }
}
