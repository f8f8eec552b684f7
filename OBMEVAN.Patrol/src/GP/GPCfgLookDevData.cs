/*
 * Connects to a patrol device on a background thread and writes the data the user ticked into a
 * log text box while a progress bar advances: users, fingerprint templates, routes with their
 * sites, events, firmware version and device parameters. btn_Test_Click disables the inputs and
 * starts StartUpdate on a thread. StartUpdate connects, runs the download steps in a fixed order,
 * disconnects, then calls OnFinish and clears m_thead. Each step owns a slice of the 0–100
 * progress range that starts where the previous slice ended. The worker reaches the UI only
 * through ShowMsgInfo, ShowProgress and OnFinish, which re-invoke themselves on the UI thread.
 * m_isStop and m_thead are shared with FormClosing so that a close request stops the remaining
 * steps and is refused while the thread is alive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using OBMEVAN.ConfigManager;
using OBMEVAN.Utils;
using GPInteractive = OBMEVAN.Interactive;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace OBMEVAN.Patrol.GP
{
    public partial class GPCfgLookDevData : Office2007Form
    {
        #region ----重载事件：FormClosing----

        /// <summary>
        /// When CheckConnect(2, true) returns true, the form becomes a device-details-only view.
        /// The selection widgets are hidden, and everything below them moves up and the window
        /// shrinks.
        /// </summary>
        public GPCfgLookDevData()
        {
            InitializeComponent();


            try
            {
                initLang.LocaleForm(this, this.Name);

                // Right-aligns the link so its right edge sits at x=362 whatever its localized
                // width is. With the designer width of 29, Left becomes 333.
                this.llab_SelAll_up.Left = 362 - this.llab_SelAll_up.Width;

                // Only chk_Params is left checked, so StartUpdate runs just GetDeviceInfo.
                // m_TopOffset is already 67 here because field initializers run before the
                // constructor body.
                if (GPInteractive.OnlineOP.CheckConnect(2, true))
                {
                    {
                        this.lbl_Param.Visible = false;

                        this.chk_User.Visible = false;
                        this.chk_Template.Visible = false;
                        this.chk_Route.Visible = false;
                        this.chk_Event.Visible = false;

                        this.chk_Firmware.Visible = false;
                        this.chk_Params.Visible = false;
                        this.chk_Params.Checked = true;

                        this.llab_SelAll_up.Visible = false;
                        this.llab_SelReverse_up.Visible = false;

                        // Every moved control shifts by the same 67 pixels to keep the layout's
                        // spacing. For example, progressBarUp moves from 99 to 32 and lb_progress
                        // from 76 to 9.
                        this.lb_progress.Top -= m_TopOffset;
                        this.progressBarUp.Top -= m_TopOffset;
                        this.txt_UpLoadInfo.Top -= m_TopOffset;

                        this.btn_Test.Top -= m_TopOffset;
                        this.btn_exit.Top -= m_TopOffset;

                        this.Height -= m_TopOffset;
                    }
                }
            }
            catch (Exception catch_ex)
            {
                SysDialogs.Except(catch_ex.Message);
            }
        }

        /// <summary>
        /// Raising m_isStop makes each download step that has not started yet skip itself. The
        /// close is cancelled while the worker thread exists, so the user must close again after
        /// StartUpdate has cleared m_thead.
        /// </summary>
        private void GPCfgToolTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_isStop = true;
            if (null != m_thead)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region ----Form函数----

        /// <summary>
        /// Toggles every input, the exit button included, so the selection and the form cannot be
        /// changed while the worker reads the checkboxes.
        /// </summary>
        private void BtnEnabled(bool iseable)
        {
            this.btn_Test.Enabled = iseable;
            this.btn_exit.Enabled = iseable;

            this.chk_User.Enabled = iseable;
            this.chk_Template.Enabled = iseable;
            this.chk_Route.Enabled = iseable;
            this.chk_Event.Enabled = iseable;

            this.chk_Firmware.Enabled = iseable;
            this.chk_Params.Enabled = iseable;

            this.llab_SelAll_up.Enabled = iseable;
            this.llab_SelReverse_up.Enabled = iseable;
        }

        /// <summary>
        /// All six boxes end up checked, including any hidden by the constructor.
        /// </summary>
        private void llab_SelAll_up_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!this.chk_User.Checked) { this.chk_User.Checked = true; }
            if (!this.chk_Template.Checked) { this.chk_Template.Checked = true; }
            if (!this.chk_Route.Checked) { this.chk_Route.Checked = true; }
            if (!this.chk_Event.Checked) { this.chk_Event.Checked = true; }

            if (!this.chk_Firmware.Checked) { this.chk_Firmware.Checked = true; }
            if (!this.chk_Params.Checked) { this.chk_Params.Checked = true; }
        }

        /// <summary>
        /// Each box is flipped on its own, so a mixed selection becomes its complement rather than
        /// all-on or all-off.
        /// </summary>
        private void llab_SelReverse_up_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.chk_User.Checked = !this.chk_User.Checked;
            this.chk_Template.Checked = !this.chk_Template.Checked;
            this.chk_Route.Checked = !this.chk_Route.Checked;
            this.chk_Event.Checked = !this.chk_Event.Checked;

            this.chk_Firmware.Checked = !this.chk_Firmware.Checked;
            this.chk_Params.Checked = !this.chk_Params.Checked;
        }

        private void btn_Test_Click(object sender, EventArgs e)
        {
            try
            {
                // A second click while a worker exists does nothing, so only one download runs at
                // a time.
                if (null == m_thead)
                {
                    BtnEnabled(false);

                    // m_isStop is reset here so that an earlier cancelled close does not make
                    // every step of the new run skip itself.
                    m_isStop = false;
                    this.Cursor = Cursors.WaitCursor;
                    m_thead = new Thread(new ThreadStart(StartUpdate));
                    m_thead.Start();
                }
            }
            catch (Exception catch_ex)
            {
                // If the thread failed to start, OnFinish will never run, so the cursor and the
                // inputs are restored here.
                ShowMsgInfo(catch_ex.Message);

                this.Cursor = Cursors.Default;
                BtnEnabled(true);
            }
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region ----线程函数----

        /// <summary>
        /// Checked only at the start of each download step, so a step already in progress runs to
        /// the end.
        /// </summary>
        bool m_isStop = false;
        /// <summary>
        /// Non-null from start until the last line of StartUpdate. It blocks a second start and
        /// makes FormClosing cancel the close.
        /// </summary>
        Thread m_thead = null;

        /// <summary>
        /// 显示进度信息
        /// </summary>
        private void ShowMsgInfo(string InfoStr)
        {
            {
                // Messages are dropped once the form is hidden or disposed. Otherwise each line is
                // appended as the current time, a space, the text and a newline. Invoke is
                // synchronous, so the worker waits until the line is shown.
                if (this.Visible && !this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Info(ShowMsgInfo), InfoStr);
                    }
                    else
                    {
                        this.txt_UpLoadInfo.AppendText(string.Format("{0} {1}{2}", DateTime.Now, InfoStr, System.Environment.NewLine));
                        this.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// One instance per form. It supplies localized message text, table downloads, row
        /// formatting and the PIN-to-name map used by the user and template steps.
        /// </summary>
        GPOnlineOP m_online = new GPOnlineOP();

        /// <summary>
        /// Passes an empty parameter key, and bOnline is forwarded unchanged. The failure messages
        /// in this form set it to true.
        /// </summary>
        string GetMsgInfo(string key, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, "", bOnline);
        }

        string GetMsgInfo(string key, string paramkey, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, paramkey, bOnline);
        }

        /// <summary>
        /// 显示数据处理进度
        /// </summary>
        private void ShowProgress(int prg)
        {
            {
                // Values are clamped to 0–100 before being assigned, because ProgressBar.Value
                // throws when given a value outside its default 0–100 range.
                if (this.Visible && !this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new ShowProgressHandle(ShowProgress), prg);
                    }
                    else
                    {
                        if (prg >= 100) { prg = 100; };
                        if (prg < 0) { prg = 0; };
                        this.progressBarUp.Value = prg;

                        this.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// 结束操作
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            {
                // The worker calls this with itself and a null EventArgs. The Invoke branch
                // re-enters on the UI thread. If the form is hidden or disposed, the inputs and
                // cursor are not restored.
                if (this.Visible && !this.IsDisposed)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new EventHandler(OnFinish), sender, e);
                    }
                    else
                    {
                        BtnEnabled(true);

                        this.Cursor = Cursors.Default;

                        if (false == m_isStop)
                        {
                            this.Refresh();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is downloaded unless at least one box is checked, hidden ones included. The
        /// progress-to-100, OnFinish and clearing of m_thead at the end run whether the body
        /// succeeded, failed to connect or threw.
        /// </summary>
        void StartUpdate()
        {
            try
            {
                if (chk_User.Checked || chk_Template.Checked || chk_Route.Checked || chk_Event.Checked
                    || chk_Firmware.Checked || chk_Params.Checked)
                {
                    ShowProgress(0);

                    if (false == m_isStop)
                    {
                        ShowProgress(1);
                        ShowMsgInfo(GetMsgInfo("SConnectingDevice"));
                        if (!GPInteractive.OnlineOP.Connect(true))
                        {
                            ShowMsgInfo(GetMsgInfo("SConnectFailed", true));
                        }
                        else
                        {
                            ShowMsgInfo(GetMsgInfo("SConnectSuccess"));
                            ShowProgress(5);

                            ShowMsgInfo(GetMsgInfo("SDownloadDataStart"));

                            // The steps run in sequence and each one logs its own success or
                            // failure. A failed table does not stop the later steps.
                            DownloadUser();
                            DownloadTemplate();
                            DownloadRoute();
                            DownloadEvent();
                            GetFirmwareVer();
                            GetDeviceInfo();

                            if (GPInteractive.OnlineOP.Disconnect())
                            {
                                ShowMsgInfo(GetMsgInfo("SDisconnectSuccessed"));
                            }
                            else
                            {
                                ShowMsgInfo(GetMsgInfo("SDisconnectFailed", true));
                            }

                            ShowMsgInfo(GetMsgInfo("SDownloadDataEnd"));
                        }
                    }
                }
                else
                {
                    ShowMsgInfo(GetMsgInfo("SNoSelected"));
                }
            }
            catch (Exception catch_ex) {
                // Exceptions from any step, including malformed device replies, end up here and
                // are shown as a log line.
                ShowMsgInfo(catch_ex.Message);
            }

            ShowProgress(100);
            OnFinish(this, null);
            // Cleared last so a new run cannot start, and a close cannot succeed, before OnFinish
            // has been queued.
            m_thead = null;
        }

        /// <summary>
        /// Returns false only when DownloadRecord reports a negative result. An empty record still
        /// counts as success. Element 0 of the newline-split reply and the final element are never
        /// printed. For "a\nb\nc\n" the split gives 4 parts, sumCount is 3 and only rows 1 and 2
        /// are shown.
        /// </summary>
        bool DownloadDeviceTable(string strTable, string strField, int StartPro)
        {
            bool bResult = false;
            {
                string strRecord = string.Empty;
                if (m_online.DownloadRecord(strTable, strField, ref strRecord, "") >= 0)
                {
                    ShowProgress(StartPro + 4);

                    if (!string.IsNullOrEmpty(strRecord))
                    {
                        string[] mList = strRecord.Split('\n');
                        int sumCount = mList.Length - 1;
                        for (int rowIndex = 1; rowIndex < sumCount; rowIndex++)
                        {
                            if (!string.IsNullOrEmpty(mList[rowIndex]))
                            {
                                ShowMsgInfo(m_online.GetRowInfo(strTable, mList[rowIndex]));
                                // Row progress stays between StartPro+4 and StartPro+13 because
                                // rowIndex is below sumCount. With StartPro 6, sumCount 3 and row
                                // 2, integer division gives 6+4+20/3 = 16.
                                ShowProgress(StartPro + 4 + (rowIndex * 10 / sumCount));
                            }
                        }
                    }
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Covers progress 6–21. The PIN-to-name map in m_online is cleared before the user table
        /// is fetched.
        /// </summary>
        private void DownloadUser()
        {
            if (false == m_isStop) 
            {
                ShowProgress(6);
                if (chk_User.Checked) {

                    m_online.ClearPin2Name();
                    ShowMsgInfo(GetMsgInfo("SDownloadingData", "SPatrolPerson"));
                    if (DownloadDeviceTable("user", "PIN\tName\tCard\tPIN2", 6))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SPatrolPerson"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SPatrolPerson", true));
                    }
                }
                ShowProgress(21);
            }
        }

        /// <summary>
        /// Covers progress 21–36. InitPin2Name runs only when the map reports no entries, so
        /// entries left by the user step in the same run are reused.
        /// </summary>
        private void DownloadTemplate()
        {
            if (false == m_isStop)
            {
                ShowProgress(21);
                if (chk_Template.Checked)
                {
                    if (m_online.GetPin2NameCount() <= 0) {
                        m_online.InitPin2Name();
                    }
                    ShowMsgInfo(GetMsgInfo("SDownloadingData", "SFingerTemplate"));
                    if (DownloadDeviceTable("template", "Size\tPIN\tFingerID", 21))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SFingerTemplate"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SFingerTemplate", true));
                    }
                }
                ShowProgress(36);
            }
        }

        /// <summary>
        /// Covers progress 36–66 and fetches two tables: routes starting at 36 and route sites
        /// starting at 51.
        /// </summary>
        private void DownloadRoute()
        {
            if (false == m_isStop)
            {
                ShowProgress(36);
                if (chk_Route.Checked)
                {
                    ShowMsgInfo(GetMsgInfo("SDownloadingData", "SPatrolRoute"));
                    if (DownloadDeviceTable("route", "ID\tName\tOrderlySet", 36))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SPatrolRoute"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SPatrolRoute", true));
                    }

                    ShowMsgInfo(GetMsgInfo("SDownloadingData", "SRouteSite"));
                    if (DownloadDeviceTable("routetag", "ID\tSN\tName\tRouteID", 51))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SRouteSite"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SRouteSite", true));
                    }
                }
                ShowProgress(66);
            }
        }

        /// <summary>
        /// Covers progress 66–81 for the event table.
        /// </summary>
        private void DownloadEvent()
        {
            if (false == m_isStop)
            {
                ShowProgress(66);
                if (chk_Event.Checked)
                {
                    ShowMsgInfo(GetMsgInfo("SDownloadingData", "SRouteEvent"));
                    if (DownloadDeviceTable("event", "ID\tName\tEventCard\tRouteID", 66))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SRouteEvent"));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SRouteEvent", true));
                    }
                }
                ShowProgress(81);
            }
        }

        /// <summary>
        /// Codes "1" to "4" map to localized verification-mode names. Any other code gives an empty
        /// string, which ShowParamValue then leaves unprinted.
        /// </summary>
        string GetVSMode(string sMod)
        {
            string result = string.Empty;
            {
                switch (sMod)
                {
                    case "1":
                        result = GetMsgInfo("SVSModeFinger");
                        break;
                    case "2":
                        result = GetMsgInfo("SVSModeCard");
                        break;
                    case "3":
                        result = GetMsgInfo("SVSModeCardOrFinger");
                        break;
                    case "4":
                        result = GetMsgInfo("SVSModeCardAndFinger");
                        break;
                    default: {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// "0" maps to the localized yes and "1" to no. Other codes give an empty string, so that
        /// line is not printed.
        /// </summary>
        string GetSelectMod(string sMod) {
            string result = string.Empty;
            {
                switch (sMod)
                {
                    case "0":
                        result = GetMsgInfo("SYes");
                        break;
                    case "1":
                        result = GetMsgInfo("SNo");
                        break;
                    default: {
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Covers progress 81–83. An empty reply for "Mainver" is reported as a failed download.
        /// </summary>
        private void GetFirmwareVer()
        {
            if (false == m_isStop)
            {
                ShowProgress(81);
                if (chk_Firmware.Checked)
                {
                    string result = GPInteractive.OnlineOP.GetDeviceParam("Mainver");
                    if (string.IsNullOrEmpty(result))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SFirmwareVer", true));
                    }
                    else
                    {
                        ShowMsgInfo(GetMsgInfo("SFirmwareVer") + "："+result);
                    }
                }
                ShowProgress(83);
            }
        }

        /// <summary>
        /// A negative count prints nothing but still advances the progress. A SumCount of 0 or less
        /// prints just the count. Otherwise it prints count/capacity, so 120 users with a capacity
        /// field of 30 appear as 120/3000.
        /// </summary>
        void ShowRecordCount(string table, string key, int iProgress, int SumCount) {
            int result = GPInteractive.OnlineOP.GetDeviceDataCount(table, "", "");
            if (result >= 0)
            {
                if (SumCount <= 0)
                {
                    ShowMsgInfo(GetMsgInfo(key) + "：" + result.ToString());
                }
                else {
                    ShowMsgInfo(GetMsgInfo(key) + "：" + result.ToString() + "/" + SumCount.ToString());
                }
            }
            ShowProgress(iProgress);
        }

        /// <summary>
        /// An empty value, or bShow set to false, only advances the progress.
        /// </summary>
        void ShowParamValue(string key, string value, int iProgress, bool bShow = true) {
            if (!string.IsNullOrEmpty(value))
            {
                if (bShow) 
                {
                    ShowMsgInfo(GetMsgInfo(key) + "：" + value);
                }
            }
            ShowProgress(iProgress);
        }

        /// <summary>
        /// Covers progress 84–96. One request names nine parameters joined by commas, and the reply
        /// is read back by position, 0 to 8, in the same order. A reply with fewer than nine fields
        /// throws at the indexing, and StartUpdate's catch reports it.
        /// </summary>
        private void GetDeviceInfo() {
            if (false == m_isStop) 
            {
                ShowProgress(84);
                if (chk_Params.Checked) 
                {
                    string para = "DeviceID,~SerialNumber,CurrVSType,CouteVerify,IdleMinute,DtFmt,~MaxUserCount,~MaxFingerCount,~MaxRouteLogCount"; 
                    para = GPInteractive.OnlineOP.GetDeviceParam(para);
                    if (string.IsNullOrEmpty(para))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SDeviceParam", true));
                    }
                    else 
                    {
                        string[] multipData = para.Split(',');

                        ShowParamValue("SDeviceID", multipData[0],86);
                        ShowParamValue("SSerialNumber", multipData[1],87);
                        ShowParamValue("SVSMode", GetVSMode(multipData[2]),88);
                        ShowParamValue("SSiteVSPerson", GetSelectMod(multipData[3]),89);
                        ShowParamValue("SIdleMinute", multipData[4],90);

                        // Date-format codes "0" to "9" map to display patterns. Any other code is
                        // shown as "Default".
                        Dictionary<string,string> dateMap = new Dictionary<string,string>();
                        dateMap.Add("0", "YY-MM-DD");
                        dateMap.Add("1", "YY/MM/DD");
                        dateMap.Add("2", "YY.MM.DD");
                        dateMap.Add("3", "MM-DD-YY");
                        dateMap.Add("4", "MM/DD/YY");
                        dateMap.Add("5", "MM.DD.YY");
                        dateMap.Add("6", "DD-MM-YY");
                        dateMap.Add("7", "DD/MM/YY");
                        dateMap.Add("8", "DD.MM.YY");
                        dateMap.Add("9", "YYYYMMDD");
                        if (dateMap.ContainsKey(multipData[5])) {
                            ShowParamValue("SDateFormat", dateMap[multipData[5]], 90);
                        } else {
                            ShowParamValue("SDateFormat", "Default",90);
                        }
                        

                        // The capacity fields are scaled before display: route logs by 10000 and
                        // users and templates by 100. A MaxRouteLogCount of 3 is shown as a
                        // 30000-record capacity. Routes and empty slots (radio) pass 0, so only
                        // the count is shown.
                        int logs, users, temps;
                        // A field that is not a number leaves its variable at 0, which gives a
                        // capacity of 0 and a count-only line.
                        int.TryParse(multipData[8], out logs);
                        int.TryParse(multipData[6], out users);
                        int.TryParse(multipData[7], out temps);
                        ShowRecordCount("routelog", "SRecordCount", 91, logs*10000);
                        ShowRecordCount("user", "SUserCount", 93, users * 100);
                        ShowRecordCount("template", "STempCount", 94, temps * 100);
                        ShowRecordCount("route", "SRouteCount", 95, 0);
                    }

                }
                ShowProgress(96);
            }
        }

        #endregion


        #region ----私有函数----

        /// <summary>
        /// Pixel amount by which the constructor lifts the lower controls and reduces the form
        /// height when the selection area is hidden.
        /// </summary>
        int m_TopOffset = 67;

        #endregion

    }
}
