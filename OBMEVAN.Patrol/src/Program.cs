/*
 * Starts the patrol desktop application. Main first looks for another process with the same name
 * and, if one exists, brings its window to the front and quits. Otherwise it loads settings, picks
 * and loads a data-access plug-in, upgrades the database if needed, shows a login dialog, and runs
 * MainForm only for a logged-in user. Init copies settings into the public static fields, which
 * other code reads. Any exception during startup or while the form runs is shown to the user and
 * triggers a restart after the settings are saved. A set of trial helpers (Check, GetCumputerID,
 * GetCreateTime, GetSN, and the App.dll file codec) compares the configured serial with one
 * derived from a machine ID and counts down a 30-day trial; checkAuthorityLicLimits uses Check to
 * decide whether to show the registration dialog.
 */
using System;
using System.Text;
using System.Windows.Forms;

using OBMEVAN.Data.GPModel;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Framework;
using OBMEVAN.Utils;
using System.IO;

namespace OBMEVAN.Patrol
{
    static class Program
    {
        #region Visible Status

        /// <summary>
        /// Values for the cmdShow argument of ShowWindowAsync, following the Win32 SW_ codes; 3
        /// shows the window maximized.
        /// </summary>
        private const int WS_HIDE = 0;

        private const int WS_SHOWNORMAL = 1;

        private const int WS_SHOWMIN = 2;

        private const int WS_SHOWMAX = 3;

        /// <summary>
        /// Returns true when the window is minimized.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "IsIconic")]

        private static extern bool IsIconic(System.IntPtr hWnd);

        /// <summary>
        /// hWndInsertAfter takes the Win32 special handles used below: -1 makes the window topmost
        /// and -2 removes topmost. A flags value of 3 keeps the current position and size.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]

        private static extern int SetWindowPos(
            System.IntPtr hWnd,                // window handle
            int hWndInsertAfter,
            int x,
            int y,
            int Width,
            int Height,
            int flags);

        /// <summary>
        /// Posts the show request to the window's own thread instead of waiting for it, so a hung
        /// instance cannot block this process.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]

        private static extern bool ShowWindowAsync(System.IntPtr hWnd, int cmdShow);

        #endregion

        [System.Runtime.InteropServices.DllImport("User32.dll")]

        private static extern bool SetForegroundWindow(System.IntPtr hWnd);

        /// <summary>
        /// The fields below keep these initializers unless Init finds matching settings. Flags are
        /// true only when the setting is exactly "1".
        /// </summary>
        public static bool m_OnlineEnroll = false;
        public static bool m_bShowDebug = false;
        /// <summary>
        /// These two are replaced only by non-empty CmdDelay and CmdLoad values. A non-numeric
        /// value makes int.Parse throw in Init, which lands in Main's catch and restarts the
        /// application.
        /// </summary>
        public static int m_iCmdDelay = 100;
        public static int m_iCmdLoad = 200;
        public static string m_SystemName = "";
        /// <summary>
        /// Major and minor parts of the product version, set in Init.
        /// </summary>
        public static string m_Version = "";
        public static string m_Publisher = "";
        public static bool m_UseBatchPatrol = false;// 是否启用批量巡更

        /// <summary>
        /// 是否重启
        /// </summary>
        public static bool IsRestart = false;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The single-instance check runs before any setup, so a second launch touches no
            // configuration or database.
            System.Diagnostics.Process Instance = RunningInstance();
            if (Instance != null)
            {
                HandleRunningInstance(Instance);
                Application.Exit();
                return;
            }

            IsRestart = false;
            // SetCompatibleTextRenderingDefault must be called before the first window is created,
            // so both calls come before Init, which may show dialogs.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                Init();  //1.读配置文件、2.初始化插件、3.初始化语言包、4.GUI字号设置为9px宋体

                // Runs after Init because it uses MainForm._ia, which only has a data plug-in once
                // InitPlug has run.
                CheckAndUpdateDB();

                // The dialog's result is ignored. Success is judged by whether it left a user with
                // a positive id in Operater.SysUserInfo.
                system.Login login = new system.Login();
                login.ShowDialog();
                if (Operater.SysUserInfo != null && Operater.SysUserInfo.id > 0)
                {
                    // Application.Run blocks until MainForm closes. Only then does Finish run, so
                    // the optional backup happens at shutdown.
                    Application.Run(new MainForm());
                    Finish();
                }
            }
            catch (FileNotFoundException ex)
            {
                // All three handlers do the same thing: show the message and mark the process for
                // restart.
                SysDialogs.Except(ex.Message);
                IsRestart = true;
            }
            catch (IOException ioex)
            {
                SysDialogs.Except(ioex.Message);
                IsRestart = true;
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
                IsRestart = true;
            }

            // Reached on every path except the second-instance exit, including a cancelled login.
            SysLogServer.WriteLog("system stop ", true);

            // Persists configuration, including any ConnectionString that InitPlug rewrote.
            AppSite.Instance.Save();
            if (IsRestart)
            {
                Application.Exit();
                System.Threading.Thread.Sleep(100);
                // Application.Restart starts a new instance. This process still goes on to
                // KillPlrscagent before it ends.
                Application.Restart();
            }

            KillPlrscagent();
        }

        /// <summary>
        /// Makes a database backup only when the IsBackDB setting is exactly "1". A missing or
        /// empty value skips it.
        /// </summary>
        private static void Finish()
        {
            string isBackDB = AppSite.Instance.GetNodeValueByName("IsBackDB");
            if (!String.IsNullOrEmpty(isBackDB) && isBackDB == "1")
            {
                DataHelper.DbBack(false);
            }
        }

        /// <summary>
        /// Order matters here. Configuration is loaded first because the captions, database
        /// restore, plug-in choice and variables all read it. The database is restored before the
        /// data plug-in is loaded.
        /// </summary>
        private static void Init()
        {
            #region Load the options
            AppSite.Instance.load();
            #endregion

            #region SysDialog Instance
            // Captions for the SysDialogs message boxes, looked up as text resources by key.
            SysDialogs.ErrorCaption = SysDialogs.GetText("SError");
            SysDialogs.InfoCaption = SysDialogs.GetText("SInformation");
            SysDialogs.QueseCaption = SysDialogs.GetText("SQuese");
            SysDialogs.WarningCaption = SysDialogs.GetText("SWarning");
            #endregion

            #region restore the db if the options-db is not accurate
            DataHelper.RestoreDataBase();
            #endregion

            #region ApplicationInstance , Init Plug
            // MainForm._ia is a static shared with MainForm and CheckAndUpdateDB. InitPlug
            // attaches the data plug-in to it.
            MainForm._ia = new ServerApplication();
            InitPlug(MainForm._ia);
            #endregion

            #region init app variant value

            m_bShowDebug = (AppSite.Instance.GetNodeValueByName("ShowDebug") == "1");
            m_OnlineEnroll = (AppSite.Instance.GetNodeValueByName("OLEnroll") == "1");
            string st = AppSite.Instance.GetNodeValueByName("CmdDelay");
            if (!String.IsNullOrEmpty(st))
            {
                m_iCmdDelay = int.Parse(st);
            }
            st = AppSite.Instance.GetNodeValueByName("CmdLoad");
            if (!String.IsNullOrEmpty(st))
            {
                m_iCmdLoad = int.Parse(st);
            }
            m_SystemName = AppSite.Instance.GetNodeValueByName("SystemName");
            //Version and Publisher
            string Ver = Application.ProductVersion;
            string[] verArray = Ver.Split('.');
            m_Version = verArray[0] + "." + verArray[1];
            m_Publisher = AppSite.Instance.GetNodeValueByName("Publisher");
            string language = AppSite.Instance.GetNodeValueByName("Language");
            // The DevExpress UI text is translated only for the exact language code "chs".
            if (language == "chs")
            {
                //translate the devexpress gui
                DevExpressHelper.InitTranslate();
            }

            //fontsize 9  SimSum
            System.Drawing.Font f = DevExpress.Utils.AppearanceObject.DefaultFont;
            // If building the SimSun 9pt font throws, the previous default font saved in f is put
            // back.
            try
            {
                DevExpress.Utils.AppearanceObject.DefaultFont = new System.Drawing.Font("SimSun", 9);
            }
            catch
            {
                DevExpress.Utils.AppearanceObject.DefaultFont = f;
            }
            #endregion
        }

        /// <summary>
        /// 检查，升级，数据库Check
        /// </summary>
        private static void CheckAndUpdateDB()
        {
            // The wait form appears only when IsUpdateDB reports that an update is due. Progress
            // is set to 100 only after UpdateDB returns, and the form is then hidden.
            AttParamBll paramBll = new AttParamBll(MainForm._ia);
            if (paramBll.IsUpdateDB())
            {
                WaitForm wait = WaitForm.Instance;
                string msg = SysDialogs.GetText("SUpdateDb") + "\r\n";
                wait.ShowEx(msg);
                paramBll.UpdateDB();
                wait.ShowProgress(100);
                msg = SysDialogs.GetText("SUpdateDbFinish") + "\r\n";
                wait.Infos(msg);
                wait.HideEx(false);
            }
        }

        /// <summary>
        /// Returns the first process with this process's name whose Id differs from the current
        /// one, or null when this is the only copy.
        /// </summary>
        public static System.Diagnostics.Process RunningInstance()
        {
            System.Diagnostics.Process current = System.Diagnostics.Process.GetCurrentProcess();
            // By name: a process that ends while the list is read is left out instead of throwing.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(current.ProcessName);

            //遍历正在有的进程
            foreach (System.Diagnostics.Process process in processes)
            {
                // The Id comparison excludes the calling process itself, which GetProcessesByName
                // also returns.
                if (process.Id != current.Id)
                {
                    if (process.ProcessName == current.ProcessName)
                    {
                        return process;
                    }
                }
            }
            return null;
        }

        public static void HandleRunningInstance(System.Diagnostics.Process instance)
        {
            // A minimized window is restored by showing it maximized rather than in its earlier
            // size.
            if (IsIconic(instance.MainWindowHandle))
            {
                ShowWindowAsync(instance.MainWindowHandle, WS_SHOWMAX);
            }
            System.Threading.Thread.Sleep(100);
            // Making the window topmost lifts it above all others. The next call drops the topmost
            // flag but leaves it on top, so the window is not pinned there. The sleeps space out
            // these steps.
            SetWindowPos(instance.MainWindowHandle, -1, 0, 0, 0, 0, 3);
            System.Threading.Thread.Sleep(100);
            SetWindowPos(instance.MainWindowHandle, -2, 0, 0, 0, 0, 3);
            SetForegroundWindow(instance.MainWindowHandle);
        }

        /// <summary>
        /// Looks for processes named "plrscagent.dll", compares names without regard to case, kills
        /// only the first match, and ignores any failure to kill it.
        /// </summary>
        public static void KillPlrscagent()
        {
            System.Diagnostics.Process[] processs = System.Diagnostics.Process.GetProcessesByName("plrscagent.dll");
            if (processs != null)
            {
                for (int i = 0; i < processs.Length; i++)
                {
                    System.Diagnostics.Process p = processs[i];
                    if (p.ProcessName.ToLower() == "plrscagent.dll".ToLower())
                    {
                        try
                        {
                            p.Kill();
                        }
                        catch
                        {
                        }
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// A configured MSSQLSERVER data type loads the SQL Server plug-in. Every other value is
        /// forced to MSACCESS and loads the OleDb plug-in.
        /// </summary>
        private static void InitPlug(IApplication ia)
        {
            //获取配置文件里面的连接字符串，如果没有，则使用默认设置里面的连接字符串
            ia.ConnectionString = AppSite.Instance.GetNodeValueByName("ConnectionString");
            if (AppSite.Instance.DataType == DataType.MSSQLSERVER)
            {
                OBMEVAN.Data.GPSqlDbDAL.GPSqlDbDALPlug sqlDALPlug = new OBMEVAN.Data.GPSqlDbDAL.GPSqlDbDALPlug();
                sqlDALPlug.Application = ia;
                sqlDALPlug.Load();
            }
            else
            {
                // For Access, a connection string that is empty or is not a Jet OLEDB string is
                // replaced only when ZKAccess.mdb exists in the startup folder. The new string is
                // also written back to configuration, and Main saves it at exit. Without the file,
                // the old string is kept.
                if (string.IsNullOrEmpty(ia.ConnectionString) || ia.ConnectionString.ToLower().IndexOf("microsoft.jet.oledb") == -1)
                {
                        if (System.IO.File.Exists(Application.StartupPath + "\\ZKAccess.mdb"))
                        {
                            ia.ConnectionString = "Provider = Microsoft.Jet.OleDb.4.0; Data Source =" 
                                + Application.StartupPath + "\\ZKAccess.mdb;";
                            AppSite.Instance.SetNodeValue("ConnectionString", ia.ConnectionString);
                        }
                }
                AppSite.Instance.DataType = DataType.MSACCESS;
                OBMEVAN.Data.GPOleDbDAL.GPOleDbDALPlug oleDALPlug = new OBMEVAN.Data.GPOleDbDAL.GPOleDbDALPlug();
                oleDALPlug.Application = ia;
                oleDALPlug.Load();
            }
        }

        /// <summary>
        /// Returns true when Check accepts the serial. Otherwise the registration dialog appears
        /// unless ShowRegisterInfo is "0" and trial days remain. The result is false only when no
        /// days remain and the user did not register. For example, with 12 days left and
        /// ShowRegisterInfo "0", it returns true with no dialog.
        /// </summary>
        private static bool checkAuthorityLicLimits()
        {
            int day = 0;
            bool result = true;
            string sid = string.Empty;
            string snid = string.Empty;
            if (!Check(ref day, ref sid, ref snid))
            {
                //Limits
                if (AppSite.Instance.GetNodeValueByName("ShowRegisterInfo") != "0" || day <= 0)
                {
                    FrmRegister frm = new FrmRegister(day, sid, snid);
                    frm.ShowDialog();
                    if (!frm.IsRegister)
                    {
                        if (day <= 0)
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the file with the given bytes and inserts a zero byte after every fourth one.
        /// For example, 8 input bytes are written as 10 bytes. The buffer is sized len + len/4 + 1,
        /// which always fits, and n is the count actually written. Any error is swallowed.
        /// </summary>
        private static void CreateAppFile(byte[] buffer64, string fileName)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                if (fi.Exists)
                {
                    fi.Delete();
                }
                byte[] buffer = new byte[buffer64.Length + buffer64.Length / 4 + 1];
                int n = 0;
                for (int i = 0; i < buffer64.Length; i++)
                {
                    buffer[n] = buffer64[i];
                    n++;
                    if ((i + 1) % 4 == 0)
                    {
                        buffer[n] = 0;
                        n++;
                    }

                }
                System.IO.FileStream fs = fi.Create();
                fs.Write(buffer, 0, n);
                fs.Flush();
                fs.Close();
                fs = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reverses CreateAppFile. It drops the byte at every fifth position and returns the
        /// remaining bytes as Base64. It returns an empty string for a missing or empty file or on
        /// any error. Check compares this result with the machine ID to decide whether to rewrite
        /// App.dll.
        /// </summary>
        private static string GetAppFile(string fileName)
        {
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                if (fi.Exists)
                {
                    string appFileStr = string.Empty;
                    System.IO.FileStream fsd = System.IO.File.OpenRead(fileName);
                    byte[] data = SysFile.Read(fsd);
                    if (data != null && data.Length > 0)
                    {
                        byte[] appSiteBuffer = new byte[data.Length];
                        int n = 0;
                        for (int i = 0; i < data.Length; i++)
                        {
                            if ((i + 1) % 5 != 0)
                            {
                                appSiteBuffer[n] = data[i];
                                n++;
                            }
                        }
                        appFileStr = Convert.ToBase64String(appSiteBuffer, 0, n);
                    }
                    fsd.Close();
                    fsd = null;
                    return appFileStr;
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a machine ID from the CPU ID, then the MAC address. If neither is usable, it
        /// falls back to the text stored in AppSite.dll beside the executable. The result is
        /// encrypted with Rijndael.Instatnce before it is returned. Check and GetSN then decode it
        /// with Convert.FromBase64String.
        /// </summary>
        private static string GetCumputerID()
        {
            string result = string.Empty;
            try
            {
                ComputerInfos compute = new ComputerInfos();
                result = compute.GetCpuID();
                // "unknow" is treated like an empty result from ComputerInfos.
                if (string.IsNullOrEmpty(result) || result == "unknow")
                {
                    result = compute.GetMacAddress();
                }
            }
            catch
            {
            }
            if (string.IsNullOrEmpty(result) || result == "unknow")
            {
                string appFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\AppSite.dll";
                System.IO.FileInfo fi = new System.IO.FileInfo(appFile);
                if (fi.Exists)
                {
                    System.IO.FileStream fsd = System.IO.File.OpenRead(appFile);
                    byte[] data = SysFile.Read(fsd);
                    if (data != null && data.Length > 0)
                    {
                        string datastr = Encoding.UTF8.GetString(data);
                        try
                        {
                            result = datastr;
                        }
                        catch
                        {
                            result = fi.CreationTime.ToString();
                        }
                    }
                    else
                    {
                        // An existing but empty AppSite.dll yields the current time, which changes
                        // on every call and is not stored.
                        result = DateTime.Now.ToString();
                    }
                    fsd.Close();
                    fsd = null;
                }
                else
                {
                    // When AppSite.dll is missing, the current time is both used and written to
                    // the file, so later runs read back the same value.
                    result = DateTime.Now.ToString();
                    System.IO.FileStream fs = fi.Create();
                    byte[] buffer = Encoding.UTF8.GetBytes(result);
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Flush();
                    fs.Close();
                    fs = null;
                }
            }
            result = Rijndael.Instatnce.Encrypt(result);
            return result;
        }

        /// <summary>
        /// Returns the recorded install date. It first uses the "date" value under SOFTWARE in the
        /// registry, passing the current time as the default. A missing value is created with the
        /// current time. Any parse failure leaves the result as the current time.
        /// </summary>
        private static DateTime GetCreateTime()
        {
            string dstr = string.Empty;
            DateTime dr = DateTime.Now;
            try
            {
                EditRegistryServer eg = new EditRegistryServer();
                string dt = DateTime.Now.ToString();
                dstr = eg.GetKeyValue("SOFTWARE", "date", dt);
                // Getting back exactly the default dt means no value was stored.
                if (string.IsNullOrEmpty(dstr) || dstr == dt)
                {
                    if (eg.CreateKey("SOFTWARE", "date", dt))
                    {
                        dstr = dt;
                    }
                    else
                    {
                        string appFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\AppSite.dll";
                        System.IO.FileInfo fi = new System.IO.FileInfo(appFile);
                        if (fi.Exists)
                        {
                            System.IO.FileStream fsd = System.IO.File.OpenRead(appFile);
                            byte[] data = SysFile.Read(fsd);
                            if (data != null && data.Length > 0)
                            {
                                dstr = Encoding.UTF8.GetString(data);
                                try
                                {
                                    dr = DateTime.Parse(dstr);
                                }
                                catch
                                {
                                    dstr = fi.CreationTime.ToString();
                                }
                            }
                            fsd.Close();
                            fsd = null;
                        }
                        else
                        {
                            // The time is written here for later runs, but dstr still holds the
                            // registry result, so the parse below decides this run's date.
                            System.IO.FileStream fs = fi.Create();
                            byte[] buffer = Encoding.UTF8.GetBytes(DateTime.Now.ToString());
                            fs.Write(buffer, 0, buffer.Length);
                            fs.Flush();
                            fs.Close();
                            fs = null;
                        }
                    }
                }
                // dstr is parsed again on every path. An empty dstr throws, and the current time
                // is kept.
                dr = DateTime.Parse(dstr);
            }
            catch
            {
            }
            return dr;
        }

        /// <summary>
        /// Derives a 25-character serial from a Base64 machine ID, formatted as five dash-separated
        /// groups of five and upper-cased. Invalid Base64 or any other exception returns an empty
        /// string.
        /// </summary>
        private static string GetSN(string id)
        {
            string result;
            try
            {
                byte[] sn_b64 = Convert.FromBase64String(id);
                StringBuilder sb = new StringBuilder();
                int i = 0;
                for (i = 0; i < sn_b64.Length; i++)
                {
                    // The first pass reads only odd-index bytes. Values above 192 drop by 128 and
                    // values from 129 to 192 drop by 64, so 200 becomes 72 ('H') and 150 becomes
                    // 86 ('V'). Only ASCII letters and digits are kept.
                    if (i % 2 == 1)
                    {
                        if (sn_b64[i] > 192)
                        {
                            sn_b64[i] = (byte)(sn_b64[i] - 128);
                        }
                        else if (sn_b64[i] > 128)
                        {
                            sn_b64[i] = (byte)(sn_b64[i] - 64);
                        }
                        if ((sn_b64[i] >= 65 && sn_b64[i] <= 90)//A-Z
                            || (sn_b64[i] >= 97 && sn_b64[i] <= 122)//a-z
                            || (sn_b64[i] >= 48 && sn_b64[i] <= 57))//0-9
                        {
                            char ch = (char)sn_b64[i];
                            sb.Append(ch);
                            if (sb.Length == 25)
                            {
                                break;
                            }
                        }
                    }
                }
                // If fewer than 25 characters were found, further passes visit indexes 3, 6, 9 and
                // so on. Each pass adds the index to the byte (wrapping past 255), folds it as
                // above, and appends it if it is a letter or digit. The inner break only ends the
                // current pass; the while condition then stops at 25.
                while (sb.Length < 25)
                {
                    for (i = 0; i < sn_b64.Length; i++)
                    {
                        if (i > 0 && i % 3 == 0)
                        {
                            sn_b64[i] = (byte)(sn_b64[i] + i);
                            if (sn_b64[i] > 192)
                            {
                                sn_b64[i] = (byte)(sn_b64[i] - 128);
                            }
                            else if (sn_b64[i] > 128)
                            {
                                sn_b64[i] = (byte)(sn_b64[i] - 64);
                            }
                            if ((sn_b64[i] >= 65 && sn_b64[i] <= 90)//A-Z
                                || (sn_b64[i] >= 97 && sn_b64[i] <= 122)//a-z
                                || (sn_b64[i] >= 48 && sn_b64[i] <= 57))//0-9
                            {
                                char ch = (char)sn_b64[i];
                                sb.Append(ch);
                                if (sb.Length == 25)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                string sn = sb.ToString().Substring(0, 5) + '-' + sb.ToString().Substring(5, 5) + '-' + sb.ToString().Substring(10, 5) + '-' + sb.ToString().Substring(15, 5) + '-' + sb.ToString().Substring(20, 5);
                // Upper-casing means 'd' (100) and 'D' compare equal to the configured SN.
                sn = sn.ToUpperInvariant();
                result = sn;
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Returns true when the configured SN equals the serial derived from this machine's ID. On
        /// a mismatch it returns false and sets days to the remaining trial days. sid and snid
        /// always receive the ID and the derived serial.
        /// </summary>
        private static bool Check(ref int days, ref string sid, ref string snid)
        {
            string sn = AppSite.Instance.GetNodeValueByName("SN");
            string id = GetCumputerID();
            string appFile = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\App.dll";
            System.IO.FileInfo fi = new System.IO.FileInfo(appFile);
            // App.dll is rewritten from the ID when it is missing or decodes to a different ID.
            if (fi.Exists)
            {
                string appFileStr = GetAppFile(appFile);
                if (id != appFileStr)
                {
                    byte[] data = Convert.FromBase64String(id);
                    CreateAppFile(data, appFile);
                }
            }
            else
            {
                byte[] data = Convert.FromBase64String(id);
                CreateAppFile(data, appFile);
            }
            sid = id;
            string snid2 = GetSN(id);
            snid = snid2;
            if (sn != snid2)
            {
                // The trial counts from the earlier of App.dll's creation time and GetCreateTime's
                // date.
                DateTime dtfi = fi.CreationTime;
                DateTime dtc = GetCreateTime();
                if (dtfi > dtc)
                {
                    dtfi = dtc;
                }
                TimeSpan ts = DateTime.Now - dtfi;
                // For example, a start 12 days ago gives 18. A start date in the future gives more
                // than 30, which is reset to 0 just like a negative result.
                days = 30 - ts.Days;
                if (days > 30)
                {
                    days = 0;
                }
                if (days < 0)
                {
                    days = 0;
                }
                return false;
            }
            return true;
        }
    }
}
