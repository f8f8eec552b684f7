/*
 * Shows patrol personnel in a DevExpress grid backed by a local DataTable keyed on Pin2. The
 * constructor builds the table, binds the grid columns to it and loads every row. Add and Select
 * open modal dialogs whose refresh events register the chosen people through GP_User, write an
 * operation log, wait Program.m_iCmdDelay and append only the new rows through LoadData with their
 * pins; edit reloads one row in place. frmSub keeps a second dialog from opening while one is
 * shown, and CheckPermission reads grd_DataView.Tag as the checked-row count to enable the toolbar
 * buttons, then copies that state onto the context menu.
 */
using System;
using System.Data;
using System.Windows.Forms;
using OBMEVAN.Data.GPBLL;
using BasicDataTable;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    public partial class GP_UserUC : UserControl
    {
        /// <summary>
        /// Grid data source; Pin2 is its primary key, so Rows.Find works and adding a pin already
        /// in the table throws, which LoadData's catch reports.
        /// </summary>
        DataTable m_datatable = new DataTable();

        /// <summary>
        /// Result of the latest GetPatrolList call, overwritten by LoadData and fm_EditDataEvent.
        /// </summary>
        private DataSet ds;
        private GP_User UserBll = new GP_User(MainForm._ia);
        bool frmSub;        //判断弹出窗体是否Open
        /// <summary>
        /// Set while a double click is opening the edit form, so a repeated double click returns
        /// early.
        /// </summary>
        bool isDouble = false;

         /// <summary>
         /// LoadData catches its own errors, so the catch here only sees failures in localisation,
         /// image setup or table setup; it still sets the buttons for the user's permission before
         /// warning.
         /// </summary>
         public GP_UserUC()
        {
            InitializeComponent();

            try
            {
                OBMEVAN.ConfigManager.initLang.LocaleForm(this, this.Name);

                DevExpressHelper.InitImageList(DataView, "clm_Data_Checked");

                InitDataTableSet();

                // Under the "chs" language the LastName column is hidden and cannot be filtered;
                // any other language shows it.
                if (OBMEVAN.ConfigManager.initLang.Lang == "chs")
                {
                    clm_Data_LastName.Visible = false;
                    clm_Data_LastName.OptionsFilter.AllowFilter = false;
                }
                else
                {
                    clm_Data_LastName.Visible = true;
                    clm_Data_LastName.OptionsFilter.AllowFilter = true;
                }

                // An empty pin list means a full reload that also binds the grid.
                LoadData("");
            }
            catch
            {
                CheckPermission();
                SysDialogs.Warning("SDataLoadFailed");
            }
        }

        /// <summary>
        /// Without the PatrolPersonnel permission, add, edit, select, delete and export are all
        /// disabled. Otherwise edit needs exactly one checked row and delete at least one: with 5
        /// rows and Tag 2, edit is off and delete on. A null Tag counts as 0. The log button is
        /// never changed here.
        /// </summary>
        private void CheckPermission()
        {
            if (!Permission.IsOwerControlPermission(Permission.PatrolPersonnel))
            {
                btn_add.Enabled = false;
                btn_edit.Enabled = false;
                btn_Select.Enabled = false;
                btn_delete.Enabled = false;
                btn_Export.Enabled = false;
            }
            else
            {
                int checkedCount = 0;
                if (grd_DataView.Tag != null)
                {
                    checkedCount = int.Parse(grd_DataView.Tag.ToString());
                }

                btn_add.Enabled = true;
                btn_edit.Enabled = (m_datatable.Rows.Count > 0) && (checkedCount == 1);
                btn_Select.Enabled = true;
                btn_delete.Enabled = (m_datatable.Rows.Count > 0) && (checkedCount > 0);
                btn_Export.Enabled = (m_datatable.Rows.Count > 0);
            }

            // The context menu items share the click handlers with the toolbar, so they must
            // follow the same enabled state.
            menu_add.Enabled = btn_add.Enabled;
            menu_edit.Enabled = btn_edit.Enabled;
            menu_Select.Enabled = btn_Select.Enabled;
            menu_del.Enabled = btn_delete.Enabled;
            menu_export.Enabled = btn_Export.Enabled;
        }


        /// <summary>
        /// Checked is Boolean and Pin2 Int32; the other columns get the default string type.
        /// </summary>
        private void InitDataTableSet()
        {
            m_datatable.Columns.Add("Checked", Type.GetType("System.Boolean"));
            m_datatable.Columns.Add("Pin2", Type.GetType("System.Int32"));
            m_datatable.Columns.Add("Name");
            m_datatable.Columns.Add("LastName");
            m_datatable.Columns.Add("TempTotal");
            m_datatable.Columns.Add("CardNo");

            // Grid columns find their data by these names, so each must match a column added
            // above.
            clm_Data_Checked.FieldName = "Checked";
            clm_Data_Pin2.FieldName = "Pin2";
            clm_Data_Name.FieldName = "Name";
            clm_Data_LastName.FieldName = "LastName";
            clm_Data_TempTotal.FieldName = "TempTotal";
            clm_Data_CardNo.FieldName = "CardNo";
            //用户编号设置为主键
            m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["Pin2"] };
        }

        /// <summary>
        /// With an empty Pins the table is cleared and refilled with every person, rebound, and Tag
        /// reset to 0. With pins the returned rows are appended to the already bound table without
        /// clearing it. Both paths then refresh the button state and the header check box.
        /// </summary>
        private void LoadData(string Pins)
        {
            try
            {
                if (string.IsNullOrEmpty(Pins))
                {
                    m_datatable.Rows.Clear();
                }

                ds = UserBll.GetPatrolList(Pins);

                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = m_datatable.NewRow();
                            dr["Checked"] = false;
                            // The text is converted into the Int32 column on assignment; a
                            // non-numeric value throws and ends up in the catch below.
                            dr["Pin2"] = ds.Tables[0].Rows[i]["Pin2"].ToString();
                            dr["Name"] = ds.Tables[0].Rows[i]["Name"].ToString();
                            dr["LastName"] = ds.Tables[0].Rows[i]["LastName"].ToString();
                            dr["TempTotal"] = ds.Tables[0].Rows[i]["TempTotal"].ToString();
                            dr["CardNo"] = ds.Tables[0].Rows[i]["CardNo"].ToString();

                            m_datatable.Rows.Add(dr);
                        }
                    }
                }

                // Marks the loaded rows as unchanged, so they carry no pending additions.
                m_datatable.AcceptChanges();

                if (string.IsNullOrEmpty(Pins))
                {
                    grd_DataView.Tag = 0;
                    grd_DataView.DataSource = m_datatable;
                    DataView.BestFitColumns();
                }

                CheckPermission();
                GPFunction.SetColumnHeaderChecked(DataView, -1);
            }
            catch (Exception ee)
            {
                SysDialogs.Except(ee.Message);
            }
        }

        //刷新人员列表中数据
        void frmSelect_RefreshDataEvent(string Pins)
        {
            if (string.IsNullOrEmpty(Pins))
            {
                return;
            }

            // Only a successful add writes the log, waits Program.m_iCmdDelay milliseconds on the
            // UI thread and appends the new rows.
            if (UserBll.AddPatrolAll(Pins))
            {
                string ChangeContent = "ID:" + Pins;
                OperationLog.SaveOperationLog(ChangeContent, SysLogType.添加操作, "GP_Personnel");
                System.Threading.Thread.Sleep(Program.m_iCmdDelay);
                LoadData(Pins);
            }
        }

        //刷新人员列表中数据
        void frmPersonnel_RefreshDataEvent(object sender, EventArgs e)
        {
            // The pin is read from the form that raised the event.
            int Pin2 = (sender as PersonnelManagementForm).m_Pin;

            if (UserBll.AddPatrol(Pin2))
            {
                string ChangeContent = "ID:" + Pin2.ToString();
                OperationLog.SaveOperationLog(ChangeContent, SysLogType.添加操作, "GP_Personnel");
                System.Threading.Thread.Sleep(Program.m_iCmdDelay);
                LoadData(Pin2.ToString());
            }
        }

        //更新数据
        void fm_EditDataEvent(object sender, EventArgs e)
        {
            try
            {
                //获取修改的记录Index
                int Pin2 = (sender as PersonnelManagementForm).m_Pin;
                // Looks the row up by primary key; a pin not in the table leaves the grid
                // unchanged.
                DataRow EditDataRow = m_datatable.Rows.Find(Pin2);
                if (EditDataRow == null)
                {
                    return;
                }

                ds = UserBll.GetPatrolList(Pin2.ToString());
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Only the first returned row is copied into the existing grid row;
                    // AcceptChanges then clears its modified state.
                    EditDataRow.BeginEdit();
                    EditDataRow["Pin2"] = ds.Tables[0].Rows[0]["Pin2"].ToString();
                    EditDataRow["Name"] = ds.Tables[0].Rows[0]["Name"].ToString();
                    EditDataRow["LastName"] = ds.Tables[0].Rows[0]["LastName"].ToString();
                    EditDataRow["TempTotal"] = ds.Tables[0].Rows[0]["TempTotal"].ToString();
                    EditDataRow["CardNo"] = ds.Tables[0].Rows[0]["CardNo"].ToString();
                    EditDataRow.EndEdit();
                    m_datatable.AcceptChanges();
                }
            }
            catch (Exception ee)
            {
                SysDialogs.Except(ee.Message);
            }
        }

        //新增
        private void btn_add_Click(object sender, EventArgs e)
        {
            if (frmSub)
            {
                return;
            }
            frmSub = true;

            try
            {
                // The same constructor OpenWindows calls with a user id and fingerprint count,
                // here both 0.
                PersonnelManagementForm frmPersonnel = new PersonnelManagementForm(0, 0);
                frmPersonnel.refreshDataEvent += new EventHandler(frmPersonnel_RefreshDataEvent);
                frmPersonnel.ShowDialog();
                // Detached once the modal form closes, so a later dialog does not add a second
                // handler.
                frmPersonnel.refreshDataEvent -= frmPersonnel_RefreshDataEvent;
            }
            catch (System.IO.FileNotFoundException ee)
            {
                SysDialogs.Except(ee.Message);
            }
            catch (Exception ee)
            {
                SysDialogs.Except(ee.Message);
            }
            // Reset after both catches, so a failed dialog does not block later ones.
            frmSub = false;
        }

        //编辑
        private void btn_edit_Click(object sender, EventArgs e)
        {
            if (frmSub)
            {
                return;
            }
            frmSub = true;

            // Returns -1 when no row is checked; otherwise its value indexes m_datatable.Rows.
            int CheckedRow = GPFunction.GetCheckedRowID(DataView);
            if (CheckedRow > -1)
            {
                int Pin2 = int.Parse(m_datatable.Rows[CheckedRow]["Pin2"].ToString());
                int tempcnt = int.Parse(m_datatable.Rows[CheckedRow]["TempTotal"].ToString());
                OpenWindows(Pin2, tempcnt);
            }

            frmSub = false;
        }

        //选择
        private void btn_Select_Click(object sender, EventArgs e)
        {
            if (frmSub)
            {
                return;
            }

            frmSub = true;

            try
            {
                // Its RefreshDataEvent passes the chosen pins as one string to
                // frmSelect_RefreshDataEvent.
                GP_UserSelect frmSelect = new GP_UserSelect(1, btn_Select.Text);
                frmSelect.RefreshDataEvent += new GPSelectUserHandle(frmSelect_RefreshDataEvent);
                frmSelect.ShowDialog();
                frmSelect.RefreshDataEvent -= frmSelect_RefreshDataEvent;
            }
            catch (Exception ee)
            {
                SysDialogs.Except(ee.Message);
            }

            frmSub = false;
        }

        //删除列表中的记录
        private void btn_delete_Click(object sender, EventArgs e)
        {
            // Deletion and its logging under "GP_Personnel" are done by GPFunction using the Pin2
            // column; the checked count may change, so the buttons are recomputed.
            GPFunction.DeleteDataViewRecord(DataView, "GP_Personnel", "Pin2", "", 0);
            CheckPermission();
        }


        //打开编辑弹出窗口
        void OpenWindows(int Pin2, int tempcnt = 0)
        {
            try
            {
                // The badge may be stored with leading zeros ("0012"), so the person is found as the list found them.
                int userId = int.Parse(UserBll.GetPatrolList(Pin2.ToString()).Tables[0].Rows[0]["UserID"].ToString());
                PersonnelManagementForm fm = new PersonnelManagementForm(userId, tempcnt);
                fm.refreshDataEvent += new EventHandler(fm_EditDataEvent);
                fm.ShowDialog();
                fm.refreshDataEvent -= fm_EditDataEvent;
            }
            catch (System.IO.FileNotFoundException ee)
            {
                SysDialogs.Except(ee.Message);
            }
            catch (Exception ee)
            {
                SysDialogs.Except(ee.Message);
            }
        }

        //双击事件
        private void DataView_DoubleClick(object sender, EventArgs e)
        {
            if (isDouble)
            {
                return;
            }

            // Double click opens the editor, so it needs the same permission as the edit button.
            if (!Permission.IsOwerControlPermission(Permission.PatrolPersonnel))
            {
                return;
            }

            // When GPFunction reports the double click as handled, no edit form opens.
            if (GPFunction.DevGridViewDoubleClick(sender))
            {
                return;
            }

            isDouble = true;

            // The data source index rather than the visible row index, so it still matches
            // m_datatable when the grid is sorted or filtered.
            int rowid = DataView.GetFocusedDataSourceRowIndex();
            int Pin2 = int.Parse(m_datatable.Rows[rowid]["Pin2"].ToString());
            int tempcnt = int.Parse(m_datatable.Rows[rowid]["TempTotal"].ToString());
            OpenWindows(Pin2, tempcnt);

            isDouble = false;
        }

        //点击表中记录checked框处理
        private void DataView_Click(object sender, EventArgs e)
        {
            // GPFunction handles the check box click; the buttons then follow the new checked
            // count.
            GPFunction.DevGridViewClick(sender);
            CheckPermission();
        }

        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            // A filter change can change the checked count, so the buttons are recomputed.
            GPFunction.ColumnFilterChanged(sender);
            CheckPermission();
        }

        //导出
        private void btn_Export_Click(object sender, EventArgs e)
        {
            // The name is the panel caption, an underscore, the year, then two-digit month, day,
            // hour and minute; seconds have no 00 format, so 5 seconds adds "5" and 35 adds "35".
            string UserDataFile = string.Format("{0}_{1}{2:00}{3:00}{4:00}{5:00}{6}", pnl_Interlock.Text, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
            DevExpressHelper.OutData(DataView, UserDataFile);
        }

        //日志记录
        private void btn_ShowLog_Click(object sender, EventArgs e)
        {
            if (frmSub)
            {
                return;
            }
            frmSub = true;
            // Opened under the frmSub guard, so no other dialog from this control can open while
            // the log is shown.
            LogsInfoForm logForm = new LogsInfoForm("UserInfo");
            logForm.ShowDialog();
            frmSub = false;
        }
    }
}
