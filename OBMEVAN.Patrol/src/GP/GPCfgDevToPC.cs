/*
 * Pulls patrol data from a connected device on a worker thread and writes it into the database,
 * reporting each step in a log box and a progress bar. A click on btn_Down starts StartUpdate on a
 * new thread, which runs MachineTOPC. MachineTOPC connects if needed, reads the device serial to
 * find its reader ID, downloads users, fingerprint templates and records as text, and disconnects.
 * It then hands each text block to SaveDataToDB, which sets m_DataStyle and has DbHelperADODB call
 * back into AddDataToDB, the dispatcher to the user, template or record saver. Users are saved
 * before templates because the template saver reads the m_PinToPin2 map that the user saver fills,
 * and OnlineOP.ConnectStyle picks both the download and the record parser. Worker-thread updates
 * reach the form through Invoke, and m_isStop, raised when the form closes, makes each stage
 * return early.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;

using ADODB;
using OBMEVAN.ConfigManager;

using OBMEVAN.Utils;
using OBMEVAN.Interactive;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Patrol.GP
{
    /// <summary>
    /// Form that runs one device-to-database transfer at a time; m_thead is non-null while a
    /// transfer runs, which blocks both a second start and closing the form.
    /// </summary>
    public class GPCfgDevToPC : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Builds and localizes the controls; when CheckConnect(2, true) reports true, the two
        /// checkboxes are hidden, every control below them moves up by m_TopOffset and the form
        /// shrinks by the same amount. Hidden boxes keep their designer states, so chk_Data stays
        /// checked and chk_User unchecked: records are still fetched and users are not. Any
        /// exception is passed to SysDialogs.Except instead of escaping the constructor.
        /// </summary>
        public GPCfgDevToPC()
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);

                if (OnlineOP.CheckConnect(2, true))
                {
                    chk_Data.Visible   = false;
                    chk_User.Visible = false;

                    // m_TopOffset is already 23 here because field initializers run before the
                    // constructor body; rbt_New at y 35 moves to 12, the row the hidden checkboxes
                    // used.
                    int iOffset = m_TopOffset;

                    //偏移控件位置
                    rbt_New.Top -= iOffset;
                    rbt_All.Top -= iOffset;
                    lb_progress.Top -= iOffset;
                    progressBarUp.Top -= iOffset;
                    this.txt_UpLoadInfo.Top -= iOffset;
                    this.btn_Down.Top -= iOffset;
                    btn_exit.Top -= iOffset;

                    this.Height -= iOffset;
                }
            }
            catch (Exception e)
            {
                SysDialogs.Except(e.Message);
            }
        }

        /// <summary>
        /// Cancellation flag, raised by FormClosing and cleared by btn_Down_Click; the worker
        /// checks it between stages and each download or save method returns at its start when it
        /// is set, so a call already running is not interrupted.
        /// </summary>
        private bool m_isStop;
        /// <summary>
        /// Count written to the operation log after a run; reset to 0 at the start of MachineTOPC
        /// and set by the record savers, to patrol rows only in the device path and to patrol plus
        /// person rows in the card path.
        /// </summary>
        private int m_RecordCount;
        /// <summary>
        /// Copied into VSNeed of every record built by SaveMachineRecordToDB; MachineTOPC sets it
        /// from the device parameters before the record download.
        /// </summary>
        private int m_VSNeed;
        /// <summary>
        /// Selects the saver AddDataToDB calls: 0 records, 1 users, 2 templates; SaveDataToDB sets
        /// it right before each batch so the callback matches the data it receives.
        /// </summary>
        private int m_DataStyle;
        /// <summary>
        /// Supplies the reader ID and the route ID looked up from the device serial number.
        /// </summary>
        private readonly OBMEVAN.Data.GPBLL.GP_Config ConfigBll = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);

        /// <summary>
        /// Table downloads, record parsing, device IDs from a buffer and localized messages all go
        /// through this helper.
        /// </summary>
        private readonly GPOnlineOP m_online = new GPOnlineOP();
        /// <summary>
        /// Pixel height removed from the layout when the checkboxes are hidden; it equals the gap
        /// between the checkbox row at y 12 and rbt_New at y 35.
        /// </summary>
        private int m_TopOffset = 23;
        /// <summary>
        /// Maps each device PIN (user column 0) to its PIN2 badge number (column 4); SaveUsersToDB
        /// clears and fills it and SaveTempsToDB reads it, because template rows carry only the
        /// PIN. Dictionary.Add throws on a PIN that appears twice in one download.
        /// </summary>
        private Dictionary<string, string> m_PinToPin2 = new Dictionary<string, string>();

        #region 界面事件
        /// <summary>
        /// The new-or-all choice only matters for record downloads, so it is enabled only while
        /// chk_Data is checked.
        /// </summary>
        private void chk_Record_CheckedChanged(object sender, EventArgs e)
        {
            rbt_All.Enabled = rbt_New.Enabled = chk_Data.Checked;
        }
        /// <summary>
        /// Locks or unlocks the controls that start a run, close the form or change the record
        /// choice; chk_User is not among them.
        /// </summary>
        private void BtnEnabled(bool iseable)
        {
            chk_Data.Enabled = iseable;
            btn_Down.Enabled = iseable;
            btn_exit.Enabled = iseable;
        }

        /// <summary>
        /// Worker thread of the current run, null when idle; StartUpdate clears it at the end,
        /// which is what lets a new run start and the form close.
        /// </summary>
        private Thread m_thead;
        private void btn_Down_Click(object sender, EventArgs e)
        {
            try
            {
                // A click while a run is active does nothing; the buttons are also disabled during
                // a run.
                if (m_thead == null)
                {
                    BtnEnabled(false);
                    // Cleared before the thread starts, so a flag left by a cancelled close
                    // attempt does not stop the new run.
                    m_isStop = false;
                    this.Cursor = Cursors.WaitCursor;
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
        private void btn_exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing always raises the stop flag, but while a run is active the close is cancelled;
        /// the worker returns at its next check and the user must close again once m_thead is null.
        /// </summary>
        private void GPCfgDevToPC_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_isStop = true;
            if (m_thead != null)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 界面状态
        /// <summary>
        /// Appends a timestamped line to the log box. Calls from the worker thread are marshalled
        /// with Invoke, which waits until the UI thread has appended the line; when the form is
        /// hidden or disposed the message is dropped instead of invoking into a closed form.
        /// </summary>
        private void ShowMsgInfo(string InfoStr)
        {
            if(this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    Info obj = new Info(ShowMsgInfo);
                    this.Invoke(obj, new object[] { InfoStr }
                        );
                    return;
                }
            }
            else
            {
                return;
            }
            this.txt_UpLoadInfo.AppendText(DateTime.Now.ToString() + " " + InfoStr + Environment.NewLine);
            this.Refresh();
        }

        #region 获取提示信息
        /// <summary>
        /// Looks up a localized message through m_online with an empty parameter key; bOnline is
        /// passed through unchanged.
        /// </summary>
        private string GetMsgInfo(string key, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, "", bOnline);
        }
        private string GetMsgInfo(string key, string paramkey, bool bOnline = false)
        {
            return m_online.GetMsgInfo(key, paramkey, bOnline);
        }
        #endregion #endregion

        /// <summary>
        /// Sets the progress bar from any thread, clamping the value so 120 shows as 100 and -5 as
        /// 0; like ShowMsgInfo it ignores calls once the form is hidden or disposed.
        /// </summary>
        private void ShowProgress(int prg)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    ShowProgressHandle obj = new ShowProgressHandle(ShowProgress);
                    this.Invoke(obj, new object[] { prg }
                        );
                    return;
                }
            }
            else
            {
                return;
            }

            if (prg >= 100)
            {
                prg = 100;
            }
            if (prg < 0)
            {
                prg = 0;
            }
            this.progressBarUp.Value = prg;
            Refresh();
        }

        /// <summary>
        /// Runs on the UI thread when a run ends, successfully or not, restoring the buttons and
        /// cursor; the form is refreshed only when the run was not cancelled.
        /// </summary>
        private void OnFinish(object sender, EventArgs e)
        {
            if (this.Visible && !this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    EventHandler obj = new EventHandler(OnFinish);
                    this.Invoke(obj, new object[] { sender, e }
                        );
                    return;
                }
            }
            else
            {
                return;
            }

            BtnEnabled(true);
            this.Cursor = Cursors.Default;
            if (!m_isStop)
            {
                this.Refresh();
            }
        }
        #endregion

        #region 数据同步
        /// <summary>
        /// Worker thread entry. Any exception from connecting, downloading or saving ends the run:
        /// the device is disconnected, progress jumps to 100 and the message is logged.
        /// </summary>
        private void StartUpdate()
        {
            try
            {
                ShowMsgInfo(GetMsgInfo("SPatrolEquipment"));
                MachineTOPC();
            }
            catch (Exception ex)
            {
                OnlineOP.Disconnect();
                ShowProgress(100);
                ShowMsgInfo(ex.Message);
            }
            OnFinish(this, null);
            // Runs last on both paths; until this line FormClosing keeps cancelling close
            // attempts.
            m_thead = null;
        }

        /// <summary>
        /// Disconnects through OnlineOP and logs whether it worked; MachineTOPC calls it after
        /// every connected download, even one that found nothing.
        /// </summary>
        private void Disconnect()
        {
            //断开设备  --当然使用中的需要先断开设备
            if (OnlineOP.Disconnect())
            {
                ShowMsgInfo(GetMsgInfo("SDisconnectSuccessed"));
            }
            else
            {
                ShowMsgInfo(GetMsgInfo("SDisconnectFailed", true));
            }
        }

        #region 获取设备数据
        //设备数据到PC端
        private void MachineTOPC()
        {
            // Progress milestones: 1 connect, 4 reader lookup, 5 to 23 downloads, 24 before
            // saving, each saver's own range up to 99, then 100. A failed connect skips downloads,
            // saving and logging and goes straight to 100.
            ShowProgress(0);
            //连接设备  --当然使用中的需要先断开设备
            if (m_isStop)
            {
                ShowProgress(100);
                return;
            }
            string strRecord = string.Empty;
            m_RecordCount = 0;
            // bConn stays true when CheckConnect already reports a session, so an open connection
            // is reused without calling Connect.
            bool bConn = true;
            ShowProgress(1);
            ShowMsgInfo(GetMsgInfo("SConnectingDevice"));
            //如果之前没有连接，才重新连接，以免覆盖通讯密码
            if (!OnlineOP.CheckConnect(2, false))
            {
                bConn = OnlineOP.Connect(true);
                if (!bConn)
                {
                    ShowMsgInfo(GetMsgInfo("SConnectFailed", true));
                }
            }
            if (bConn)
            {
                ShowMsgInfo(GetMsgInfo("SConnectSuccess"));
                ShowMsgInfo(GetMsgInfo("SDownloadDataStart"));

                string strUser = string.Empty;
                string strTemp = string.Empty;
                int records = 0;
                int users = 0;
                int temps = 0;
                int deviceid = 0;


                // Requests three device values returned as one comma-separated string; ss[0] is
                // the serial number, and ss[1] and ss[2] are used below only in the table path to
                // set m_VSNeed.
                String temp = OnlineOP.GetDeviceParam("~SerialNumber,CurrVSType,CouteVerify");
                if (!m_isStop)
                {
                    if (string.IsNullOrEmpty(temp))
                    {
                        ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SSerialNumber", true));
                    }
                    else
                    {
                        string[] ss = temp.Split(',');
                        // temp now holds just the serial, which is also the route lookup key for
                        // the card-path download.
                        temp = ss[0];
                        //获取ReaderID
                        ShowProgress(4);
                        // A reader ID of 0 or less means the serial is not registered, and nothing
                        // is downloaded.
                        deviceid = ConfigBll.GetReaderID(temp);

                        if (!m_isStop)
                        {
                            if (deviceid > 0)
                            {
                                ShowProgress(5);
                                // ConnectStyle 1 uses table downloads of users, templates and
                                // records; any other style fetches card records through
                                // OnlineOP.GetDeviceData whatever chk_Data and chk_User say.
                                if (OnlineOP.ConnectStyle == 1)
                                {
                                    if (chk_User.Checked)
                                    {
                                        users = DownloadUser(ref strUser);
                                        temps = DownloadTemplate(ref strTemp);
                                    }
                                    if (chk_Data.Checked)
                                    {
                                        // m_VSNeed takes the second value only when the third is
                                        // 0: values "X,3,0" give 3 and "X,3,1" give 0. int.Parse
                                        // throws on a non-numeric value, which ends the run
                                        // through the catch in StartUpdate.
                                        if (int.Parse(ss[2]) == 0)
                                        {
                                            m_VSNeed = int.Parse(ss[1]);
                                        }
                                        else
                                        {
                                            m_VSNeed = 0;
                                        }

                                        records += DownloadRecord(ref strRecord);
                                    }
                                }
                                else
                                {
                                    records = DownloadRecord(deviceid, temp, ref strRecord);
                                }
                            }
                            else
                            {
                                ShowMsgInfo(GetMsgInfo("SNoDeviceExists", true));
                            }
                        }
                    }
                }
                //断开设备  --当然使用中的需要先断开设备
                Disconnect();

                //保存数据 数据量不同 提示进度也不同
                ShowProgress(24);
                // Saved in the order users, templates, records, since SaveTempsToDB can only match
                // templates through the m_PinToPin2 map built by SaveUsersToDB. In the card path
                // only strRecord is ever filled.
                if(!string.IsNullOrEmpty(strUser))
                {
                    SaveDataToDB(strUser, 1);
                }
                if (!string.IsNullOrEmpty(strTemp))
                {
                    SaveDataToDB(strTemp, 2);
                }
                if (!string.IsNullOrEmpty(strRecord))
                {
                    SaveDataToDB(strRecord, 0);
                }
                ShowMsgInfo(GetMsgInfo("SDownloadDataEnd"));

                // 将获取记录写入日志
                string logContent;
                // The log follows the checkbox states, not whether a download happened: reader 5
                // with 12 new patrol rows logs "5:<SGet text>(New Record:12)", and a run that
                // saved nothing logs 0.
                if (chk_Data.Checked)
                {
                    logContent = "New Record:";
                    if (rbt_All.Checked)
                    {
                        logContent = "All Record:";
                    }
                    logContent = string.Format("{0}:{1}({2}{3})", deviceid, GetMsgInfo("SGet"), logContent, m_RecordCount);
                    OperationLog.SaveOperationLog(logContent, 4, "GP_Online");
                }
                if (chk_User.Checked)
                {
                    logContent  = "User:";
                    // User and template counts are the download return values, so a failed or
                    // stopped download logs -1.
                    logContent = string.Format("{0}:{1}({2}{3}{4}{5})", deviceid, GetMsgInfo("SGet"), logContent, users,",Template:",temps);
                    OperationLog.SaveOperationLog(logContent, 4, "GP_Online");
                }
            }
            ShowProgress(100);
        }

        private void SaveDataToDB(string strData,int Style)
        {
            if (m_isStop)
            {
                return;
            }
            // Must be set before BatchWithADO, because AddDataToDB reads it to pick the saver.
            m_DataStyle = Style;
            int iLen = strData.Length;
            if (iLen > 0)
            {
                var cc = strData.Split(new Char[] { '\n' });
                int lines = cc.Length -1;
                if (lines > 0)
                {
                    var dbHelper = new DbHelperADODB();
                    dbHelper.SaveDataToDB += AddDataToDB;
                    dbHelper.BatchWithADO(cc);
                    dbHelper.SaveDataToDB -= AddDataToDB;
                }
            }
        }

        /// <summary>
        /// Callback for BatchWithADO; returns the chosen saver's result, or null for a style other
        /// than 0, 1 or 2. The user and template savers take buf as a string array.
        /// </summary>
        private object AddDataToDB(Connection conn, Recordset rs, object missing, object buf)
        {
            object result = null;
            switch (m_DataStyle)
            {
                //记录
                case 0:
                    result = SaveRecordsToDB(conn, rs, missing, buf);
                    break;
                //人员
                case 1:
                    result = SaveUsersToDB(conn, rs, missing, (string[])buf);
                    break;
                //指纹模板
                case 2:
                    result = SaveTempsToDB(conn, rs, missing, (string[])buf);
                    break;
            }
            return result;
        }

        #region  机器一体机数据处理
        /// <summary>
        /// Builds the duplicate-check query with a date literal in the syntax of the configured
        /// database, quoted for SQL Server and wrapped in # otherwise; {0} takes the reader ID and
        /// {1} a yyyy-MM-dd HH:mm:ss time. The same ConnectStyle test that chose the download then
        /// chooses the parser.
        /// </summary>
        private object SaveRecordsToDB(Connection conn, Recordset rs, object missing, object buf)
        {
            string sql = string.Empty;
            if (AppSite.Instance.DataType == DataType.SQLSERVER)
            {
                sql = "Select ID from GP_Record where ReaderID={0} and ReadingTime='{1}'";
            }
            else
            {
                sql = "Select ID from GP_Record where ReaderID={0} and ReadingTime=#{1}#";
            }
            string[] bufOut = (string[])buf;
            if (OnlineOP.ConnectStyle == 1)
            {
                return SaveMachineRecordToDB(conn, rs, missing, bufOut, sql);
            }
            else
            {
                return SaveStickRecordToDB(conn, rs, missing, bufOut, sql);
            }

        }

        //OBMEVAN 一体机
        private int DownloadRecord(ref string strResult)
        {
            // Downloads the record table as text into strResult and returns the helper's result,
            // negative on failure, or -1 without downloading when the run is stopped; progress
            // moves from 18 to 23.
            int iRet = -1;
            if (m_isStop)
            {
                return iRet;
            }

            ShowMsgInfo(GetMsgInfo("SDownloadingData", "SPatrolRecord"));
            ShowProgress(18);
            // The condition is "NewRecord" unless the user picked all records, so the radio choice
            // decides what the helper is asked for.
            string condition = "NewRecord";
            if(chk_Data.Checked && rbt_All.Checked)
            {
                    condition = string.Empty;
            }
            iRet = m_online.DownloadRecord("routelog", "*", ref strResult, condition);

            if (iRet >= 0)
            {
                ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SPatrolRecord"));
                if (Program.m_bShowDebug)
                {
                    ShowMsgInfo("[TabName]：template");
                    ShowMsgInfo("[Options]：" + condition);
                    ShowMsgInfo("[SynData]：" + strResult);
                }
            }
            else
            {
                ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SPatrolRecord", true));
            }

            ShowProgress(23);
            return iRet;
        }

        //OBMEVAN 一体机
        private int DownloadUser(ref string strResult)
        {
            // Downloads the user table with five tab-separated field names; SaveUsersToDB reads
            // the columns by position in this order, PIN at index 0 through PIN2 at index 4.
            // Progress moves from 6 to 11.
            int iRet = -1;
            if (m_isStop)
            {
                return iRet;
            }
            ShowMsgInfo(GetMsgInfo("SDownloadingData", "SPatrolPerson"));
            ShowProgress(6);
            string vTabName = "user";
            string vFields = "PIN\tName\tCard\tPrivilege\tPIN2";

            iRet = m_online.DownloadRecord(vTabName, vFields, ref strResult, "Download");
            if (iRet >= 0)
            {
                ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SPatrolPerson"));
                //显示提示信息
                if (Program.m_bShowDebug)
                {
                    ShowMsgInfo("[TabName]：" + vTabName);
                    ShowMsgInfo("[Fields]：" + vFields);
                    ShowMsgInfo("[SynData]：" + strResult);
                }
            }
            else
            {
                ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SPatrolPerson", true));
            }

            ShowProgress(11);
            return iRet;
        }

        //OBMEVAN 一体机
        private int DownloadTemplate(ref string strResult)
        {
            // Same pattern for fingerprint templates; SaveTempsToDB reads PIN at index 1, finger
            // ID at 2, valid flag at 3 and template data at 4, matching this field order. Progress
            // moves from 12 to 17.
            int iRet = -1;
            if (m_isStop)
            {
                return iRet;
            }
            ShowMsgInfo(GetMsgInfo("SDownloadingData", "SFingerTemplate"));
            ShowProgress(12);
            string vTabName = "template";
            string vFields = "Size\tPIN\tFingerID\tValid\tTemplate";

            iRet = m_online.DownloadRecord(vTabName, vFields, ref strResult, "Download");
            if (iRet >= 0)
            {
                ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SFingerTemplate"));
                //显示提示信息
                if (Program.m_bShowDebug)
                {
                    ShowMsgInfo("[TabName]：" + vTabName);
                    ShowMsgInfo("[Fields]：" + vFields);
                    ShowMsgInfo("[SynData]：" + strResult);
                }
            }
            else
            {
                ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SFingerTemplate", true));
            }

            ShowProgress(17);
            return iRet;
        }

        //OBMEVAN 一体机
        private object SaveMachineRecordToDB(Connection conn, Recordset rs, object missing, string[] bufOut, string strSql)
        {
            int lines = bufOut.Length - 1;
            int patrolCount = 0;
            int logCount = 0;
            int attendCount = 0;
            int existrecord = 0;
            int failedrecord = 0;
            ShowProgress(59);
            ShowMsgInfo(GetMsgInfo("SIningData"));

            // The event caches belong to one batch and are filled lazily by GetRemarkFromEvents.
            m_EventDict.Clear();
            m_EventList.Clear();
            int iDeviceID = m_online.GetDeviceID(bufOut);
            // With no stored records dtMax is DateTime.MinValue, so every row counts as new
            // without a query.
            DateTime dtMax = GetMaxTimeFromDB(conn, rs, iDeviceID);
            List<OBMEVAN.Data.GPModel.GP_RecordLog> lstRecord = new List<OBMEVAN.Data.GPModel.GP_RecordLog>();

            for (int i = 1; i < lines; i++)
            {
                if (!string.IsNullOrEmpty(bufOut[i]))
                {
                    OBMEVAN.Data.GPModel.GP_RecordLog record = new OBMEVAN.Data.GPModel.GP_RecordLog();
                    record.VSNeed = m_VSNeed;
                    // A non-empty return is an error text for that line; the line is logged,
                    // skipped and left out of every count.
                    string info = m_online.GetRecordModel(bufOut[i], ref record);
                    if (!string.IsNullOrEmpty(info))
                    {
                        ShowMsgInfo(info);
                        continue;
                    }

                    // bExist is true for rows to insert: a time after dtMax is new at once,
                    // otherwise a query looks for the same reader and time and only a hit counts
                    // as existing.
                    bool bExist = record.ReadingTime > dtMax;
                    if (!bExist)
                    {
                        string dt = record.ReadingTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                        rs.Open(string.Format(strSql, record.ReaderID, dt), conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
                        if (rs.BOF && rs.EOF)
                        {
                            bExist = true;
                        }
                        else
                        {
                            existrecord++;
                        }
                        rs.Close();
                    }
                    if (bExist)
                    {
                        record.Remark = GetRemarkFromEvents(conn, rs, record.ReadingTime, record.Events);
                        lstRecord.Add(record);
                    }

                    if ((i * 10) / lines != ((i - 1) * 10) / lines)
                    {
                        ShowProgress(59 + (i * 10) / lines);
                    }
                }
            }

            ShowMsgInfo(GetMsgInfo("SIniDataFinish"));

            // Opens the whole table for appending; each AddNew and Update pair writes one row, and
            // a failing row is logged and counted without stopping the rest.
            rs.Open("GP_Record", conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdTable);
            int recordCount = lstRecord.Count;
            ShowMsgInfo(GetMsgInfo("SSavingData"));
            foreach (OBMEVAN.Data.GPModel.GP_RecordLog record in lstRecord)
            {
                try
                {
                    rs.AddNew(missing, missing);//增加新数据
                    rs.Fields["ReaderID"].Value = record.ReaderID;
                    rs.Fields["RouteID"].Value = record.RouteID;
                    rs.Fields["TagID"].Value = record.TagID;
                    rs.Fields["Pin2"].Value = record.Pin2;
                    rs.Fields["ReadingTime"].Value = record.ReadingTime;
                    rs.Fields["Events"].Value = record.Events;
                    rs.Fields["Remark"].Value = record.Remark;
                    rs.Fields["VSNeed"].Value = record.VSNeed;
                    rs.Fields["VSReal"].Value = record.VSReal;
                    rs.Fields["PlanID"].Value = record.PlanID;
                    rs.Fields["Flag"].Value = record.Flag;
                    rs.Update(missing, missing);//保存

                    // Flag comes from the parser: 0 counts as patrol, 1 as log and any other value
                    // as attendance.
                    if (record.Flag == 0)
                    {
                        patrolCount++;
                    }
                    else if (record.Flag == 1)
                    {
                        logCount++;
                    }
                    else
                    {
                        attendCount++;
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgInfo(ex.Message);
                    failedrecord++;
                }
                // Only saved rows advance the bar: with 10 rows all saved, the last step shows 69
                // + 300/10 = 99. An empty list never enters the loop, so recordCount is never used
                // as a zero divisor.
                ShowProgress(69 + ((patrolCount + attendCount + logCount) * 30) / recordCount);
            }

            ShowMsgInfo(GetMsgInfo("SSaveDataFinish"));
            // The total adds existing and failed rows to the saved ones; lines rejected by
            // GetRecordModel are not included.
            ShowMsgInfo(string.Format("{0}:{1}", GetMsgInfo("SRecordCount"), (attendCount + patrolCount + logCount + existrecord + failedrecord)));
            if (patrolCount != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SPatrolRecord"), patrolCount));
            }
            if (attendCount != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SAttendRecord"), attendCount));
            }
            if (logCount != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SLogRecord"), logCount));
            }
            if (existrecord != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SExistsRecord"), existrecord));
            }
            if (failedrecord != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SFailedRecord"), failedrecord));
            }
            // Only patrol rows go into the count written to the operation log.
            m_RecordCount = patrolCount;
            return lstRecord;
        }
        #endregion #region 机器一体机数据处理

        #region 通用处理
        /// <summary>
        /// Turns downloaded user lines into UserInfo inserts or updates keyed on Badgenumber = PIN2
        /// and fills m_PinToPin2. Lookups use the batch connection; the statements then run
        /// together in one transaction through Execute after that connection is closed. Returns the
        /// statement list.
        /// </summary>
        private object SaveUsersToDB(Connection conn, Recordset rs, object missing, string[] bufOut)
        {
            int lines = bufOut.Length - 1;
            int Pin2sums = 0;
            string strSql = "Select UserID from UserInfo where Badgenumber = '{0}'";
            string Pin2Lst = string.Empty;
            string strSqlTmp = string.Empty;
            // Expression the database evaluates for Birthday and Hiredday of new users; on SQL
            // Server it is today's date as a yyyy-mm-dd string.
            string defDate = "Date()";
            if (AppSite.Instance.DataType == DataType.SQLSERVER)
            {
                defDate = "Convert(varchar(10), GetDate(), 120)";
            }

            //更新人员数据
            ShowProgress(25);
            ShowMsgInfo(GetMsgInfo("SIningData"));
            m_PinToPin2.Clear();
            List<string> lstOfUpdate = new List<string>();
            // Unlike the record saver, this loop includes the last split piece; an empty one left
            // by a trailing newline is skipped by the empty check.
            for (int i = 1; i <= lines; i++)
            {
                if (!string.IsNullOrEmpty(bufOut[i]))
                {
                    // Splitting on '\r' as well turns a carriage return at the line end into an
                    // extra empty field, so values[4] holds the bare PIN2.
                    string[] values = bufOut[i].Split(new char[2] { ',', '\r' });
                    if (values.Length > 1)
                    {
                        Pin2sums++;
                        m_PinToPin2.Add(values[0], values[4]);
                        int privilege;
                        // When the privilege does not parse, privilege is 0 and the statement for
                        // this user is built but not queued, so the user is neither inserted nor
                        // updated; the PIN map and, for new users, the personnel list still take
                        // the entry.
                        bool bPrivilege = int.TryParse(values[3], NumberStyles.Integer, CultureInfo.InvariantCulture, out privilege);
                        string strPrivilege = privilege.ToString(CultureInfo.InvariantCulture);
                        rs.Open(string.Format(strSql, SqlText(values[4])),
                             conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
                        if (rs.BOF && rs.EOF)
                        {
                            strSqlTmp = "Insert Into UserInfo(Name,CardNo,privilege,Badgenumber,SSN,Gender,Birthday,Hiredday,DefaultDeptID,Holiday,status,AccGroup,morecard_group_id,hiretype,emptype) ";
                            // SqlText doubles quotes in every text value, so the name O'Neil is
                            // written as 'O''Neil'.
                            strSqlTmp = strSqlTmp + string.Format("Values('{0}','{1}',{2},'{3}',", SqlText(values[1]), SqlText(values[2]), strPrivilege, SqlText(values[4]));
                            // Columns after Badgenumber get fixed defaults, with the current-date
                            // expression in both date columns.
                            strSqlTmp = strSqlTmp + string.Format("0,'M',{0},{0},1,1,0,0,0,0,0)",defDate);//缺省值
                            if (bPrivilege)
                            {
                                lstOfUpdate.Add(strSqlTmp);
                            }
                            if (string.IsNullOrEmpty(Pin2Lst))
                            {
                                // Collects the PIN2 values of new users as a quoted SQL list such
                                // as '101','102' for the personnel insert after the loop.
                                Pin2Lst = "'" + SqlText(values[4]) + "'";
                            }
                            else
                            {
                                Pin2Lst = Pin2Lst + ",'" + SqlText(values[4]) + "'";
                            }
                        }
                        else
                        {
                            strSqlTmp = "Update UserInfo set ";
                            strSqlTmp = strSqlTmp + string.Format("Name='{0}',", SqlText(values[1]));
                            strSqlTmp = strSqlTmp + string.Format("CardNo='{0}',", SqlText(values[2]));
                            strSqlTmp = strSqlTmp + string.Format("privilege={0},", strPrivilege);
                            strSqlTmp = strSqlTmp + string.Format("Badgenumber='{0}' ", SqlText(values[4]));
                            // The update targets the UserID found by the badge lookup.
                            strSqlTmp = strSqlTmp + string.Format("Where UserID = {0}", rs.Fields["UserID"].Value);
                            if (bPrivilege)
                            {
                                lstOfUpdate.Add(strSqlTmp);
                            }
                        }
                        rs.Close();
                    }
                    // Progress spans 25 to 30 over the lines and moves only when the fifth of the
                    // batch changes.
                    if ((i * 5) / lines != ((i - 1) * 5) / lines)
                    {
                        ShowProgress(25 + (i * 5) / lines);
                    }

                }
            }
            //建立人员索引表，方便后面采集记录的查找
            if (!string.IsNullOrEmpty(Pin2Lst))
            {
                // Queued after every user statement so that, in the same transaction, it selects
                // the newly inserted UserInfo rows and adds them to GP_Personnel with UserType 1.
                strSqlTmp = "Insert Into GP_Personnel(Pin2,UserType) select Badgenumber,1 from UserInfo " +
                string.Format("where Badgenumber in ({0})", Pin2Lst);
                lstOfUpdate.Add(strSqlTmp);
            }
            ShowMsgInfo(GetMsgInfo("SIniDataFinish"));
            // Closed here because Execute reopens the connection and wraps its statements in a
            // transaction.
            conn.Close();
            if (lstOfUpdate.Count > 0)
            {
                ShowMsgInfo(GetMsgInfo("SSaveingData", "SPatrolPerson"));
                // Progress runs from 31 to 41 during execution; success means at least one row was
                // affected, and the count shown is the number of parsed user lines, not rows
                // changed.
                if (Execute(conn, missing, lstOfUpdate, 31) > 0)
                {
                    ShowMsgInfo(GetMsgInfo("SSaveDataSuccessed", "SPatrolPerson"));
                    ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SRecordCount"), Pin2sums));
                }
                else
                {
                    ShowMsgInfo(GetMsgInfo("SSaveDataFailed", "SPatrolPerson"));
                }
            }
            return lstOfUpdate;
        }
        #region 指纹数据
        /// <summary>
        /// Builds a Template entity for one finger: the user ID, finger ID and valid flag come from
        /// text through int.Parse, which throws on non-numeric input, and the template text goes
        /// through OnlineOP.ConvertToBase64. The current operator and time stamp both creation and
        /// change. TempID 0 is used for new templates and the stored ID for updates.
        /// </summary>
        private Template GetTemplateModel(string UserID, string FingerIndex, string Valid, string template, int TempID = 0)
        {
            Template tem = new Template();
            tem.USERID = int.Parse(UserID);
            tem.FINGERID = int.Parse(FingerIndex);
            tem.Valid = int.Parse(Valid);
            tem.TEMPLATE4 = OnlineOP.ConvertToBase64(template);
            tem.Flag = 1;
            tem.USETYPE = 0;
            tem.DivisionFP = 10;
            tem.status = 0;
            tem.bio_type = 0;
            tem.SN = 0;
            tem.Flag = 1;
            tem.change_operator = Operater.SysUserInfo.id.ToString();
            tem.change_time = DateTime.Now;
            tem.create_operator = Operater.SysUserInfo.id.ToString();
            tem.create_time = DateTime.Now;
            tem.IsUpdate = true;
            tem.TEMPLATEID = TempID;
            return tem;
        }
        /// <summary>
        /// Matches each template line to a user by PIN, then PIN2, then UserInfo.Badgenumber, and
        /// decides insert or update by whether a TEMPLATE row exists for that user and finger.
        /// Lines whose PIN is not in m_PinToPin2, or whose badge has no UserInfo row, are skipped.
        /// Returns the number of templates handed to TemplateBll.
        /// </summary>
        private object SaveTempsToDB(Connection conn, Recordset rs, object missing, string[] bufOut)
        {
            // The left join keeps the user row even when that finger has no template; TEMPLATEID
            // then comes back null.
            string strSqlFmt = "Select U.UserID,T.TEMPLATEID from UserInfo U Left Join TEMPLATE T on (T.UserID = U.UserID and T.FINGERID = {0}) Where U.Badgenumber = '{1}'";

            int lines = bufOut.Length - 1;
            int Pin2sums = 0;
         
            //更新指纹模板数据
            ShowProgress(42);
            ShowMsgInfo(GetMsgInfo("SIningData") );

            List<Template> lstToAdd = new List<Template>();
            List<Template> lstToUpdate = new List<Template>();
            for (int i = 1; i <= lines; i++)
            {
                if (!string.IsNullOrEmpty(bufOut[i]))
                {
                    string[] values = bufOut[i].Split(new char[2]{',','\r'});
                    // Templates can only be matched for PINs the map holds from SaveUsersToDB.
                    if (values.Length > 1 && m_PinToPin2.ContainsKey(values[1]))
                    {
                        // Pin2sums counts matched PINs even when no UserInfo row is found, so the
                        // count shown can exceed the templates saved.
                        Pin2sums++;
                        string pin2 = m_PinToPin2[values[1]];
                        rs.Open(string.Format(strSqlFmt,int.Parse(values[2]),SqlText(pin2)),
                        conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic,(int)CommandTypeEnum.adCmdText);
                        if (!(rs.BOF && rs.EOF))
                        {
                            string userId = rs.Fields["UserID"].Value.ToString();
                            // A null TEMPLATEID from the left join converts to an empty string,
                            // which marks a new template.
                            if (string.IsNullOrEmpty(rs.Fields["TEMPLATEID"].Value.ToString()))
                            {
                                lstToAdd.Add(GetTemplateModel(userId, values[2], values[3], values[4]));
                            }
                            else
                            {
                                int tmpId = int.Parse(rs.Fields["TEMPLATEID"].Value.ToString());
                                lstToUpdate.Add(GetTemplateModel(userId, values[2], values[3], values[4],tmpId));
                            }
                        }
                        rs.Close();
                    }
                    if ((i * 5) / lines != ((i - 1) * 5) / lines)
                    {
                        ShowProgress(42 + (i * 5) / lines);
                    }

                }
            }
            ShowMsgInfo(GetMsgInfo("SIniDataFinish"));
            // The lookup connection is closed before the entities are handed to TemplateBll.
            conn.Close();
            lines = lstToAdd.Count + lstToUpdate.Count;
            if (lines > 0)
            {
                ShowMsgInfo(GetMsgInfo("SSaveingData", "SFingerTemplate"));
                TemplateBll bll = new TemplateBll(MainForm._ia);
                if (lstToAdd.Count > 0)
                {
                    bll.Add(lstToAdd);
                }
                if (lstToUpdate.Count > 0)
                {
                    bll.Update(lstToUpdate);
                }
                ShowMsgInfo(GetMsgInfo("SSaveDataSuccessed", "SFingerTemplate"));
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SRecordCount"), Pin2sums));
            }
            return lines;
        }
        #endregion #region 指纹数据

        #region 执行SQL
        /// <summary>
        /// Runs the SQL list in one transaction on a reopened connection and returns the total rows
        /// affected: three statements affecting 1, 1 and 2 rows return 4. With ContinueOnError, the
        /// default, a failing statement is skipped and adds nothing; otherwise the error
        /// propagates, the transaction is rolled back and the error is rethrown. A null or empty
        /// list returns 0 without opening the connection.
        /// </summary>
        private int Execute(Connection conn, object objTmp, List<string> lstSql, int progress, bool ContinueOnError = true, CommandTypeEnum cmdType = CommandTypeEnum.adCmdText)
        {
            if(lstSql == null || lstSql.Count <= 0)
            {
                return 0;
            }
            int iProc = 0;
            try
            {
                ShowProgress(progress);
                int lines = lstSql.Count;
                conn.Open("", "", "", -1);
                conn.BeginTrans();
                for (int i = 0; i < lstSql.Count; i++)
                {
                    try
                    {
                        conn.Execute(lstSql[i], out objTmp, (int)ExecuteOptionEnum.adExecuteNoRecords + (int)cmdType);
                        // objTmp receives the number of rows affected by each statement through
                        // the out parameter of Connection.Execute.
                        iProc += (int)objTmp;
                        // Progress moves up to 10 points past the given base: with 4 statements
                        // the first gives (1*10)/4 = 2 against 0, so the bar moves to base + 2.
                        if (((i + 1) * 10) / lines != (i * 10) / lines)
                        {
                            ShowProgress(progress + ((i + 1) * 10) / lines);
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!ContinueOnError)
                        {
                            throw ex;
                        }
                    }
                }
                conn.CommitTrans();
                conn.Close();
                conn = null;
                return iProc;
            }
            catch (Exception e)
            {
                // Rollback is attempted only while the connection is still open; an error from
                // conn.Open itself leaves it closed and is simply rethrown.
                if (conn != null && conn.State != (int)ObjectStateEnum.adStateClosed)
                {
                    conn.RollbackTrans();
                    conn.Close();
                    conn = null;
                }
                throw e;
            }
        }

        /// <summary>
        /// Escapes text for a single-quoted SQL literal by doubling quotes; null is returned
        /// unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }
        #endregion #region 执行SQL

        #region ZK一体机所有事件集
        /// <summary>
        /// Event cache with one HisModel per EventID, the version whose name is currently used for
        /// remarks.
        /// </summary>
        private Dictionary<int, HisModel> m_EventDict = new Dictionary<int, HisModel>();
        /// <summary>
        /// Later versions of events already in m_EventDict, held until a record's time moves past
        /// the cached version.
        /// </summary>
        private List<HisModel> m_EventList = new List<HisModel>();
        /// <summary>
        /// Loads every event version still valid after dtTime, open-ended ones included, ordered by
        /// EventID and StartTime, so the earliest such version of each ID lands in m_EventDict and
        /// the rest in m_EventList. A null FinishTime becomes DateTime.MaxValue.
        /// </summary>
        private void GetEventsFromDB(Connection conn, Recordset rs, DateTime dtTime)
        {
            // Date literals are wrapped in # by default; SQL Server takes quotes.
            string mk = "#";
            if (AppSite.Instance.DataType == DataType.SQLSERVER)
            {
                mk = "'";
            }

            string dt = dtTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            string strSql = "SELECT EventID,EventName,StartTime,FinishTime from GP_HisEvent Where " +
                 string.Format("FinishTime > {0}{1}{0} Or FinishTime is null ", mk, dt) +
                "Order by EventID,StartTime";
            rs.Open(strSql, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
            if (rs.RecordCount > 0)
            {
                rs.MoveFirst();
                while (!rs.EOF)
                {
                    HisModel tmp = new HisModel();
                    tmp.ID = int.Parse(rs.Fields[0].Value.ToString());
                    tmp.Name = rs.Fields[1].Value.ToString();
                    tmp.MinTime = DateTime.Parse(rs.Fields[2].Value.ToString());
                    if (string.IsNullOrEmpty(rs.Fields[3].Value.ToString()))
                    {
                        tmp.MaxTime = DateTime.MaxValue;
                    }
                    else
                    {
                        tmp.MaxTime = DateTime.Parse(rs.Fields[3].Value.ToString());
                    }
                    if (m_EventDict.ContainsKey(tmp.ID))
                    {
                        m_EventList.Add(tmp);
                    }
                    else
                    {
                        m_EventDict.Add(tmp.ID, tmp);
                    }
                    rs.MoveNext();
                }
            }
            rs.Close();
            return;
        }

        /// <summary>
        /// Turns a comma-separated list of event IDs into their names joined by " + ", using the
        /// version of each event valid at the record time. The cache is loaded on the first record
        /// of the batch that has events, from that record's time; an empty list or "0" gives an
        /// empty remark.
        /// </summary>
        private string GetRemarkFromEvents(Connection conn, Recordset rs, DateTime dtTime,string Events)
        {
            string strEvent = string.Empty;
            if (!string.IsNullOrEmpty(Events) && Events != "0")
            {
                if (m_EventDict.Count <= 0)
                {
                    GetEventsFromDB(conn, rs, dtTime);
                }

                string[] values = Events.Split(',');
                for (int i = 0; i < values.Length; i++)
                {
                    int iEventID = int.Parse(values[i]);

                    // The indexer throws KeyNotFoundException for an ID that was not loaded into
                    // the cache.
                    HisModel tmp = m_EventDict[iEventID];
                    // A cached version that ended at or before the record time is swapped for a
                    // later one: with version A ending at 10:00 and version B from 10:00, a record
                    // at 10:30 switches the cache to B.
                    if (tmp.MaxTime <= dtTime)
                    {
                        tmp = ReplaceEventDict(dtTime, iEventID);
                    }

                    if (string.IsNullOrEmpty(strEvent))
                    {
                        strEvent = tmp.Name;
                    }
                    else
                    {
                        strEvent = strEvent + " + " + tmp.Name;
                    }
                }
            }
            return strEvent;
        }

        /// <summary>
        /// Finds the list version of iEventID whose range contains dtTime, moves it into
        /// m_EventDict and removes it from the list. When none matches, the dictionary is left
        /// unchanged and an unfilled HisModel is returned.
        /// </summary>
        private HisModel ReplaceEventDict(DateTime dtTime, int iEventID)
        {
            HisModel tmp = new HisModel();
            for (int i = 0; i < m_EventList.Count; i++)
            {
                if (m_EventList[i].ID == iEventID && m_EventList[i].MinTime <= dtTime && m_EventList[i].MaxTime > dtTime)
                {
                    tmp = m_EventList[i];
                    m_EventDict.Remove(iEventID);
                    m_EventDict.Add(iEventID,tmp);
                    m_EventList.RemoveAt(i);
                    break;
                }
            }
            return tmp;
        }
        #endregion #region ZK一体机所有事件集

        /// <summary>
        /// Returns the newest ReadingTime stored for the device, or DateTime.MinValue when it has
        /// none; callers treat any later row as new without a per-row query.
        /// </summary>
        private DateTime GetMaxTimeFromDB(Connection conn, Recordset rs, int iDeviceID)
        {
            string strSql = string.Format("Select max(ReadingTime) as MaxTime from GP_Record where ReaderID={0}",iDeviceID);
      
            DateTime dtTime = new DateTime();
            rs.Open(strSql,
                 conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
            string values = rs.Fields[0].Value.ToString();
            if (string.IsNullOrEmpty(values))
            {
                dtTime = DateTime.MinValue;
            }
            else
            {
                dtTime = DateTime.Parse(rs.Fields[0].Value.ToString());
            }
            rs.Close();
            return dtTime;
        }
        #endregion #region 通用处理

        #region 获取一体机巡更记录
        //通过stick获取一体机的内容 OBMEVAN
        private int DownloadRecord(int iDeviceID, string SerialNo,ref string strRecord)
        {
            // Card-path download: the route comes from the serial, and with no route nothing is
            // fetched and -1 is returned. rbt_New.Checked is passed as the new-only choice, and
            // progress moves from 6 to 23.
            int iRet = -1;

            if (m_isStop)
            {
                return iRet;
            }

            int iRouteID = ConfigBll.GetRouteID(SerialNo);
            if (iRouteID > 0)
            {
                ShowMsgInfo(GetMsgInfo("SDownloadingData", "SPatrolRecord"));

                ShowProgress(6);
                iRet = OnlineOP.GetDeviceData(iDeviceID, iRouteID, ref strRecord, rbt_New.Checked);

                if (iRet >= 0)
                {
                    ShowMsgInfo(GetMsgInfo("SDownloadDataSuccessed", "SPatrolRecord"));
                }
                else
                {
                    ShowMsgInfo(GetMsgInfo("SDownloadDataFailed", "SPatrolRecord", true));
                }
                ShowProgress(23);
            }
            else
            {
                ShowMsgInfo(GetMsgInfo("SNoDeviceRoute"));
            }
            return iRet;
        }
        #region 辅助功能
        /// <summary>
        /// Result of a card lookup: ID and Name from the first matching row, with Style 1 for a
        /// tag, 2 a person, 3 an event and 0 no match.
        /// </summary>
        private struct CardInfo
        {
            public int ID;
            public string Name;
            public int Style;
        }

        /// <summary>
        /// Runs a two-column query and takes the first row as ID and name; no rows give ID 0, which
        /// callers treat as not found. int.Parse throws when the first column is not numeric.
        /// </summary>
        private CardInfo GetCardFromDB(Connection conn, Recordset rs, string strSql)
        {
            CardInfo tmp = new CardInfo();
            rs.Open(strSql, conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
            if (rs.RecordCount > 0)
            {
                tmp.ID = int.Parse(rs.Fields[0].Value.ToString());
                tmp.Name = rs.Fields[1].Value.ToString();
            }
            else
            {
                tmp.ID = 0;
            }
            rs.Close();
            return tmp;
        }

        /// <summary>
        /// Finds the person whose latest person record (flag 1) on this reader and route is the
        /// newest at or before recordtime, by grouping on Pin2 and ordering by each group's newest
        /// time; 0 when there is none. Pin2 7 last at 08:00 and Pin2 9 at 09:00 before a 10:00 read
        /// return 9.
        /// </summary>
        private int GetPriorPin2FromRecord(Connection conn, Recordset rs, int deviceid, int routeid, string recordtime)
        {
            string strSql = string.Empty;
            if (AppSite.Instance.DataType == DataType.SQLSERVER)
            {
                strSql = "Select Pin2,max(ReadingTime) "
                + "from GP_Record where ReaderID={0} and RouteID = {1} and flag = 1 and ReadingTime <= '{2}' group by Pin2 order by max(ReadingTime) desc ";
            }
            else
            {
                strSql = "Select Pin2,max(ReadingTime) "
                + "from GP_Record where ReaderID={0} and RouteID = {1} and flag = 1 and ReadingTime <= #{2}# group by Pin2 order by max(ReadingTime) desc ";
            }
            strSql = string.Format(strSql, deviceid, routeid, recordtime);
            return GetCardFromDB(conn, rs, strSql).ID;
        }

        /// <summary>
        /// Identifies a card by trying tag, then person, then event history, taking the first entry
        /// whose validity holds recordtime: StartTime at or before it and FinishTime after it or
        /// open. The first match sets Style; with none, Style is 0.
        /// </summary>
        private CardInfo GetInfoFromCardNo(Connection conn, Recordset rs, string cardno, string recordtime)
        {
            string strSql = string.Empty;
            if (AppSite.Instance.DataType == DataType.SQLSERVER)
            {
                // Only the time is filled in now; {0} to {3} stay in the string for the column,
                // table and card-column names each lookup below supplies.
                strSql = "Select {0},{1} from {2} " +
                    "where {3} = '" + SqlText(cardno) + "' " + String.Format("and StartTime <= '{0}' and (FinishTime > '{0}' " +
                    "or FinishTime is null) ", recordtime);
            }
            else
            {
                strSql = "Select {0},{1} from {2} " +
                    "where {3} = '" + SqlText(cardno) + "' " + String.Format("and StartTime <= #{0}# and (FinishTime > #{0}# or FinishTime is null) ", recordtime);
            }
            string strQuery = string.Format(strSql, "TagID", "TagName", "GP_HisTag", "TagSN");
            CardInfo tmp = GetCardFromDB(conn, rs, strQuery);//查询巡更点卡
            if (tmp.ID != 0)
            {
                tmp.Style = 1;
            }
            else
            {
                strQuery = string.Format(strSql, "Pin2", "Name", "GP_HisPersonnel", "UserCard");
                tmp = GetCardFromDB(conn, rs, strQuery);//查询人员卡
                if (tmp.ID != 0)
                {
                    tmp.Style = 2;
                }
                else
                {
                    strQuery = string.Format(strSql, "EventID", "EventName", "GP_HisEvent", "EventCard");
                    tmp = GetCardFromDB(conn, rs, strQuery);//查询事件卡
                    if (tmp.ID != 0)
                    {
                        tmp.Style = 3;
                    }
                    else
                    {
                        tmp.Style = 0;//否则是无效卡
                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Starts a card-path record with the fields known from the line; the caller sets TagID,
        /// Pin2 and events.
        /// </summary>
        private OBMEVAN.Data.GPModel.GP_RecordLog GetRecordModel(int ReaderID, int RouteID, string CardNo, DateTime dtTime)
        {
            OBMEVAN.Data.GPModel.GP_RecordLog record = new OBMEVAN.Data.GPModel.GP_RecordLog();
            record.ReaderID = ReaderID;
            record.RouteID = RouteID;
            record.CardNumber = CardNo;
            record.ReadingTime = dtTime;
            return record;
        }
        #endregion #region 辅助功能

        #region  通用设备处理

        //OBMEVAN 通用设备
        object SaveStickRecordToDB(Connection conn, Recordset rs, object missing, string[] bufOut, string strSql)
        {
            //内容说明卡号,时间  其中卡号是纯数字而且是事件，卡号相当于事件名称
            int lines = bufOut.Length - 2;//第一行是基本信息 如果检测到错误的话，就是错误信息
            int patrolCount = 0;
            int logCount = 0;
            int eventCount = 0;
            int existrecord = 0;
            int failedrecord = 0;
            // Stays true until a person is known for the batch; it decides when a tag read must
            // fetch the previous person from the database.
            bool bFirst = true;
            int priorPin2 = 0;

            ShowProgress(25);
            ShowMsgInfo(GetMsgInfo("SIningData"));
            int deviceid = 0;
            int routeid = 0;
            m_online.GetDeviceID(bufOut[0], ref deviceid, ref routeid);//获取设备编号

            DateTime dtMax = GetMaxTimeFromDB(conn, rs, deviceid);

            List<OBMEVAN.Data.GPModel.GP_RecordLog> lstRecord = new List<OBMEVAN.Data.GPModel.GP_RecordLog>();

            for (int i = 1; i <= lines; i++)
            {
                //分析记录并且检测是否有新的记录

                string[] raw = bufOut[i].Split(new char[] { ',', '\r' });
                string cardno = raw[0];//卡号
                string recordTime = raw[1];//记录时间

                //记录是否正确
                DateTime dtRecord;
                // A line whose time fails GPFunction.CheckTimeFmt counts as failed before
                // classification, so it cannot change the current person.
                if(!GPFunction.CheckTimeFmt(recordTime,out dtRecord))
                {
                    failedrecord++;
                    continue;
                }
                
                // The time goes into the date literal of the duplicate and card queries.
                recordTime = dtRecord.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

                // As in the table path, bExist true means the row is to be inserted; duplicates
                // are counted and otherwise ignored, so a duplicate person read does not change
                // the current person.
                bool bExist = dtRecord > dtMax;
                if (!bExist)
                {
                    rs.Open(string.Format(strSql, deviceid, recordTime),
                         conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdText);
                    if (rs.BOF && rs.EOF)
                    {
                        bExist = true;
                    }
                    else
                    {
                        existrecord++;
                    }
                    rs.Close();
                }
                if (bExist)
                {
                    // The card is resolved against history tables at the read time, so a card
                    // reassigned later still maps to what it was when read.
                    CardInfo info = GetInfoFromCardNo(conn, rs, cardno, recordTime);
                    switch (info.Style)
                    {
                        case 0:
                            failedrecord++;//无效卡号
                            break;
                        case 1:
                            OBMEVAN.Data.GPModel.GP_RecordLog record = GetRecordModel(deviceid, routeid, cardno, dtRecord);

                            // A tag read with no person earlier in the batch takes the latest
                            // stored person for this reader and route; with none, the read fails
                            // and bFirst stays true so the next tag tries again.
                            if (bFirst)
                            {
                                priorPin2 = GetPriorPin2FromRecord(conn, rs, record.ReaderID, record.RouteID, recordTime);
                                if (priorPin2 == 0)
                                {
                                    failedrecord++;
                                    break;
                                }
                                bFirst = false;
                            }
                            record.TagID = info.ID;
                            record.Pin2 = priorPin2;
                            lstRecord.Add(record);
                            break;
                        case 2:
                            record = GetRecordModel(deviceid, routeid, cardno, dtRecord);
                            // This person is credited with the tag reads that follow.
                            priorPin2 = info.ID;
                            record.TagID = 0;
                            record.Pin2 = priorPin2;
                            lstRecord.Add(record);
                            if (bFirst)
                            {
                                bFirst = false;
                            }
                            break;
                        case 3:
                            // An event read changes the last list entry only when that entry is a
                            // tag record. IDs are joined with "," and names with " + ", so events
                            // 3 then 7 give Events "3,7" and Remark "name3 + name7". It counts in
                            // eventCount but adds no row of its own.
                            int lastRecordNO = lstRecord.Count - 1;
                            if (lastRecordNO >= 0 && lstRecord[lastRecordNO].TagID != 0)
                            {
                                eventCount++;
                                record = lstRecord[lastRecordNO];
                                if (string.IsNullOrEmpty(record.Events))
                                {
                                    record.Events = info.ID.ToString();
                                    record.Remark = info.Name;
                                }
                                else
                                {
                                    record.Events = record.Events + "," + info.ID.ToString();
                                    record.Remark = record.Remark + " + " + info.Name;
                                }
                                lstRecord[lastRecordNO] = record;
                            }
                            else
                            {
                                failedrecord++;//第一条记录是事件卡,则为错误记录
                            }
                            break;
                    }
                }
                if ((i * 24) / lines != ((i - 1) * 24) / lines)
                {
                    ShowProgress(25 + (i * 24) / lines);
                }
            }
            ShowMsgInfo(GetMsgInfo("SIniDataFinish"));
            // Opens the whole table for appending; a failing row is logged and counted without
            // stopping the others.
            rs.Open("GP_Record", conn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)CommandTypeEnum.adCmdTable);
            int recordCount = lstRecord.Count;
            int processedCount = 0;
            ShowMsgInfo(GetMsgInfo("SSavingData"));
            foreach (OBMEVAN.Data.GPModel.GP_RecordLog record in lstRecord)
            {
                try
                {
                    rs.AddNew(missing, missing);//增加新数据
                    rs.Fields["ReaderID"].Value = record.ReaderID;
                    rs.Fields["RouteID"].Value = record.RouteID;
                    rs.Fields["TagID"].Value = record.TagID;
                    rs.Fields["Pin2"].Value = record.Pin2;
                    rs.Fields["ReadingTime"].Value = record.ReadingTime;
                    rs.Fields["Events"].Value = record.Events;
                    rs.Fields["Remark"].Value = record.Remark;
                    rs.Fields["VSNeed"].Value = record.VSNeed;
                    rs.Fields["VSReal"].Value = record.VSReal;
                    rs.Fields["PlanID"].Value = 0;
                    // Flag 1 marks a person record (TagID 0) and 0 marks a tag record, which
                    // matches the logCount and patrolCount counts below.
                    rs.Fields["Flag"].Value = GPFunction.ifthen(record.TagID == 0, 1, 0);
                    rs.Update(missing, missing);//保存
                    if (record.TagID == 0)
                    {
                        logCount++;
                    }
                    else
                    {
                        patrolCount++;
                    }
                }
                catch (Exception ex)
                {
                    ShowMsgInfo(ex.Message);
                    failedrecord++;
                }
                processedCount++;
                // Every processed row, failed or not, advances the bar, so it ends at 49 + 50 =
                // 99.
                ShowProgress(49 + (processedCount * 50) / recordCount);
            }
            ShowMsgInfo(GetMsgInfo("SSaveDataFinish"));

            // The total shown is the number of card lines in the batch, whatever became of each.
            ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SRecordCount"), lines));
            if (patrolCount != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SPatrolRecord"), patrolCount));
            }
            if (logCount != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SLogRecord"), logCount));
            }
            if (eventCount != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SEventRecord"), eventCount));
            }
            if (existrecord != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SExistsRecord"), existrecord));
            }
            if (failedrecord != 0)
            {
                ShowMsgInfo(String.Format("{0}:{1}", GetMsgInfo("SFailedRecord"), failedrecord));
            }
            // Patrol and person rows both go into the logged count in this path.
            m_RecordCount = patrolCount + logCount;
            return lstRecord;
        }
        #endregion #region 通用设备处理
        #endregion #region 获取一体机巡更记录
        #endregion #region ZK数据处理
        #endregion #region 数据同步

        #region 界面设计
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container along with the form.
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
        /// Designer layout: chk_Data starts checked and chk_User unchecked, rbt_New is the default
        /// choice and btn_Down answers the Enter key. The Click, CheckedChanged and FormClosing
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPCfgDevToPC));
            this.btn_Down = new DevComponents.DotNetBar.ButtonX();
            this.progressBarUp = new System.Windows.Forms.ProgressBar();
            this.txt_UpLoadInfo = new System.Windows.Forms.TextBox();
            this.btn_exit = new DevComponents.DotNetBar.ButtonX();
            this.pnl_bottom = new DevComponents.DotNetBar.PanelEx();
            this.rbt_All = new System.Windows.Forms.RadioButton();
            this.rbt_New = new System.Windows.Forms.RadioButton();
            this.chk_User = new System.Windows.Forms.CheckBox();
            this.chk_Data = new System.Windows.Forms.CheckBox();
            this.lb_progress = new DevComponents.DotNetBar.LabelX();
            this.pnl_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Down
            // 
            this.btn_Down.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_Down.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_Down.Location = new System.Drawing.Point(258, 293);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new System.Drawing.Size(142, 23);
            this.btn_Down.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_Down.TabIndex = 23;
            this.btn_Down.Tag = "0";
            this.btn_Down.Text = "获取";
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            // 
            // progressBarUp
            // 
            this.progressBarUp.Location = new System.Drawing.Point(12, 105);
            this.progressBarUp.Name = "progressBarUp";
            this.progressBarUp.Size = new System.Drawing.Size(550, 23);
            this.progressBarUp.TabIndex = 21;
            // 
            // txt_UpLoadInfo
            // 
            this.txt_UpLoadInfo.Location = new System.Drawing.Point(12, 134);
            this.txt_UpLoadInfo.Multiline = true;
            this.txt_UpLoadInfo.Name = "txt_UpLoadInfo";
            this.txt_UpLoadInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txt_UpLoadInfo.Size = new System.Drawing.Size(550, 145);
            this.txt_UpLoadInfo.TabIndex = 22;
            // 
            // btn_exit
            // 
            this.btn_exit.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_exit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btn_exit.Location = new System.Drawing.Point(420, 293);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(142, 23);
            this.btn_exit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btn_exit.TabIndex = 24;
            this.btn_exit.Text = "返回";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnl_bottom.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnl_bottom.Controls.Add(this.rbt_All);
            this.pnl_bottom.Controls.Add(this.rbt_New);
            this.pnl_bottom.Controls.Add(this.chk_User);
            this.pnl_bottom.Controls.Add(this.chk_Data);
            this.pnl_bottom.Controls.Add(this.lb_progress);
            this.pnl_bottom.Controls.Add(this.btn_exit);
            this.pnl_bottom.Controls.Add(this.btn_Down);
            this.pnl_bottom.Controls.Add(this.progressBarUp);
            this.pnl_bottom.Controls.Add(this.txt_UpLoadInfo);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 0);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new System.Drawing.Size(574, 328);
            this.pnl_bottom.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnl_bottom.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnl_bottom.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnl_bottom.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnl_bottom.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnl_bottom.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnl_bottom.Style.GradientAngle = 90;
            this.pnl_bottom.TabIndex = 12;
            // 
            // rbt_All
            // 
            this.rbt_All.AutoSize = true;
            this.rbt_All.Location = new System.Drawing.Point(31, 57);
            this.rbt_All.Name = "rbt_All";
            this.rbt_All.Size = new System.Drawing.Size(119, 16);
            this.rbt_All.TabIndex = 26;
            this.rbt_All.Text = "获取所有数据记录";
            this.rbt_All.UseVisualStyleBackColor = true;
            // 
            // rbt_New
            // 
            this.rbt_New.AutoSize = true;
            this.rbt_New.Checked = true;
            this.rbt_New.Location = new System.Drawing.Point(31, 35);
            this.rbt_New.Name = "rbt_New";
            this.rbt_New.Size = new System.Drawing.Size(83, 16);
            this.rbt_New.TabIndex = 25;
            this.rbt_New.TabStop = true;
            this.rbt_New.Text = "获取新记录";
            this.rbt_New.UseVisualStyleBackColor = true;
            // 
            // chk_User
            // 
            this.chk_User.AutoSize = true;
            this.chk_User.Location = new System.Drawing.Point(292, 12);
            this.chk_User.Name = "chk_User";
            this.chk_User.Size = new System.Drawing.Size(108, 16);
            this.chk_User.TabIndex = 4;
            this.chk_User.Text = "人员及指纹模板";
            this.chk_User.UseVisualStyleBackColor = true;
            // 
            // chk_Data
            // 
            this.chk_Data.AutoSize = true;
            this.chk_Data.Checked = true;
            this.chk_Data.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Data.Location = new System.Drawing.Point(13, 12);
            this.chk_Data.Name = "chk_Data";
            this.chk_Data.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chk_Data.Size = new System.Drawing.Size(72, 16);
            this.chk_Data.TabIndex = 3;
            this.chk_Data.Text = "数据记录";
            this.chk_Data.UseVisualStyleBackColor = true;
            this.chk_Data.CheckedChanged += new System.EventHandler(this.chk_Record_CheckedChanged);
            // 
            // lb_progress
            // 
            this.lb_progress.AutoSize = true;
            this.lb_progress.BackgroundStyle.Class = "";
            this.lb_progress.Location = new System.Drawing.Point(12, 83);
            this.lb_progress.Name = "lb_progress";
            this.lb_progress.Size = new System.Drawing.Size(81, 18);
            this.lb_progress.TabIndex = 22;
            this.lb_progress.Text = "当前处理进度";
            // 
            // GPCfgDevToPC
            // 
            this.AcceptButton = this.btn_Down;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 328);
            this.Controls.Add(this.pnl_bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GPCfgDevToPC";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "获取设备巡更记录";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GPCfgDevToPC_FormClosing);
            this.pnl_bottom.ResumeLayout(false);
            this.pnl_bottom.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Starts a run; BtnEnabled disables it while the worker thread is active.
        /// </summary>
        private DevComponents.DotNetBar.ButtonX btn_Down;
        private System.Windows.Forms.ProgressBar progressBarUp;
        /// <summary>
        /// Multi-line log written only through ShowMsgInfo.
        /// </summary>
        private System.Windows.Forms.TextBox txt_UpLoadInfo;
        private DevComponents.DotNetBar.ButtonX btn_exit;
        private DevComponents.DotNetBar.PanelEx pnl_bottom;
        private DevComponents.DotNetBar.LabelX lb_progress;
        /// <summary>
        /// Turns the record download on or off and, through chk_Record_CheckedChanged, enables the
        /// new-or-all choice.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_Data;
        /// <summary>
        /// Turns on the user and template download, which only the ConnectStyle 1 path performs.
        /// </summary>
        private System.Windows.Forms.CheckBox chk_User;
        /// <summary>
        /// rbt_All clears the "NewRecord" condition of the table download, while rbt_New is passed
        /// to the card-path download.
        /// </summary>
        private System.Windows.Forms.RadioButton rbt_All;
        private System.Windows.Forms.RadioButton rbt_New;
        #endregion
    }
}
