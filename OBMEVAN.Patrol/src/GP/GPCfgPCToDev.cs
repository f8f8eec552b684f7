using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.Data;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// A fixed-size dialog. It holds no device connection between runs: each run connects inside
    /// PCToMachine and disconnects before it returns, or in StartUpdate's catch when an exception
    /// escapes.
    /// </summary>
    public class GPCfgPCToDev : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Raised on the UI thread through UpdateToFace with this form as sender, null event args,
        /// a device ID and a GP_Config. GetDeviceModel raises it with ID 0 right after a new device
        /// record is added. PCToMachine raises it with the final ReaderID once all upload steps
        /// have run.
        /// </summary>
        public event GPEventHandler RefreshDataEvent;

        /// <summary>
        /// Shared by the constructor, GetDeviceModel, SetDevParam, SyncRouteInfo and
        /// LoadSyncRoutes, so it is used from both the UI thread and the worker thread.
        /// </summary>
        private OBMEVAN.Data.GPBLL.GP_Config ConfigBll = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);

        /// <summary>
        /// Carries the per-run limits m_MaxUserCount and m_MaxTempCount, which are set just before
        /// each upload. After a failed call it exposes m_tabName, m_Option and m_Data, which are
        /// printed when Program.m_bShowDebug is on.
        /// </summary>
        private GPOnlineOP m_online = new GPOnlineOP();
        private Dictionary<int, OBMEVAN.Data.GPModel.GP_Tag> g_TagList = new Dictionary<int, OBMEVAN.Data.GPModel.GP_Tag>();
        private bool m_IniLoadData = true;
        private int m_TopOffset = 74;
        /// <summary>
        /// Backing table for the route grid. InitDataTableSet adds its columns once and InitRoute
        /// fills its rows. The worker later indexes it by data-source row index in GetRoutes and
        /// GetCheckedRows, so its row order must not change while a run is active.
        /// </summary>
        private DataTable m_datatable = new DataTable();
        /// <summary>
        /// Set to true by FormClosing and reset to false by btn_Update_Click. PCToMachine,
        /// SetDevParam, SyncDatetime, SyncUserInfo and SyncRouteInfo each test it at their start,
        /// so a close request skips every step that has not yet begun.
        /// </summary>
        private bool m_isStop;
        /// <summary>
        /// Non-null for as long as a run is active. btn_Update_Click starts a thread only when it
        /// is null, FormClosing cancels while it is set, and StartUpdate clears it as its last
        /// action.
        /// </summary>
        private Thread m_thead;

        /// <summary>
        /// With an empty SerialNumber the form opens with default parameters and no stored routes,
        /// so InitRoute checks and focuses nothing.
        /// </summary>
        public GPCfgPCToDev(string SerialNumber)
        {
            InitializeComponent();
            try
            {
                OBMEVAN.ConfigManager.initLang.LocaleForm(this, Name);
                DevExpressHelper.InitImageList(DataView, "column_Checked");
                // Stores the original label text as a prefix, so CheckPermission can rebuild the
                // text as prefix plus count on each call instead of appending to its own earlier
                // output.
                lbl_SeledRoute.Tag = lbl_SeledRoute.Text;

                OBMEVAN.Data.GPModel.GP_Config model = new OBMEVAN.Data.GPModel.GP_Config();
                if (!string.IsNullOrEmpty(SerialNumber))
                    model = ConfigBll.GetDeivceModel(SerialNumber);
                else
                {
                    // Defaults: DateFmt 0 selects the first date format and VSMode 1 selects combo
                    // index 0 through InitParam's minus-one mapping. IdleMinute 20 matches the
                    // designer value of txt_Dormancy and the fallback used in SetDevParam.
                    model.DateFmt = 0;
                    model.VSMode = 1;
                    model.VSSite = true;
                    model.IdleMinute = 20;
                }

                // Turns off DevExpress detection of cross-thread access, because the worker thread
                // reads the grid through Invoke helpers.
                DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
                llab_SelAll_up.Left = 362 - llab_SelAll_up.Width;
                // Must run after InitializeComponent and before the layout changes below. InitList
                // fills the combos before InitParam sets their SelectedIndex values, and it binds
                // the grid that the collapse code then moves.
                InitList(model);

                // When the connection check returns true, the parameter and user sections are
                // hidden and unchecked. Everything below moves up by 74 pixels, plus 22 and 24
                // more for the lower rows, and the form shrinks by the same amount.
                if (OBMEVAN.Interactive.OnlineOP.CheckConnect(2, true))
                {
                    lbl_Param.Visible = label2.Visible = cmb_Validate.Visible = chk_Validate.Visible
                        = label1.Visible = cmb_DateFmt.Visible = label4.Visible = txt_Dormancy.Visible = chk_Param.Visible = chk_User.Visible = false;
                    chk_Param.Checked = chk_User.Checked = false;
                    lb_Sync.Visible = column_Checked.Visible = false;

                    lbl_SeledRoute.Top -= m_TopOffset;
                    grd_DataView.Top -= m_TopOffset;
                    lbl_FG.Top -= m_TopOffset;

                    lbl_selectData.Top -= m_TopOffset;
                    chk_Route.Top -= m_TopOffset;
                    chk_Time.Top -= (m_TopOffset+22);
                    lb_progress.Top -= (m_TopOffset+22);
                    progressBarUp.Top -= (m_TopOffset+22);
                    txt_UpLoadInfo.Top -= (m_TopOffset+22);
                    lb_hint.Top -= (m_TopOffset + 22);
                    btn_Update.Top -= (m_TopOffset + 22+24);
                    btn_exit.Top -= (m_TopOffset + 22+24);
                    this.Height -= (m_TopOffset + 22+ 24);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the setup at that point. The message is shown and the form
                // still opens, with whatever was initialised so far.
                OBMEVAN.Utils.SysDialogs.Except(e.Message);
            }
        }
      
        /// <summary>
        /// Turns every input of the form on or off. It is called with false when a run starts, and
        /// with true from OnFinish or when starting the thread throws. It sets btn_Update.Enabled
        /// to true without the 20-route check that CheckPermission applies.
        /// </summary>
        private void BtnEnabled(bool iseable)
        {
            cmb_Validate.Enabled = iseable;            
            txt_Dormancy.Enabled = iseable;
            chk_Validate.Enabled = iseable;
 
            cmb_DateFmt.Enabled = iseable;
      
            grd_DataView.Enabled = iseable;

            chk_Route.Enabled = iseable;
            chk_User.Enabled = iseable;
            chk_Param.Enabled = iseable;
            chk_Time.Enabled = iseable;
            llab_SelAll_up.Enabled = iseable;
            llab_SelReverse_up.Enabled = iseable;
            btn_Update.Enabled = iseable;
            btn_exit.Enabled = iseable;
        }
        #region Init

        /// <summary>
        /// 权限设置
        /// </summary>
        private void CheckPermission()
        {
            // The route label and the limit only matter when route sync is selected. With it
            // unchecked, the sync button is always enabled.
            if (chk_Route.Checked)
            {
                // With an empty route table the label shows the no-data text and the method
                // returns without changing btn_Update.Enabled.
                if (m_datatable.Rows.Count<1)
                {
                    lbl_SeledRoute.Text = OBMEVAN.Utils.SysDialogs.GetTextEx("SNoneData", "SPatrolRoute");
                    DataView.Columns["Checked"].ImageIndex = 1;
                    return;
                }
                int iCount = 0;
                // The checked count is read back from grd_DataView.Tag. A null Tag counts as 0.
                if (grd_DataView.Tag != null)
                    iCount = int.Parse(grd_DataView.Tag.ToString());
                // With nothing checked, the header checkbox is reset to the unchecked state.
                if (iCount <= 0)
                    GPFunction.SetColumnHeaderChecked(DataView, -1);
                
                // For example, with 3 checked routes the label becomes the stored prefix followed
                // by "3".
                lbl_SeledRoute.Text = lbl_SeledRoute.Tag.ToString() + iCount.ToString();               

                // At most 20 routes can be sent at once, which matches the limit shown in the
                // label text. Above that, the sync button stays disabled.
                btn_Update.Enabled = (iCount <= 20);
            }
            else
                btn_Update.Enabled = true;
        }

        /// <summary>
        /// Builds the table schema and binds the grid columns to it by name. Calling it a second
        /// time would add duplicate column names, and Columns.Add throws on those, so it runs only
        /// once, from InitList.
        /// </summary>
        private void InitDataTableSet()
        {
            m_datatable.Columns.Add("Checked", System.Type.GetType("System.Boolean"));
            m_datatable.Columns.Add("RouteID", System.Type.GetType("System.Int32"));
            m_datatable.Columns.Add("RouteName");
            m_datatable.Columns.Add("Tags");
            m_datatable.Columns.Add("Events");

            // The grid finds its data through these FieldName values, so each one must match a
            // column name added above.
            this.column_Checked.FieldName = "Checked";
            this.column_RouteID.FieldName = "RouteID";
            this.column_RouteName.FieldName = "RouteName";
            this.column_Tags.FieldName = "Tags";
            this.column_Events.FieldName = "Events";

            // RouteID is the primary key, so Rows.Find can locate the focused route.
            m_datatable.PrimaryKey = new DataColumn[] { m_datatable.Columns["RouteID"] };
        }
        #endregion

        #region Init DataView
        /// <summary>
        /// Order matters here: the combo items must exist before InitParam sets their indices, and
        /// the table columns must exist before InitRoute adds rows.
        /// </summary>
        private void InitList(OBMEVAN.Data.GPModel.GP_Config model)
        {
            AddVSMode();
            AddDateFormat();           
            InitParam(model);

            InitDataTableSet();
            InitRoute(model.Routes);
        }

        /// <summary>
        /// The list position of each entry is the zero-based verification index. VSMode is that
        /// index plus one. Index 1, the SVSModeCard entry, is the value PCToMachine and
        /// SyncUserInfo test for.
        /// </summary>
        private void AddVSMode()
        {
            // Clearing first keeps the four entries from being added twice if this runs again.
            cmb_Validate.Items.Clear();

            cmb_Validate.Items.Add(OBMEVAN.Utils.SysDialogs.GetText("SVSModeFinger"));
            cmb_Validate.Items.Add(OBMEVAN.Utils.SysDialogs.GetText("SVSModeCard"));
            cmb_Validate.Items.Add(OBMEVAN.Utils.SysDialogs.GetText("SVSModeCardOrFinger"));
            cmb_Validate.Items.Add(OBMEVAN.Utils.SysDialogs.GetText("SVSModeCardAndFinger"));
         }

        private void AddDateFormat()
        {
            try
            {
                // Reads the DateFormat combo definitions from the language configuration. The
                // outer key selects a set and the inner dictionary holds the display strings.
                Dictionary<string, Dictionary<string, string>> ComboxInfo = OBMEVAN.ConfigManager.initLang.GetComboxInfo("DateFormat");
                // With no date formats configured, the ten presets are written under key "0" and
                // saved. The list position becomes the DtFmt value sent to the device.
                if (ComboxInfo == null || ComboxInfo.Count == 0)
                {
                    if (ComboxInfo == null)
                        ComboxInfo = new Dictionary<string, Dictionary<string, string>>();
                    Dictionary<string, string> PresetCombox = new Dictionary<string, string>();
                    PresetCombox.Add("0", "YY-MM-DD");
                    PresetCombox.Add("1", "YY/MM/DD");
                    PresetCombox.Add("2", "YY.MM.DD");
                    PresetCombox.Add("3", "MM-DD-YY");
                    PresetCombox.Add("4", "MM/DD/YY");
                    PresetCombox.Add("5", "MM.DD.YY");
                    PresetCombox.Add("6", "DD-MM-YY");
                    PresetCombox.Add("7", "DD/MM/YY");
                    PresetCombox.Add("8", "DD.MM.YY");
                    PresetCombox.Add("9", "YYYYMMDD");

                    ComboxInfo.Add("0", PresetCombox);
                    OBMEVAN.ConfigManager.initLang.SetComboxInfo("DateFormat", ComboxInfo);
                    OBMEVAN.ConfigManager.initLang.Save();
                }
                // Only set "0" is shown. Its values are added in the order the dictionary
                // enumerates them, and SetDevParam sends the selected list position as DtFmt.
                if (ComboxInfo != null && ComboxInfo.ContainsKey("0"))
                {
                    Dictionary<string, string> PresetCombox = ComboxInfo["0"];
                    foreach (KeyValuePair<string, string> kvp in PresetCombox)
                        cmb_DateFmt.Items.Add(kvp.Value);
                }
            }
            catch (Exception e)
            {
                OBMEVAN.Utils.SysDialogs.Except(e.Message);
            }
        }
      
        /// <summary>
        /// Each Tag keeps the value that was loaded, and txt_Dormancy_Leave compares the text box
        /// against its Tag. A VSMode or DateFmt outside the item count makes SelectedIndex throw.
        /// The catch only shows the message, so any fields after the failing one keep their
        /// designer values.
        /// </summary>
        private void InitParam(OBMEVAN.Data.GPModel.GP_Config model)
        {
            try
            {
                // The combo is zero-based and VSMode is one-based, so VSMode 1 selects index 0.
                // SetDevParam adds the 1 back before sending.
                cmb_Validate.SelectedIndex = model.VSMode - 1;
                cmb_Validate.Tag = model.VSMode - 1;
                txt_Dormancy.Text = model.IdleMinute.ToString();
                // Stores the loaded sleep time. For example, with IdleMinute 20 the Tag is 20, and
                // txt_Dormancy_Leave acts only when the text differs from "20".
                txt_Dormancy.Tag = model.IdleMinute;
                cmb_DateFmt.SelectedIndex = model.DateFmt;
                cmb_DateFmt.Tag = model.DateFmt;
                chk_Validate.Checked = model.VSSite;
                chk_Validate.Tag = chk_Validate.Checked ? "0" : "1";
                chk_Param.Tag = 0;
            }
            catch (Exception e)
            {
                OBMEVAN.Utils.SysDialogs.Except(e.Message);
            }
        }

        /// <summary>
        /// Fills the grid with every route in the database, ordered by RouteID. Routes is the
        /// device's stored comma-separated route ID list. In style 1, with stored "3,7" and routes
        /// 1 to 8, rows 3 and 7 are checked, RowNum is 2 and route 3 is focused. In style 2 the
        /// same string focuses route 3 and checks nothing.
        /// </summary>
        private void InitRoute(string Routes)
        {
            try
            {
                OBMEVAN.Data.GPBLL.GP_Route RouteBll = new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia);
                // The "1=1 Order by RouteID" condition selects all routes. Because of this
                // ordering, in style 1 the focused route is the lowest matching ID, not the first
                // ID in the stored string.
                List<OBMEVAN.Data.GPModel.GP_Route> RouteList = RouteBll.GetModelList("1=1 Order by RouteID");

                // Clearing the rows first makes a reload replace the existing rows instead of
                // adding to them.
                m_datatable.Rows.Clear();
                String[] UnconnRoutes = null;
                if (!string.IsNullOrEmpty(Routes))
                    UnconnRoutes = Routes.Split(',');
                int FocusedRouteID = 0;
                int RowNum = 0;
                // In connect style 2 only the first stored route is focused and no rows are
                // checked. In style 1 every stored route is checked and counted.
                if (UnconnRoutes != null && OBMEVAN.Interactive.OnlineOP.ConnectStyle == 2)
                    FocusedRouteID = int.Parse(UnconnRoutes[0]);

                if (RouteList != null)
                {
                    for (int i = 0; i < RouteList.Count; i++)
                    {
                        DataRow row = m_datatable.NewRow();
                        bool IsChecked = false;
                        if (UnconnRoutes != null && OBMEVAN.Interactive.OnlineOP.ConnectStyle == 1)
                        {
                            foreach (string strRoute in UnconnRoutes)
                            {
                                // IDs are compared as strings, so an entry with spaces, such as "
                                // 7", matches no route.
                                if (strRoute == RouteList[i].RouteID.ToString())
                                {
                                    IsChecked = true;
                                    if (FocusedRouteID == 0)
                                        FocusedRouteID = RouteList[i].RouteID;
                                    RowNum++;
                                    break;
                                }
                            }
                        }
                        row[0] = IsChecked;
                        row[1] = RouteList[i].RouteID;
                        row[2] = RouteList[i].RouteName;
                        row[3] = RouteList[i].Tags;
                        row[4] = RouteList[i].Events;

                        m_datatable.Rows.Add(row);
                    }
                    // Marks all loaded rows as unchanged, so the table starts with no pending
                    // changes.
                    m_datatable.AcceptChanges();
                }

                // The grid Tag holds the count of checked routes. CheckPermission and
                // btn_Update_Click read it back with int.Parse.
                grd_DataView.Tag = RowNum;
                // Bind Grid
                grd_DataView.DataSource = m_datatable;

                if (FocusedRouteID != 0)
                {
                    // Rows.Find looks the row up through the RouteID primary key and returns null
                    // when the stored ID no longer exists as a route.
                    DataRow rowfocused = m_datatable.Rows.Find(FocusedRouteID);
                    GPFunction.SetFocusDataRow(DataView, rowfocused);
                }

                // CheckPermission runs after the Tag count is set and the grid is bound, because
                // it reads both.
                CheckPermission();
                GPFunction.SetColumnHeaderChecked(DataView, -1);
                DataView.BestFitColumns();
            }
            catch (Exception e)
            {
                OBMEVAN.Utils.SysDialogs.Except(e.Message);
            }
        }
        #endregion

        private void cmb_Validate_SelectedIndexChanged(object sender, EventArgs e)
        {
           // m_IniLoadData is never cleared here, so this never checks chk_Param automatically.
           if (!m_IniLoadData && !chk_Param.Checked) chk_Param.Checked = true;
        }

        /// <summary>
        /// Sends a changed sleep time through the same handler as a change of verification mode, so
        /// both follow the same rule for marking parameters to sync.
        /// </summary>
        private void txt_Dormancy_Leave(object sender, EventArgs e)
        {
            if (txt_Dormancy.Text != txt_Dormancy.Tag.ToString())
                cmb_Validate_SelectedIndexChanged(sender, e);
        }

        private void txt_Dormancy_KeyPress(object sender, KeyPressEventArgs e)
        {
            OBMEVAN.Utils.CheckInfo.NumberKeyPress(sender, e,iMinWait,iMaxWait);
        }
        /// <summary>
        /// Lower and upper bounds for the sleep time. They are used by the key-press filter, by the
        /// check in btn_Update_Click and in the out-of-range message.
        /// </summary>
        private int iMinWait = 10;
        private int iMaxWait = 600;

        /// <summary>
        /// After the grid helper has handled the click, route sync is turned on and the route label
        /// and sync button are recalculated.
        /// </summary>
        private void DataView_Click(object sender, EventArgs e)
        {
            GPFunction.DevGridViewClick(sender);
            chk_Route.Checked = true;
            CheckPermission();
        }

        /// <summary>
        /// A column filter change is handled by the grid helper first, then the route label and
        /// sync button are recalculated.
        /// </summary>
        private void DataView_ColumnFilterChanged(object sender, EventArgs e)
        {
            GPFunction.ColumnFilterChanged(sender);
            CheckPermission();
        }

        private void chk_Route_CheckedChanged(object sender, EventArgs e)
        {
            CheckPermission();
        }

        /// <summary>
        /// Checks all four data types. Boxes that are already checked are left alone. The designer
        /// sets this link's Visible to false.
        /// </summary>
        private void llab_SelAll_up_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!chk_Param.Checked) chk_Param.Checked = true;
            if (!chk_Route.Checked) chk_Route.Checked = true;
            if (!chk_Time.Checked) chk_Time.Checked = true;
            if (!chk_User.Checked) chk_User.Checked = true;
        }

        /// <summary>
        /// Inverts each of the four data-type boxes on its own, so a mixed selection becomes its
        /// opposite rather than all checked or all unchecked.
        /// </summary>
        private void llab_SelReverse_up_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            chk_Param.Checked = !chk_Param.Checked;
            chk_Route.Checked = !chk_Route.Checked;
            chk_Time.Checked = !chk_Time.Checked;
            chk_User.Checked = !chk_User.Checked;
        }

        /// <summary>
        /// All checks run on the UI thread before any thread starts: first the sleep-time minimum,
        /// then that routes exist, then in style 1 that at least one route is checked. Any failed
        /// check logs a message and returns with the controls unchanged.
        /// </summary>
        private void btn_Update_Click(object sender, EventArgs e)
        {   
            // Only the lower limit is checked here. The upper limit of 600 is enforced through the
            // key-press filter.
            if (chk_Param.Checked && !string.IsNullOrEmpty(txt_Dormancy.Text) && int.Parse(txt_Dormancy.Text) < iMinWait)
            {
                ShowMsgInfo(OBMEVAN.Utils.SysDialogs.GetText("SInputIsOutOfLimit", iMinWait, iMaxWait));
                txt_Dormancy.Focus();
                return;
            }
            if (chk_Route.Checked)
            {
                // An empty route table blocks the run in every connect style.
                if (m_datatable.Rows.Count <= 0)
                {
                    ShowMsgInfo(GetMsgInfo("SNoRoute"));
                    return;
                }              
                // Connect style 1 needs at least one checked route. Style 2 sends the focused row
                // instead.
                if (
                    (OBMEVAN.Interactive.OnlineOP.ConnectStyle == 1) &&
                    (int.Parse(grd_DataView.Tag.ToString()) <= 0))
                {
                    ShowMsgInfo(GetMsgInfo("SPleaseSelect", "SPatrolRoute"));
                    return;
                }
            }
            try
            {
                // Only one sync thread runs at a time, and a click while one is running does
                // nothing. The controls stay disabled until OnFinish.
                if (m_thead == null)
                {
                    // Controls are disabled and m_isStop is reset before the thread starts. The
                    // reset is needed because an earlier cancelled close attempt leaves m_isStop
                    // set to true.
                    BtnEnabled(false);
                    m_isStop = false;

                    this.Cursor = Cursors.WaitCursor;//更改光标
                    m_thead = new Thread(new ThreadStart(StartUpdate));
                    m_thead.Start();
                }
            }
            catch (Exception ex)
            {
                ShowMsgInfo(ex.Message);                
                this.Cursor = Cursors.Default;
                BtnEnabled(true);
            }
        }

        /// <summary>
        /// Closing goes through GPCfgPCToDev_FormClosing, so this button has no effect while a run
        /// is active. Its Enabled state is also turned off by BtnEnabled during a run.
        /// </summary>
        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// m_isStop is set even when no thread is running. It stays true until the next sync click
        /// resets it.
        /// </summary>
        private void GPCfgPCToDev_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked while the worker thread runs. m_isStop asks it to stop between
            // steps, and the window can be closed once the thread has cleared m_thead.
            m_isStop = true;
            if (m_thead != null)
                e.Cancel= true;
        }

        /// <summary>
        /// Returns true for any argument. The argument is not read.
        /// </summary>
        private bool IsMoreRoute(string @var)
        {
            return true;
        }

        #region  委托

        #region 日志显示
        // 对线程写控件的安全的方式
        private void ShowMsgInfo(String InfoStr)
        {
            // Messages from the worker thread are marshalled onto the UI thread. Once the form is
            // hidden or disposed they are dropped.
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    Info DoInfo = new Info(ShowMsgInfo);
                    Invoke(DoInfo, new object[] { InfoStr });
                    return;
                }

                txt_UpLoadInfo.AppendText(DateTime.Now.ToString() + " " + InfoStr + Environment.NewLine);
                Refresh();
            }
        }
        /// <summary>
        /// Passes an empty parameter key to m_online.GetMsgInfo. bOnline is passed through
        /// unchanged.
        /// </summary>
        private string GetMsgInfo(string key, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, "", bOnline);
        }

        private string GetMsgInfo(string key, string paramkey, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, paramkey, bOnline);
        }

        /// <summary>
        /// Produces the localized text of key followed by the localized text of info in
        /// parentheses, for example "A(B)".
        /// </summary>
        private string GetKeyMsg(string key, string info)
        {
            return string.Format("{0}({1})", OBMEVAN.Utils.SysDialogs.GetText(key),
                OBMEVAN.Utils.SysDialogs.GetText(info));
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread and clamps the value, so 120 becomes 100 and -5 becomes 0.
        /// </summary>
        private void ShowProgress(int prg)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    ShowProgressHandle DOShowProgress = new ShowProgressHandle(ShowProgress);
                    Invoke(DOShowProgress, new object[] { prg });
                    return;
                }

                // Clamp the value to the 0..100 range of the progress bar.
                if (prg >= 100)
                    prg = 100;
                if (prg < 0)
                    prg = 0;

                progressBarUp.Value = prg;

                Refresh();
            }
        }

        /// <summary>
        /// Re-enables the controls and restores the cursor on the UI thread. On a hidden or
        /// disposed form it does nothing, and the final repaint is skipped once a stop has been
        /// requested.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    EventHandler DoFinish = new EventHandler(OnFinish);
                    Invoke(DoFinish, new object[] { sender, e });
                    return;
                }
                BtnEnabled(true);
                this.Cursor = Cursors.Default;//更改光标
                if (!m_isStop)
                    Refresh();
            }
        }

        /// <summary>
        /// Worker threads read controls through Invoke. A hidden or disposed form returns "" here
        /// and -1 from the index getters.
        /// </summary>
        private string GetTextBoxValue(TextBox txtTemp)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    GetTextBoxValueHandle DoGetTextBoxValue = new GetTextBoxValueHandle(GetTextBoxValue);
                    return Invoke(DoGetTextBoxValue, new object[] { txtTemp }).ToString();
                }
                return txtTemp.Text;
            }
            else
                return "";
        }
      
        /// <summary>
        /// When marshalled, the boxed int returned by Invoke is turned back into an int through
        /// ToString and int.Parse.
        /// </summary>
        private int GetComboBoxIndex(ComboBox cmbTemp)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    GetComboBoxIndexHandle DoGetComboBoxIndex = new GetComboBoxIndexHandle(GetComboBoxIndex);
                    return int.Parse(Invoke(DoGetComboBoxIndex, new object[] { cmbTemp }).ToString());
                }
                return cmbTemp.SelectedIndex;
            }
            else
                return -1;
        }
       
        /// <summary>
        /// In connect style 1 this returns a comma-joined list of the checked RouteIDs. Otherwise
        /// it returns only the focused row's RouteID. The ConnetStyle argument is not read; the
        /// static ConnectStyle is used instead.
        /// </summary>
        private  string GetRoutes(GridView gvTemp, int ConnetStyle)
        {
            if (OBMEVAN.Interactive.OnlineOP.ConnectStyle == 1)
                return GetGridViewRows(gvTemp).ToString();
            
                // Uses the data-source index of the focused row, so sorting or filtering the grid
                // does not change which route ID is read. If the form is hidden, GetGridViewIndex
                // returns -1 and this indexer throws. StartUpdate's catch then handles the
                // exception.
                return m_datatable.Rows[GetGridViewIndex(gvTemp)]["RouteID"].ToString();
        }

        /// <summary>
        /// Converts the focused row handle into the index of the matching m_datatable row. On a
        /// hidden or disposed form it returns -1.
        /// </summary>
        private int GetGridViewIndex(GridView gvTemp)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    GetGridViewIndexHandle DoGetGridViewIndex = new GetGridViewIndexHandle(GetGridViewIndex);
                    return int.Parse(Invoke(DoGetGridViewIndex, new object[] { gvTemp }).ToString());
                }
                return gvTemp.GetDataSourceRowIndex(gvTemp.FocusedRowHandle);
            }
            else
                return -1;
        }

        /// <summary>
        /// Runs GetCheckedRows on the UI thread and returns its comma-joined route IDs. On a hidden
        /// or disposed form it returns an empty string.
        /// </summary>
        private string GetGridViewRows(GridView gvTemp)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    GetGridViewRowsHandle DoGetGridViewRows = new GetGridViewRowsHandle(GetGridViewRows);
                    //使用Invoke方法调用，返回为object类型，需要格式化
                    return Invoke(DoGetGridViewRows, new object[] { gvTemp }).ToString();
                }
                return GetCheckedRows(gvTemp);
            }
            else
                return string.Empty ;
        }

        /// <summary>
        /// Each index yielded by GPFunction.GetCheckedRows is used directly as an m_datatable row
        /// index, and each matching RouteID is added with a trailing comma.
        /// </summary>
        private string GetCheckedRows(GridView gvTemp)
        {
            string Routes = string.Empty;
            foreach (int i in GPFunction.GetCheckedRows(gvTemp, false))
                Routes += m_datatable.Rows[i]["RouteID"].ToString() + ",";
            // Strip the trailing comma, so routes 3 and 7 give "3,7". No checked rows give an
            // empty string.
            if (!string.IsNullOrEmpty(Routes)) Routes = Routes.Remove(Routes.Length - 1);
            return Routes;
        }

        /// <summary>
        /// When this is invoked from another thread, the UI-thread call passes this form and null
        /// in place of the sender and event arguments it received. Only DeviceID and model are
        /// kept.
        /// </summary>
        private void UpdateToFace(object sender, EventArgs e,int DeviceID,object model)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    GPEventHandler DoUpdateToFace = new GPEventHandler(UpdateToFace);
                    Invoke(DoUpdateToFace, new object[] { this, null,DeviceID, model });
                    return;
                }
                if (RefreshDataEvent != null)
                    RefreshDataEvent(this, null, DeviceID, model);
                Refresh();
            }
        }
        #endregion

        #region 开始同步
        /// <summary>
        /// Entry point of the worker thread. OnFinish and the m_thead reset always run, whether
        /// PCToMachine returned normally or threw.
        /// </summary>
        private void StartUpdate()
        {
            try
            {
                ShowMsgInfo(GetMsgInfo("SPatrolEquipment"));
                PCToMachine();
            }
            catch (Exception ex)
            {
                // Any exception drops the device connection and fills the progress bar, so the
                // form is never left in a busy state.
                OBMEVAN.Interactive.OnlineOP.Disconnect();
                ShowProgress(100);
                ShowMsgInfo(ex.Message);
            }
            OnFinish(this, null);
            // Cleared last so that a later click can start a new run and the form is allowed to
            // close.
            m_thead = null;
        }

        /// <summary>
        /// 同步到设备
        /// </summary>
        private void PCToMachine()
        {
            // With none of the four data types checked, only a message is logged and the progress
            // bar is not touched.
            if (chk_User.Checked || chk_Route.Checked || chk_Param.Checked || chk_Time.Checked)
            {
                ShowProgress(0);
                if (!m_isStop)
                {
                    ShowProgress(1);
                    ShowMsgInfo(GetMsgInfo("SConnectingDevice"));
                    // When the connection fails, nothing is disconnected or logged to the
                    // operation log, and the method goes straight to progress 100.
                    if (!OBMEVAN.Interactive.OnlineOP.Connect(true))
                        ShowMsgInfo(GetMsgInfo("SConnectFailed", true));
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SConnectSuccess"));
                        ShowProgress(5);
                        // Starts at 1, so outside connect style 1, where the reply fields after
                        // the serial number are not read, SyncUserInfo treats the device as
                        // only-RF and skips templates. The user and template limits also stay 0.
                        int iOnlyRF = 1;
                        bool IsStarted = true;
                        string errorlog = string.Empty;
                        string sn = string.Empty;
                        // Device reply is split on commas and read by position: [0] serial number,
                        // [1] device ID, [2] only-RF flag, [4] max user count, [5] max fingerprint
                        // count. Reordering these names shifts every index read below.
                        string para = "~SerialNumber,DeviceID,~IsOnlyRFMachine,Mainver,~MaxUserCount,~MaxFingerCount";
                        para = OBMEVAN.Interactive.OnlineOP.GetDeviceParam(para);
                        OBMEVAN.Data.GPModel.GP_Config device = new OBMEVAN.Data.GPModel.GP_Config();
                        int iMaxUserCount = 0;
                        int iMaxTempCount = 0;

                        ShowProgress(8);
                        if (string.IsNullOrEmpty(para))
                        {
                            ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SDeviceParam", true));
                            IsStarted = false;

                        }
                        else
                        {
                            // The reply must have at least six comma-separated fields in style 1.
                            // Fewer fields make an index read throw, and StartUpdate's catch then
                            // disconnects and logs the message.
                            string[] FP700Params = para.Split(new Char[] { ',' });
                            sn = FP700Params[0];
                            // A serial number of "0" or empty stops the run before any upload. The
                            // device is still disconnected below.
                            if (sn == "0" || string.IsNullOrEmpty(sn))
                            {
                                ShowMsgInfo(GetMsgInfo("SDeviceNoInit"));
                                IsStarted = false;
                            }
                            else
                            {
                                if (OBMEVAN.Interactive.OnlineOP.ConnectStyle == 1)
                                {
                                    device.ReaderID = int.Parse(FP700Params[1]);
                                    iOnlyRF = int.Parse(FP700Params[2]);
                                    // On a device whose only-RF flag is non-zero, any verification
                                    // mode except index 1 (card only) stops the whole upload
                                    // before anything is sent.
                                    if (chk_Param.Checked && iOnlyRF != 0 && GetComboBoxIndex(cmb_Validate) != 1)
                                    {
                                        ShowMsgInfo(GetMsgInfo("SDeviceNotSupportFP"));
                                        ShowMsgInfo(GetMsgInfo("SPleaseSelectAnother", "SVSMode"));
                                        IsStarted = false;
                                    }
                                    // The device reports its user and template capacity in
                                    // hundreds, so a reported 30 becomes a limit of 3000 records.
                                    iMaxUserCount = int.Parse(FP700Params[4]) * 100;
                                    iMaxTempCount = int.Parse(FP700Params[5]) * 100;
                                }

                                // If a stop is requested here, IsStarted keeps its current value.
                                // Each upload step below checks m_isStop itself and skips its
                                // work.
                                if (!m_isStop)
                                {
                                    if (IsStarted)
                                    {
                                        device = GetDeviceModel(device.ReaderID, sn, iOnlyRF);
                                        // The upload goes ahead only when a positive ReaderID was
                                        // found or created for this serial number.
                                        IsStarted = device.ReaderID > 0;
                                    }
                                }
                            }
                        }
                        if (IsStarted)
                        {
                            #region 开始上传
                            ShowMsgInfo(GetMsgInfo("SUploadDataStart"));
                            // Progress milestones: parameters 11 to 20, time 21 to 30, users 31 to
                            // 66, 70 after users, routes 71 to 95, 96 after routes, and 100 at the
                            // end.
                            ShowProgress(10);

                            /////1.[参数设置]
                            errorlog += SetDevParam(ref device).ToString();
                            /////2.[设备时间]
                            errorlog += SyncDatetime().ToString();
                            /////3.[人员信息]
                            errorlog += SyncUserInfo(iOnlyRF != 0, iMaxUserCount, iMaxTempCount).ToString();
                            ShowProgress(70);
                            /////4.[巡更路线]
                            errorlog += SyncRouteInfo(ref device).ToString();
                            ShowProgress(96);
                            // Raises RefreshDataEvent with the final device model, which includes
                            // any parameter and route values that SetDevParam and SyncRouteInfo
                            // copied into it.
                            UpdateToFace(this, null, device.ReaderID, device);

                            #endregion
                        }
                        // The device is disconnected after every connected run, even when
                        // IsStarted is false and nothing was uploaded.
                        if (OBMEVAN.Interactive.OnlineOP.Disconnect())
                            ShowMsgInfo(GetMsgInfo("SDisconnectSuccessed"));
                        else
                            ShowMsgInfo(GetMsgInfo("SDisconnectFailed", true));
                        ShowMsgInfo(GetMsgInfo("SUploadDataEnd"));

                        // The log entry has the form "ReaderID:text(digits)", for example
                        // "2:…(1101)", with the digit string built above.
                        string eventlog = string.Format("{0}:{1}({2})", device.ReaderID, GetMsgInfo("SSyncData"), errorlog);
                        OperationLog.SaveOperationLog(eventlog, 4, "GP_Online");
                    }
                }
                // Also reached after a failed connection, so the bar always ends full when any
                // data type was selected.
                ShowProgress(100);
            }
            else
                ShowMsgInfo(GetMsgInfo("SNoSelected"));
        }

        /// <summary>
        /// 保存参数到数据库
        /// </summary>
        private void SaveParamToDB(string name, string type, string value)
        {
            try
            {
                OBMEVAN.Data.GPBLL.AttParamBll AttParamBLL = new OBMEVAN.Data.GPBLL.AttParamBll(MainForm._ia);
                OBMEVAN.Data.GPModel.AttParam model = new OBMEVAN.Data.GPModel.AttParam();
                model.PARANAME = name;
                model.PARATYPE = type;
                model.PARAVALUE = value;
                if (!AttParamBLL.Exists(model.PARANAME))
                {
                    AttParamBLL.Add(model);
                }
                else
                {
                    AttParamBLL.Update(model);
                }
            }
            catch (Exception e)
            {
                ShowMsgInfo(e.Message);
            }
        }

        /// <summary>
        /// 上传参数设置
        /// </summary>
        private int SetDevParam(ref OBMEVAN.Data.GPModel.GP_Config model)
        {
            int retVal = 0;
            if (!m_isStop)
            {
                ShowProgress(11);
                if (OBMEVAN.Interactive.OnlineOP.ConnectStyle == 1 && chk_Param.Checked)
                {
                    string FP700ParamList = string.Empty;//更新验证方式标识位
                    if (chk_Param.Checked)
                    {
                        OBMEVAN.Data.GPModel.GP_Config ParamModel = new OBMEVAN.Data.GPModel.GP_Config();
                        ParamModel.ReaderID = model.ReaderID;
                        // GetComboBoxIndex returns -1 both when nothing is selected and when the
                        // form is hidden, and both cases leave CurrVSType out.
                        ParamModel.VSMode = GetComboBoxIndex(cmb_Validate);
                        if (ParamModel.VSMode != -1)
                        {
                            // Convert the zero-based combo index back to the one-based VSMode the
                            // device and database use. With no selection (-1) the CurrVSType entry
                            // is left out of the list.
                            ParamModel.VSMode += 1;
                            FP700ParamList = string.Format("CurrVSType={0},", ParamModel.VSMode);
                        }
                        // The checkbox value is sent inverted: checked sends CouteVerify=0 and
                        // unchecked sends 1. InitParam stores the Tag with the same inversion.
                        FP700ParamList += string.Format("CouteVerify={0},", chk_Validate.Checked ? 0 : 1);//要颠倒
                        // The date-format index is sent as it is. An index of -1 is not filtered
                        // out and is sent as "DtFmt=-1".
                        ParamModel.DateFmt = GetComboBoxIndex(cmb_DateFmt);
                        FP700ParamList += string.Format("DtFmt={0},", ParamModel.DateFmt);
                        string IdleMinute = GetTextBoxValue(txt_Dormancy);
                        // An empty sleep-time box leaves IdleMinute out of the device list, but 20
                        // is saved to the database below.
                        if (!string.IsNullOrEmpty(IdleMinute))
                        {

                            FP700ParamList += string.Format("IdleMinute={0},", IdleMinute);

                        }

                        ShowProgress(14);
                        // Every entry above ends with a comma, so removing the last character
                        // strips the trailing one. The list is never empty here because the
                        // CouteVerify and DtFmt entries are always appended.
                        FP700ParamList = FP700ParamList.Remove(FP700ParamList.Length - 1);
                        ShowMsgInfo(GetMsgInfo("SUploadingData", "SDeviceParam"));
                        if (OBMEVAN.Interactive.OnlineOP.SetDeviceParam(FP700ParamList))
                        {
                            retVal = 1;
                            ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SDeviceParam"));

                            ParamModel.VSSite = chk_Validate.Checked;
                            // An empty sleep-time box is saved as 20, the same value the
                            // constructor uses for a device with no serial number.
                            ParamModel.IdleMinute = string.IsNullOrEmpty(IdleMinute) ? 20 : int.Parse(IdleMinute);
                            // The database is only updated after the device accepted the
                            // parameters. A database failure resets retVal to 0 even though the
                            // device already holds the new values.
                            if (ConfigBll.DeviceUpdate(ParamModel, 2, true))
                            {
                                // The accepted values are copied into the caller's model, so the
                                // UpdateToFace call in PCToMachine reports them.
                                model.DateFmt = ParamModel.DateFmt;
                                model.VSMode = ParamModel.VSMode;
                                model.VSSite = ParamModel.VSSite;
                                model.IdleMinute = ParamModel.IdleMinute;
                            }
                            else
                            {
                                ShowMsgInfo(GetMsgInfo("SSaveDataFailed", "SPatrolEquipment"));
                                retVal = 0;
                            }
                        }
                        else
                            ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SDeviceParam", true));
                        // Waits the configured command delay before the next device command,
                        // whether the upload succeeded or failed.
                        Thread.Sleep(Program.m_iCmdDelay);
                    }
                }
                ShowProgress(20);
            }
            return retVal;
        }
       
        /// <summary>
        /// 上传设备时间
        /// </summary>
        private int SyncDatetime()
        {
            int retVal = 0;
            if (!m_isStop)
            {
                ShowProgress(21);
                if (chk_Time.Checked)
                {
                    ShowMsgInfo(GetMsgInfo("SUploadingData", "SDeviceTime"));
                    ShowProgress(24);
                    if (OBMEVAN.Interactive.OnlineOP.SetDeviceTime())
                    {
                        retVal = 1;
                        ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SDeviceTime"));
                    }
                    else
                        ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SDeviceTime", true));
                }
                ShowProgress(30);
            }
            return retVal;
        }

        /// <summary>
        /// 人员信息
        /// </summary>
        private int SyncUserInfo(bool IsOnlyCard, int iMaxUserCount, int iMaxTempCount)
        {
            int retVal = 0;
            bool IsUploaded = true;
            if ( !m_isStop)
            {
                ShowProgress(31);
                if (chk_User.Checked)
                {
                    // The device user table is wiped before uploading. If the wipe fails, no users
                    // or templates are sent, but the memo load below still runs.
                    IsUploaded = OBMEVAN.Interactive.OnlineOP.DeleteDeviceTable("user");
                    if (!IsUploaded)
                        ShowMsgInfo(GetMsgInfo("SDeleteDataFailed", "SPatrolPerson", true));
                    else
                        ShowMsgInfo(GetMsgInfo("SDeleteDataSuccessed", "SPatrolPerson"));
                    Thread.Sleep(Program.m_iCmdDelay);
                    ShowProgress(36);
                    #region 上传用户基本信息
                    if (IsUploaded)
                    {
                        // The limit is set before the upload, and it is also what the -2 overflow
                        // message reports next to m_UserRecordCount.
                        m_online.m_MaxUserCount = iMaxUserCount;
                        ShowMsgInfo(GetMsgInfo("SUploadingData", "SPatrolPerson"));
                        // Result codes, as handled below: -1 means the upload failed, -2 means the
                        // record limit was exceeded, 0 means there is no data, and any other value
                        // means success.
                        int ret = m_online.SyncDeviceData("user", (int)EDeviceData.User, null);
                        if (ret == -1)
                        {
                            IsUploaded = false;
                            ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SPatrolPerson", true));
                            if (Program.m_bShowDebug)
                            {
                                ShowMsgInfo("[TabName]：" + m_online.m_tabName);
                                ShowMsgInfo("[Options]：" + m_online.m_Option);
                                ShowMsgInfo("[SynData]：" + m_online.m_Data);
                            }
                        }
                        else if (ret == -2)
                        {
                            IsUploaded = false;
                            string strtemp = OBMEVAN.Utils.SysDialogs.GetText("SRecordOverFlow", OBMEVAN.Utils.SysDialogs.GetText("SPatrolPerson"), m_online.m_UserRecordCount, m_online.m_MaxUserCount);
                            ShowMsgInfo(strtemp);
                        }
                        else if (ret == 0)
                        {
                            IsUploaded = false;
                            ShowMsgInfo(GetKeyMsg(GetMsgInfo("SUploadDataFailed","SPatrolPerson"),"SNoData"));
                        }
                        else
                            ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SPatrolPerson"));                       
                    }
                    ShowProgress(42);
                    //导入数据到设备MEMO
                    if (OBMEVAN.Interactive.OnlineOP.LoadDataToDevMemo(OBMEVAN.Interactive.EnumLoadMemo.elm_User))
                        ShowMsgInfo(GetMsgInfo("SLoadDataToMemoSuccessed"));
                    else
                        ShowMsgInfo(GetMsgInfo("SLoadDataToMemoFailed", true));
                    Thread.Sleep(Program.m_iCmdDelay);
                    #endregion

                    #region 上传用户指纹              
                    // On an only-RF device the fingerprint templates are skipped and only the card
                    // users are kept.
                    if (IsOnlyCard)
                    {
                        ShowMsgInfo(GetMsgInfo("SDeviceNotSupportFP"));
                        ShowMsgInfo(GetMsgInfo("SNoSyncTemplate"));
                    }
                    else if (IsUploaded)
                    {
                        m_online.m_MaxTempCount = iMaxTempCount;
                        ShowMsgInfo(GetMsgInfo("SUploadingData", "SFingerTemplate"));
                        ShowProgress(46);
                        int ret = m_online.SyncTemplateData();
                        if (ret == -1)
                        {
                            IsUploaded = false;
                            ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SFingerTemplate", true));
                            if (Program.m_bShowDebug)
                            {
                                ShowMsgInfo("[TabName]：" + m_online.m_tabName);
                                ShowMsgInfo("[Options]：" + m_online.m_Option);
                                ShowMsgInfo("[SynData]：" + m_online.m_Data);
                            }
                        }
                        else if (ret == -2)
                        {

                            IsUploaded = false;
                            string strtemp = OBMEVAN.Utils.SysDialogs.GetText("SRecordOverFlow", OBMEVAN.Utils.SysDialogs.GetText("SFingerTemplate"), m_online.m_TempRecordCount, m_online.m_MaxTempCount);
                            ShowMsgInfo(strtemp);
                        }
                        else if (ret == 0)
                        {
                            // Zero templates counts as a failure only for verification index 1.
                            // Other modes just log that there is no data.
                            if ((GetComboBoxIndex(cmb_Validate)==1))
                            {
                                IsUploaded = false;
                                ShowMsgInfo(GetKeyMsg(GetMsgInfo("SUploadDataFailed", "SFingerTemplate"), "SNoData"));
                            }
                            ShowMsgInfo(GetMsgInfo("SNoData", true));
                        }
                        else
                        {
                            retVal = 1;
                            ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SFingerTemplate"));
                            ShowProgress(66);
                            //导入数据到设备MEMO
                            Thread.Sleep(Program.m_iCmdDelay);
                            // After templates succeed, the user memo is loaded a second time, and
                            // a success is followed by the extra m_iCmdLoad wait.
                            if (OBMEVAN.Interactive.OnlineOP.LoadDataToDevMemo(OBMEVAN.Interactive.EnumLoadMemo.elm_User))
                            {
                                Thread.Sleep(Program.m_iCmdLoad);
                                ShowMsgInfo(GetMsgInfo("SLoadDataToMemoSuccessed"));
                            }
                            else
                                ShowMsgInfo(GetMsgInfo("SLoadDataToMemoFailed", true));
                        }
                    }
                    #endregion
                }
                else if (OBMEVAN.Interactive.OnlineOP.ConnectStyle == 2)
                {
                    if (m_online.SetUserInfoToDB() == -1)
                        ShowMsgInfo(GetMsgInfo("SSaveDataFailed", "SPatrolPerson", true));
                }
            }
            return retVal;
        }

        /// <summary>
        /// 巡更路线
        /// </summary>
        private int SyncRouteInfo(ref OBMEVAN.Data.GPModel.GP_Config model)
        {
            int retVal = 0;
            if (!m_isStop)
            {
                ShowProgress(71);
                if (chk_Route.Checked)
                {
                    // In style 1 this is the checked IDs, such as "3,7". Otherwise it is the
                    // single focused route ID, such as "3".
                    string Routes = GetRoutes(DataView, OBMEVAN.Interactive.OnlineOP.ConnectStyle);//目标路线需判断有效索引
                    List<RouteInfo> RouteList = new List<RouteInfo>();
                    int flag = LoadSyncRoutes(Routes, ref RouteList);

                    ShowProgress(75);
                    // When the query returns no rows, nothing is deleted from or sent to the
                    // device.
                    if (flag < 0)
                        ShowMsgInfo(GetMsgInfo("SSaveDataFailed", "SPatrolRoute", true));
                    else
                    {
                        if (OBMEVAN.Interactive.OnlineOP.ConnectStyle == 1)
                        {
                            #region 上传巡更路线

                            // The device route table is cleared first. Each later step runs only
                            // while every step before it succeeded, so a failure stops the rest of
                            // the chain.
                            bool hasData = true;
                            if (!OBMEVAN.Interactive.OnlineOP.DeleteDeviceTable("route"))
                            {
                                hasData = false;
                                ShowMsgInfo(GetMsgInfo("SDeleteDataFailed", "SPatrolRoute", true));
                            }
                            else
                            {
                                ShowMsgInfo(GetMsgInfo("SDeleteDataSuccessed", "SPatrolRoute"));
                            }
                            Thread.Sleep(Program.m_iCmdDelay);
                            ShowProgress(78);

                            int iResult = 0;
                            //上传路线事件信息
                            if (flag == 1)
                            {
                                if (hasData)
                                {
                                    ShowMsgInfo(GetMsgInfo("SUploadingData", "SRouteEvent"));
                                    iResult = m_online.SyncDeviceData("event", (int)EDeviceData.Event, RouteList);
                                    if (iResult == -1)
                                    {
                                        hasData = false;
                                        ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SRouteEvent", true));
                                        if (Program.m_bShowDebug)
                                        {
                                            ShowMsgInfo("[TabName]：" + m_online.m_tabName);
                                            ShowMsgInfo("[Options]：" + m_online.m_Option);
                                            ShowMsgInfo("[SynData]：" + m_online.m_Data);
                                        }
                                    }
                                    else if (iResult == 0)
                                    {
                                        hasData = false;
                                        ShowMsgInfo(GetKeyMsg(GetMsgInfo("SUploadDataFailed", "SRouteEvent"), "SNoData"));
                                    }
                                    else
                                        ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SRouteEvent"));
                                }
                            }

                            Thread.Sleep(Program.m_iCmdDelay);
                            ShowProgress(82);
                            //上传路线地点信息
                            if (hasData)
                            {
                                ShowMsgInfo(GetMsgInfo("SUploadingData", "SRouteSite"));
                                iResult = m_online.SyncDeviceData("routetag", (int)EDeviceData.RouteTag, RouteList);
                                if (iResult == -1)
                                {
                                    hasData = false;
                                    ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SRouteSite", true));
                                    if (Program.m_bShowDebug)
                                    {
                                        ShowMsgInfo("[TabName]：" + m_online.m_tabName);
                                        ShowMsgInfo("[Options]：" + m_online.m_Option);
                                        ShowMsgInfo("[SynData]：" + m_online.m_Data);
                                    }
                                }
                                else if (iResult == 0)
                                {
                                    hasData = false;
                                    ShowMsgInfo(GetKeyMsg(GetMsgInfo("SUploadDataFailed", "SRouteSite"), "SNoData"));
                                }
                                else
                                    ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SRouteSite"));
                            }
                            Thread.Sleep(Program.m_iCmdDelay);
                            ShowProgress(86);
                            //路线
                            if (hasData)
                            {
                                ShowMsgInfo(GetMsgInfo("SUploadingData", "SPatrolRoute"));
                                // This step receives the route ID string. The event and site steps
                                // receive the loaded RouteList instead.
                                iResult = m_online.SyncDeviceData("route", (int)EDeviceData.Route, Routes);
                                if (iResult == -1)
                                {
                                    hasData = false;
                                    ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SPatrolRoute", true));
                                    if (Program.m_bShowDebug)
                                    {
                                        ShowMsgInfo("[TabName]：" + m_online.m_tabName);
                                        ShowMsgInfo("[Options]：" + m_online.m_Option);
                                        ShowMsgInfo("[SynData]：" + m_online.m_Data);
                                    }
                                }
                                else if (iResult == 0)
                                {
                                    hasData = false;
                                    ShowMsgInfo(GetKeyMsg(GetMsgInfo("SUploadDataFailed", "SPatrolRoute"), "SNoData"));
                                }
                                else
                                    ShowMsgInfo(GetMsgInfo("SUploadDataSuccessed", "SPatrolRoute"));
                            }
                            Thread.Sleep(Program.m_iCmdDelay);
                            ShowProgress(90);
                            //导入数据到设备MEMO
                            if (hasData)
                            {
                                // retVal is set before the memo load, so a failed memo load is
                                // logged but still counts as a route upload success.
                                retVal = 1;
                                if (OBMEVAN.Interactive.OnlineOP.LoadDataToDevMemo(OBMEVAN.Interactive.EnumLoadMemo.elm_Route))
                                    ShowMsgInfo(GetMsgInfo("SLoadDataToMemoSuccessed"));
                                else
                                    ShowMsgInfo(GetMsgInfo("SLoadDataToMemoFailed", true));
                            }
                            #endregion
                        }
                        else
                        {
                            // Outside style 1 nothing is sent to the device. Only the route
                            // selection is saved to the database below.
                            retVal = 1;
                            ShowProgress(95);
                        }
                        //保存路线
                        if (retVal == 1)
                        {
                            // Saves the uploaded route ID list to the device record. The next time
                            // the form opens for this serial number, InitRoute reads this list
                            // back to check or focus those routes.
                            OBMEVAN.Data.GPModel.GP_Config ParamModel = new OBMEVAN.Data.GPModel.GP_Config();
                            ParamModel.ReaderID = model.ReaderID;
                            ParamModel.Routes = Routes;
                            if (ConfigBll.DeviceUpdate(ParamModel, 1, true))
                                model.Routes = Routes;
                            else
                            {
                                ShowMsgInfo(GetMsgInfo("SSaveDataFailed", "SPatrolEquipment"));
                                retVal = 0;
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns -1 when the query gives no rows, 0 when there are routes but none has events,
        /// and 1 when at least one route has events. RouteList is filled in every case where rows
        /// exist.
        /// </summary>
        private int LoadSyncRoutes(string Routes, ref List<RouteInfo> RouteList)
        {
            int retVal = -1;
            DataSet dsRoute = ConfigBll.GetSyncRouteList(Routes,"");
            // Guards against a DataSet with no tables, which is treated the same as a table with
            // no rows and returns -1.
            if (dsRoute.Tables.Count > 0)
            {
                if (dsRoute.Tables[0].Rows.Count > 0)
                {
                    retVal = 0;
                    for (int i = 0; i < dsRoute.Tables[0].Rows.Count; i++)
                    {
                        RouteInfo routeinfo = default(RouteInfo);
                        routeinfo.ID = int.Parse(dsRoute.Tables[0].Rows[i]["RouteID"].ToString());
                        routeinfo.Name = dsRoute.Tables[0].Rows[i]["RouteName"].ToString();
                        routeinfo.Events = dsRoute.Tables[0].Rows[i]["Events"].ToString();
                        routeinfo.Tags = dsRoute.Tables[0].Rows[i]["Tags"].ToString();
                        if (!string.IsNullOrEmpty(routeinfo.Events))
                            retVal = 1;
                        RouteList.Add(routeinfo);
                    }
                }
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// 获取设备型号，没有建立相应的型号
        /// </summary>
        /// <param name="SerialNo">设备序列号</param>
        private OBMEVAN.Data.GPModel.GP_Config GetDeviceModel(int ReaderID,string SerialNo, int IsOnlyCard)
        {
            OBMEVAN.Data.GPModel.GP_Config retVal = ConfigBll.GetDeivceModel(SerialNo);
            if (retVal == null)
            {
                retVal = new OBMEVAN.Data.GPModel.GP_Config();
                retVal.SerialNumber = SerialNo;
                retVal.IsOnlyRFMachine = IsOnlyCard;

                // A serial number not yet in the database gets a new record whose ID comes from
                // GetMaxID. If the insert fails, ReaderID 0 marks the device as unusable.
                retVal.ReaderID = ConfigBll.GetMaxID();
                if (!ConfigBll.DeviceAdd(retVal))
                {
                    retVal.ReaderID = 0;
                    ShowMsgInfo(GetMsgInfo("SSaveDataFailed", "SPatrolEquipment"));
                }
                else
                {
                    UpdateToFace(this, null, 0, retVal);
                }
            }
            // If the database holds a different ID for this serial number, the device ID is
            // rewritten to match. A failed write sets ReaderID to 0, which makes PCToMachine skip
            // the upload.
            if (retVal.ReaderID != ReaderID && retVal.ReaderID != 0)
            {
                string ParamList = "DeviceID=" + retVal.ReaderID.ToString();
                if (!OBMEVAN.Interactive.OnlineOP.SetDeviceParam(ParamList))
                {
                    retVal.ReaderID = 0;
                    ShowMsgInfo(GetMsgInfo("SUploadDataFailed", "SDeviceID") );
                }
            }
            return retVal;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: all four data-type boxes start checked, the select-all and reverse
        /// links are hidden, and the RouteID and Events columns are not visible. btn_Update is the
        /// AcceptButton, so Enter starts a sync. The form is fixed at 574 by 574, and the
        /// constructor may shrink it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPCfgPCToDev));
            this.chk_Time = new System.Windows.Forms.CheckBox();
            this.chk_User = new System.Windows.Forms.CheckBox();
            this.btn_Update = new DevComponents.DotNetBar.ButtonX();
            this.progressBarUp = new System.Windows.Forms.ProgressBar();
            this.txt_UpLoadInfo = new System.Windows.Forms.TextBox();
            this.btn_exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_bottom = new DevComponents.DotNetBar.PanelEx();
            this.cmb_DateFmt = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_Validate = new System.Windows.Forms.CheckBox();
            this.grd_DataView = new DevExpress.XtraGrid.GridControl();
            this.DataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.column_Checked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_RouteID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_RouteName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_Tags = new DevExpress.XtraGrid.Columns.GridColumn();
            this.column_Events = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lb_Sync = new DevComponents.DotNetBar.LabelX();
            this.lbl_FG = new System.Windows.Forms.Label();
            this.lbl_SeledRoute = new DevComponents.DotNetBar.LabelX();
            this.lbl_selectData = new DevComponents.DotNetBar.LabelX();
            this.lbl_Param = new DevComponents.DotNetBar.LabelX();
            this.txt_Dormancy = new OBMEVAN.Patrol.Pub.TextBoxTT();
            this.label4 = new System.Windows.Forms.Label();
            this.cmb_Validate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.llab_SelReverse_up = new System.Windows.Forms.LinkLabel();
            this.llab_SelAll_up = new System.Windows.Forms.LinkLabel();
            this.lb_hint = new DevComponents.DotNetBar.LabelX();
            this.chk_Route = new System.Windows.Forms.CheckBox();
            this.chk_Param = new System.Windows.Forms.CheckBox();
            this.lb_progress = new DevComponents.DotNetBar.LabelX();
            this.pnl_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).BeginInit();
            this.SuspendLayout();
            // 
            // chk_Time
            // 
            this.chk_Time.AutoSize = true;
            this.chk_Time.Checked = true;
            this.chk_Time.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Time.Location = new System.Drawing.Point(13, 307);
            this.chk_Time.Name = "chk_Time";
            this.chk_Time.Size = new System.Drawing.Size(72, 16);
            this.chk_Time.TabIndex = 123;
            this.chk_Time.Text = "设备时间";
            this.chk_Time.UseVisualStyleBackColor = true;
            // 
            // chk_User
            // 
            this.chk_User.AutoSize = true;
            this.chk_User.Checked = true;
            this.chk_User.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_User.Location = new System.Drawing.Point(234, 307);
            this.chk_User.Name = "chk_User";
            this.chk_User.Size = new System.Drawing.Size(108, 16);
            this.chk_User.TabIndex = 124;
            this.chk_User.Text = "人员及指纹模板";
            this.chk_User.UseVisualStyleBackColor = true;
            // 
            // btn_Update
            // 
            this.btn_Update.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Update.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btn_Update.Location = new System.Drawing.Point(258, 540);
            this.btn_Update.Name = "btn_Update";
            this.btn_Update.Size = new System.Drawing.Size(142, 23);
            this.btn_Update.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Update.TabIndex = 151;
            this.btn_Update.Text = "同步";
            this.btn_Update.Click += new System.EventHandler(this.btn_Update_Click);
            // 
            // progressBarUp
            // 
            this.progressBarUp.Location = new System.Drawing.Point(12, 352);
            this.progressBarUp.Name = "progressBarUp";
            this.progressBarUp.Size = new System.Drawing.Size(550, 23);
            this.progressBarUp.TabIndex = 141;
            // 
            // txt_UpLoadInfo
            // 
            this.txt_UpLoadInfo.Location = new System.Drawing.Point(12, 382);
            this.txt_UpLoadInfo.Multiline = true;
            this.txt_UpLoadInfo.Name = "txt_UpLoadInfo";
            this.txt_UpLoadInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_UpLoadInfo.Size = new System.Drawing.Size(550, 103);
            this.txt_UpLoadInfo.TabIndex = 142;
            // 
            // btn_exit
            // 
            this.btn_exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_exit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btn_exit.Location = new System.Drawing.Point(420, 540);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(142, 23);
            this.btn_exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_exit.TabIndex = 152;
            this.btn_exit.Text = "返回";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_bottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_bottom.Controls.Add(this.cmb_DateFmt);
            this.pnl_bottom.Controls.Add(this.label1);
            this.pnl_bottom.Controls.Add(this.chk_Validate);
            this.pnl_bottom.Controls.Add(this.grd_DataView);
            this.pnl_bottom.Controls.Add(this.lb_Sync);
            this.pnl_bottom.Controls.Add(this.lbl_FG);
            this.pnl_bottom.Controls.Add(this.lbl_SeledRoute);
            this.pnl_bottom.Controls.Add(this.lbl_selectData);
            this.pnl_bottom.Controls.Add(this.lbl_Param);
            this.pnl_bottom.Controls.Add(this.txt_Dormancy);
            this.pnl_bottom.Controls.Add(this.label4);
            this.pnl_bottom.Controls.Add(this.cmb_Validate);
            this.pnl_bottom.Controls.Add(this.label2);
            this.pnl_bottom.Controls.Add(this.llab_SelReverse_up);
            this.pnl_bottom.Controls.Add(this.llab_SelAll_up);
            this.pnl_bottom.Controls.Add(this.lb_hint);
            this.pnl_bottom.Controls.Add(this.chk_Route);
            this.pnl_bottom.Controls.Add(this.chk_Param);
            this.pnl_bottom.Controls.Add(this.lb_progress);
            this.pnl_bottom.Controls.Add(this.chk_Time);
            this.pnl_bottom.Controls.Add(this.chk_User);
            this.pnl_bottom.Controls.Add(this.btn_exit);
            this.pnl_bottom.Controls.Add(this.btn_Update);
            this.pnl_bottom.Controls.Add(this.progressBarUp);
            this.pnl_bottom.Controls.Add(this.txt_UpLoadInfo);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 0);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new System.Drawing.Size(574, 574);
            this.pnl_bottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_bottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_bottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_bottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_bottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_bottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_bottom.Style.GradientAngle = 90;
            this.pnl_bottom.TabIndex = 12;
            // 
            // cmb_DateFmt
            // 
            this.cmb_DateFmt.DropDownWidth = 72;
            this.cmb_DateFmt.FormattingEnabled = true;
            this.cmb_DateFmt.Location = new System.Drawing.Point(180, 52);
            this.cmb_DateFmt.Name = "cmb_DateFmt";
            this.cmb_DateFmt.Size = new System.Drawing.Size(141, 20);
            this.cmb_DateFmt.TabIndex = 103;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 16);
            this.label1.TabIndex = 160;
            this.label1.Text = "日期格式";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chk_Validate
            // 
            this.chk_Validate.AutoSize = true;
            this.chk_Validate.Checked = true;
            this.chk_Validate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Validate.Location = new System.Drawing.Point(350, 32);
            this.chk_Validate.Name = "chk_Validate";
            this.chk_Validate.Size = new System.Drawing.Size(120, 16);
            this.chk_Validate.TabIndex = 102;
            this.chk_Validate.Text = "巡更地点人员验证";
            this.chk_Validate.UseVisualStyleBackColor = true;
            // 
            // grd_DataView
            // 
            this.grd_DataView.Location = new System.Drawing.Point(13, 102);
            this.grd_DataView.MainView = this.DataView;
            this.grd_DataView.Name = "grd_DataView";
            this.grd_DataView.Size = new System.Drawing.Size(549, 145);
            this.grd_DataView.TabIndex = 111;
            this.grd_DataView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.DataView});
            // 
            // DataView
            // 
            this.DataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.column_Checked,
            this.column_RouteID,
            this.column_RouteName,
            this.column_Tags,
            this.column_Events});
            this.DataView.GridControl = this.grd_DataView;
            this.DataView.IndicatorWidth = 35;
            this.DataView.Name = "DataView";
            this.DataView.OptionsView.ShowGroupPanel = false;
            this.DataView.OptionsView.ShowIndicator = false;
            this.DataView.PaintStyleName = "Office2003";
            this.DataView.ColumnFilterChanged += new System.EventHandler(this.DataView_ColumnFilterChanged);
            this.DataView.Click += new System.EventHandler(this.DataView_Click);
            // 
            // column_Checked
            // 
            this.column_Checked.Name = "column_Checked";
            this.column_Checked.OptionsColumn.AllowIncrementalSearch = false;
            this.column_Checked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.column_Checked.OptionsColumn.FixedWidth = true;
            this.column_Checked.OptionsColumn.ShowCaption = false;
            this.column_Checked.OptionsFilter.AllowAutoFilter = false;
            this.column_Checked.OptionsFilter.AllowFilter = false;
            this.column_Checked.Visible = true;
            this.column_Checked.VisibleIndex = 0;
            this.column_Checked.Width = 36;
            // 
            // column_RouteID
            // 
            this.column_RouteID.Caption = "编号";
            this.column_RouteID.MinWidth = 72;
            this.column_RouteID.Name = "column_RouteID";
            this.column_RouteID.Width = 72;
            // 
            // column_RouteName
            // 
            this.column_RouteName.Caption = "名称";
            this.column_RouteName.Name = "column_RouteName";
            this.column_RouteName.ToolTip = "80";
            this.column_RouteName.Visible = true;
            this.column_RouteName.VisibleIndex = 1;
            this.column_RouteName.Width = 132;
            // 
            // column_Tags
            // 
            this.column_Tags.Caption = "地点序列";
            this.column_Tags.MinWidth = 120;
            this.column_Tags.Name = "column_Tags";
            this.column_Tags.Visible = true;
            this.column_Tags.VisibleIndex = 2;
            this.column_Tags.Width = 203;
            // 
            // column_Events
            // 
            this.column_Events.Caption = "事件";
            this.column_Events.Name = "column_Events";
            // 
            // lb_Sync
            // 
            this.lb_Sync.BackgroundStyle.Class = "";
            this.lb_Sync.Location = new System.Drawing.Point(12, 514);
            this.lb_Sync.Name = "lb_Sync";
            this.lb_Sync.Size = new System.Drawing.Size(550, 24);
            this.lb_Sync.TabIndex = 157;
            this.lb_Sync.Text = "同步前请按电源键激活巡更机";
            // 
            // lbl_FG
            // 
            this.lbl_FG.AutoSize = true;
            this.lbl_FG.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lbl_FG.Location = new System.Drawing.Point(13, 251);
            this.lbl_FG.Name = "lbl_FG";
            this.lbl_FG.Size = new System.Drawing.Size(551, 12);
            this.lbl_FG.TabIndex = 156;
            this.lbl_FG.Text = "-------------------------------------------------------------------------------------------";
            this.lbl_FG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbl_SeledRoute
            // 
            this.lbl_SeledRoute.AutoSize = true;
            this.lbl_SeledRoute.BackgroundStyle.Class = "";
            this.lbl_SeledRoute.Location = new System.Drawing.Point(12, 82);
            this.lbl_SeledRoute.Name = "lbl_SeledRoute";
            this.lbl_SeledRoute.Size = new System.Drawing.Size(161, 18);
            this.lbl_SeledRoute.TabIndex = 153;
            this.lbl_SeledRoute.Text = "已选择巡更路线(最大 20)：";
            // 
            // lbl_selectData
            // 
            this.lbl_selectData.AutoSize = true;
            this.lbl_selectData.BackgroundStyle.Class = "";
            this.lbl_selectData.Location = new System.Drawing.Point(12, 265);
            this.lbl_selectData.Name = "lbl_selectData";
            this.lbl_selectData.Size = new System.Drawing.Size(130, 18);
            this.lbl_selectData.TabIndex = 143;
            this.lbl_selectData.Text = "请选择需要同步的数据";
            // 
            // lbl_Param
            // 
            this.lbl_Param.AutoSize = true;
            this.lbl_Param.BackgroundStyle.Class = "";
            this.lbl_Param.Location = new System.Drawing.Point(12, 8);
            this.lbl_Param.Name = "lbl_Param";
            this.lbl_Param.Size = new System.Drawing.Size(56, 18);
            this.lbl_Param.TabIndex = 142;
            this.lbl_Param.Text = "设备参数";
            // 
            // txt_Dormancy
            // 
            this.txt_Dormancy.Location = new System.Drawing.Point(518, 52);
            this.txt_Dormancy.Name = "txt_Dormancy";
            this.txt_Dormancy.Size = new System.Drawing.Size(44, 21);
            this.txt_Dormancy.TabIndex = 104;
            this.txt_Dormancy.Tag = "20";
            this.txt_Dormancy.Text = "20";
            this.txt_Dormancy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Dormancy_KeyPress);
            this.txt_Dormancy.Leave += new System.EventHandler(this.txt_Dormancy_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(350, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(147, 16);
            this.label4.TabIndex = 139;
            this.label4.Text = "休眠时间(秒钟)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmb_Validate
            // 
            this.cmb_Validate.DropDownWidth = 72;
            this.cmb_Validate.FormattingEnabled = true;
            this.cmb_Validate.Location = new System.Drawing.Point(180, 28);
            this.cmb_Validate.Name = "cmb_Validate";
            this.cmb_Validate.Size = new System.Drawing.Size(141, 20);
            this.cmb_Validate.TabIndex = 101;
            this.cmb_Validate.SelectedIndexChanged += new System.EventHandler(this.cmb_Validate_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(147, 16);
            this.label2.TabIndex = 135;
            this.label2.Text = "验证方式";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // llab_SelReverse_up
            // 
            this.llab_SelReverse_up.AutoSize = true;
            this.llab_SelReverse_up.Location = new System.Drawing.Point(380, 330);
            this.llab_SelReverse_up.Name = "llab_SelReverse_up";
            this.llab_SelReverse_up.Size = new System.Drawing.Size(29, 12);
            this.llab_SelReverse_up.TabIndex = 131;
            this.llab_SelReverse_up.TabStop = true;
            this.llab_SelReverse_up.Text = "反选";
            this.llab_SelReverse_up.Visible = false;
            this.llab_SelReverse_up.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llab_SelReverse_up_LinkClicked);
            // 
            // llab_SelAll_up
            // 
            this.llab_SelAll_up.AutoSize = true;
            this.llab_SelAll_up.Location = new System.Drawing.Point(333, 330);
            this.llab_SelAll_up.Name = "llab_SelAll_up";
            this.llab_SelAll_up.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.llab_SelAll_up.Size = new System.Drawing.Size(29, 12);
            this.llab_SelAll_up.TabIndex = 130;
            this.llab_SelAll_up.TabStop = true;
            this.llab_SelAll_up.Text = "全选";
            this.llab_SelAll_up.Visible = false;
            this.llab_SelAll_up.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llab_SelAll_up_LinkClicked);
            // 
            // lb_hint
            // 
            this.lb_hint.BackgroundStyle.Class = "";
            this.lb_hint.Location = new System.Drawing.Point(12, 488);
            this.lb_hint.Name = "lb_hint";
            this.lb_hint.Size = new System.Drawing.Size(550, 24);
            this.lb_hint.TabIndex = 25;
            this.lb_hint.Text = "为新设备同步数据请全选";
            // 
            // chk_Route
            // 
            this.chk_Route.AutoSize = true;
            this.chk_Route.Checked = true;
            this.chk_Route.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Route.Location = new System.Drawing.Point(234, 285);
            this.chk_Route.Name = "chk_Route";
            this.chk_Route.Size = new System.Drawing.Size(84, 16);
            this.chk_Route.TabIndex = 122;
            this.chk_Route.Text = "路线及事件";
            this.chk_Route.UseVisualStyleBackColor = true;
            this.chk_Route.CheckedChanged += new System.EventHandler(this.chk_Route_CheckedChanged);
            // 
            // chk_Param
            // 
            this.chk_Param.AutoSize = true;
            this.chk_Param.Checked = true;
            this.chk_Param.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Param.Location = new System.Drawing.Point(13, 285);
            this.chk_Param.Name = "chk_Param";
            this.chk_Param.Size = new System.Drawing.Size(72, 16);
            this.chk_Param.TabIndex = 121;
            this.chk_Param.Text = "设备参数";
            this.chk_Param.UseVisualStyleBackColor = true;
            // 
            // lb_progress
            // 
            this.lb_progress.AutoSize = true;
            this.lb_progress.BackgroundStyle.Class = "";
            this.lb_progress.Location = new System.Drawing.Point(12, 330);
            this.lb_progress.Name = "lb_progress";
            this.lb_progress.Size = new System.Drawing.Size(81, 18);
            this.lb_progress.TabIndex = 22;
            this.lb_progress.Text = "当前处理进度";
            // 
            // GPCfgPCToDev
            // 
            this.AcceptButton = this.btn_Update;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 574);
            this.Controls.Add(this.pnl_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPCfgPCToDev";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "同步数据到设备";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPCfgPCToDev_FormClosing);
            this.pnl_bottom.ResumeLayout(false);
            this.pnl_bottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd_DataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataView)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The four data-type boxes are read directly by the worker thread in PCToMachine and in
        /// the sync steps. The combos and the text box are read through Invoke helpers.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_User;
        private DevComponents.DotNetBar.ButtonX btn_Update;
        private System.Windows.Forms.ProgressBar progressBarUp;
        private System.Windows.Forms.TextBox txt_UpLoadInfo;
        private DevComponents.DotNetBar.ButtonX btn_exit;
        private System.Windows.Forms.CheckBox chk_Time;
        private DevComponents.DotNetBar.PanelEx pnl_bottom;
        private DevComponents.DotNetBar.LabelX lb_progress;
        private System.Windows.Forms.CheckBox chk_Route;
        private System.Windows.Forms.CheckBox chk_Param;
        private DevComponents.DotNetBar.LabelX lb_hint;
        private System.Windows.Forms.LinkLabel llab_SelReverse_up;
        private System.Windows.Forms.LinkLabel llab_SelAll_up;
        /// <summary>
        /// Its items come from AddVSMode. The selected index plus one is sent as CurrVSType.
        /// </summary>
        private System.Windows.Forms.ComboBox cmb_Validate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private DevComponents.DotNetBar.LabelX lbl_Param;
        private DevComponents.DotNetBar.LabelX lbl_selectData;
        private DevComponents.DotNetBar.LabelX lbl_SeledRoute;
        /// <summary>
        /// Holds the sleep time. Its Tag keeps the loaded value for the Leave comparison, and its
        /// text is read by the worker through GetTextBoxValue.
        /// </summary>
        private OBMEVAN.Patrol.Pub.TextBoxTT txt_Dormancy;
        private System.Windows.Forms.Label lbl_FG;
        private DevComponents.DotNetBar.LabelX lb_Sync;
        /// <summary>
        /// Its Tag stores the count of checked routes. InitRoute writes it, and CheckPermission and
        /// btn_Update_Click read it with int.Parse.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grd_DataView;
        /// <summary>
        /// The view passed to the GPFunction helpers and to GetRoutes. CheckPermission sets the
        /// image index of its Checked column header.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView DataView;
        private DevExpress.XtraGrid.Columns.GridColumn column_Checked;
        private DevExpress.XtraGrid.Columns.GridColumn column_RouteID;
        private DevExpress.XtraGrid.Columns.GridColumn column_RouteName;
        private DevExpress.XtraGrid.Columns.GridColumn column_Tags;
        private DevExpress.XtraGrid.Columns.GridColumn column_Events;
        /// <summary>
        /// Filled from preset set "0" by AddDateFormat. Its selected index is sent to the device as
        /// DtFmt.
        /// </summary>
        private System.Windows.Forms.ComboBox cmb_DateFmt;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its checked state is sent inverted as CouteVerify, and after a successful upload it is
        /// saved unchanged as VSSite.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_Validate;

        #endregion
    }
}
