/*
 * Wraps two device SDKs, GPPullSDK and GPRadioSDK, behind static methods that dispatch on
 * m_ConnectStyle: 1 selects the Pull SDK, 2 the Radio SDK, and any other value makes most calls
 * return a neutral result. Fingerprint-template and card enrollment run on a background thread.
 * The public starters fill the shared m_EnrollInfo, and the worker connects, sends a ControlDevice
 * command and polls the device table every 100 ms until a value appears, an error code arrives or
 * StopEnroll clears m_Enrolling. The worker then maps the outcome to a result key and raises
 * EnrollCallBackEvent, which is always followed by a disconnect. Connection helpers retry up to
 * m_Times and can probe and switch between the two styles, while data and parameter helpers parse
 * the device's newline-separated text replies out of byte buffers.
 */
using System;
using System.Text;
using System.Threading;

namespace OBMEVAN.Interactive
{
    public class OnlineOP
    {
        // 事件信息结构
        public struct EnrollInfo
        {
            public int KeyID;               //注册用户的PIN
            public int AssID;               // 注册模板的序号，注册card时，AssID=1表示卡号注册到用户表，其他值表示卡号注册到路由标签表
            /// <summary>
            /// An empty string means success; otherwise it holds one of the keys set by the enroll
            /// workers, such as "SConnectFailed" when the connection step fails.
            /// </summary>
            public string ret;               // 注册结果
            /// <summary>
            /// Receives the captured data: the template text for fingerprint enrollment or the card
            /// number for card enrollment. While it is empty, the polling loop keeps running.
            /// </summary>
            public string Value;
        }

        /// <summary>
        /// Values stored in m_ConnectStyle: 1 routes calls to GPPullSDK and 2 to GPRadioSDK; the
        /// default 0 matches neither.
        /// </summary>
        private const byte USB_CONNECT = 1;
        private const byte USBCOM_CONNECT = 2;

        // 通讯方式：encs_485为无线巡检器（RadioSDK）连接
        public enum eConvertStyle { encs_485 = USBCOM_CONNECT }

        //enumOption 
        static int cmd_LoadingDevTab = 39;   // 装载设备表
        static int cmd_DeleteDevTab = 41;   // 删除设备表

        // ControlDevice
        static int cmd_EnrollTemplate = 240;	// 注册指纹模板
        static int cmd_EnrollUserCard = 241;	// 采集卡号到用户表
        static int cmd_EnrollAddrCard = 242;	// 采集卡号到路由标签表-地址码
        static int cmd_CancelEnroll = 243;	// 取消采集指纹和卡号

        /// <summary>
        /// Negative codes from GetDeviceData during polling. cmd_ReadFileFailed keeps the loop
        /// polling; the others are mapped to result keys.
        /// </summary>
        static int cmd_NoReturn = -2;		// 不返回错误码的处理（UI处理程序可略过判断）
        static int cmd_ReadFileFailed = -16;	// 读文件错误（UI处理程序可略过判断）
        static int cmd_OverTime = -307;//操作超时
        static int cmd_FPRepeat = -29; //指纹重复
        static int cmd_TimeOut = -30;//取消操作或超时
        /// <summary>
        /// Handlers receive a copy of m_EnrollInfo, since EnrollInfo is a struct passed by value.
        /// </summary>
        public delegate void EnrollEventHandle(EnrollInfo info);//声明事件函数
        /// <summary>
        /// 事件函数
        /// </summary>
        public static event EnrollEventHandle EnrollCallBackEvent;//声明事件

        /// <summary>
        /// Runs on the enrolling worker thread, so handlers execute off the caller's thread. It
        /// then disconnects whatever style is current, even when the connect step failed.
        /// </summary>
        private static void OnEnrollCallBackEvent(EnrollInfo info)
        {
            if (EnrollCallBackEvent != null)
            {
                //调用事件函数    
                EnrollCallBackEvent(info);
            }

            //断开连接
            Disconnect();
        }

        /// <summary>
        /// 注册设备模板
        /// </summary>
        /// <param name="UserID">注册用户的PIN</param>
        /// <param name="FingerID">注册模板的序号</param>
        public static void EnrollDeviceTemplate(int UserID, int FingerID)
        {
            // Inputs go into the shared static record before the thread starts, because the worker
            // reads them from there rather than taking arguments. Value is cleared so the poll
            // loop is entered.
            m_EnrollInfo.KeyID = UserID;
            m_EnrollInfo.AssID = FingerID;
            m_EnrollInfo.Value = string.Empty;

            // Returns immediately; the outcome arrives only through EnrollCallBackEvent.
            Thread t = new Thread(EnrollTemplate);
            t.Start();
        }

        /// <summary>
        /// 注册设备卡号，注册到用户或路由标签（address）
        /// </summary>
        /// <param name="KeyID">注册卡号对应的PIN或address</param>
        /// <param name="AssID">1表示卡号注册到用户表，其他值表示卡号注册到路由标签表（地址码）</param>
        public static void EnrollDeviceCardNo(int KeyID, int AssID)
        {
            // Same pattern as the template starter; EnrollCardNo clears Value again after
            // connecting.
            m_EnrollInfo.KeyID = KeyID;
            m_EnrollInfo.AssID = AssID;
            m_EnrollInfo.Value = string.Empty;

            Thread t = new Thread(EnrollCardNo);
            t.Start();
        }

        ///<summary>
        ///注册指纹
        ///</summary>
        private static EnrollInfo m_EnrollInfo;//临时存储需要用到的信息
        /// <summary>
        /// Set by a worker while it polls, and cleared either by the worker when polling ends or by
        /// StopEnroll. A false value seen after the loop therefore means the user cancelled.
        /// </summary>
        private static bool m_Enrolling = false;//当前是否处于注册状态
        private static void EnrollTemplate()
        {
            // Default result, kept if the connection fails; the callback still fires in that case.
            m_EnrollInfo.ret = "SConnectFailed";
            // Passing ReConnect as false reuses a live USB connection instead of connecting again;
            // switching from radio style disconnects the radio link first.
            if (Connect(USB_CONNECT, false))
            {
                // For this command, ControlDevice splits KeyID into two bytes and passes AssID as
                // the third argument.
                if (ControlDevice(cmd_EnrollTemplate, m_EnrollInfo.KeyID, m_EnrollInfo.AssID))
                {
                    try
                    {
                        m_Enrolling = true;

                        int iDataCount = cmd_ReadFileFailed;

                        // The loop continues only while the enrollment is not cancelled, no
                        // template has been parsed, and the last read returned cmd_ReadFileFailed;
                        // any other return ends it. iDataCount is seeded with that code so the
                        // loop is entered. Because each pass waits 100 ms, a cancel is seen after
                        // at most one read plus 100 ms.
                        while (m_Enrolling && string.IsNullOrEmpty(m_EnrollInfo.Value) && iDataCount == cmd_ReadFileFailed)
                        {
                            iDataCount = GetUserTemplate(m_EnrollInfo.KeyID, m_EnrollInfo.AssID, ref m_EnrollInfo.Value);
                            Wait(100);
                        }

                        // A true value means the loop ended on its own rather than through
                        // StopEnroll. Clearing it here makes a later StopEnroll do nothing.
                        if (m_Enrolling)
                        {
                            m_Enrolling = false;

                            // A non-negative read counts as success even if no template line was
                            // parsed.
                            if (iDataCount >= 0)
                            {
                                // After capture, the template and user rows for this PIN are
                                // removed from the device. LoadDataToDevMemo then issues
                                // cmd_LoadingDevTab with elm_User, retrying up to m_Times.
                                DeleteDeviceData("template", "PIN=" + m_EnrollInfo.KeyID, "");
                                DeleteDeviceData("user", "PIN=" + m_EnrollInfo.KeyID, "");
                                LoadDataToDevMemo(EnumLoadMemo.elm_User);
                                m_EnrollInfo.ret = "";		// success
                            }
                            else
                            {
                                // Mapping: -307 or -30 gives "SOperationOverTime", -29 gives
                                // "STemplateHaved", -2 gives "SUnreturn", and any other negative
                                // code gives "SUnknownError".
                                if (iDataCount == cmd_OverTime || iDataCount == cmd_TimeOut)
                                    m_EnrollInfo.ret = "SOperationOverTime";
                                else if (iDataCount == cmd_FPRepeat)
                                    m_EnrollInfo.ret = "STemplateHaved";
                                else if (iDataCount == cmd_NoReturn)
                                    m_EnrollInfo.ret = "SUnreturn";
                                else if (iDataCount < 0)
                                    m_EnrollInfo.ret = "SUnknownError";
                            }
                        }
                        else
                        {
                            // Cancelled, so the device is told to stop capturing; the result of
                            // the cancel command itself is not checked.
                            ControlDevice(cmd_CancelEnroll, 0, 0);
                            m_EnrollInfo.ret = "SUserStop";
                        }
                    }
                    catch (Exception)
                    {
                        // An exception during polling or cleanup is a failure, not a capture.
                        m_EnrollInfo.ret = "SUnknownError";
                    }
                }
                else
                {
                    // The command was rejected even after ControlDevice's reconnect-and-retry.
                    m_EnrollInfo.ret = "SEnrollCmdFailed";
                }
            }

            //调用函数事件
            OnEnrollCallBackEvent(m_EnrollInfo);
        }

        //GetUserTemplate
        private static int GetUserTemplate(int Pin, int FingerID, ref string Template)
        {
            // Requests the Size and Template fields of the row matching both PIN and FingerID;
            // field names and filter terms are tab-separated. Example: Pin 5 and FingerID 0 give
            // the filter "PIN=5\tFingerID=0".
            string tableName = "template";
            string fieldNames = "Size\tTemplate";
            string filter = "PIN="+Pin.ToString()+"\tFingerID="+FingerID.ToString();
            string options = "";

            // Define the max buffer size
            int bufferSize = 1024 * 3;

            // Declare a byte buffer to receive data from the device
            byte[] buffer = new Byte[bufferSize];

            //Get Data from device
            int iDataRet = GetDeviceData(ref buffer[0], bufferSize, tableName, fieldNames, filter, options);
            if(iDataRet >= 0 )
            {
                // GetDataBuffer cuts the reply at the first run of six zero bytes so trailing
                // padding is not decoded.
                string szBuffer = Encoding.UTF8.GetString(GetDataBuffer(buffer));
                if (!string.IsNullOrEmpty(szBuffer))
                {
                    // The first line is skipped. The second line is split on commas and carriage
                    // returns, and its second field, the Template column, becomes the template. If
                    // the reply has too few lines or fields, Template is left untouched and the
                    // caller keeps polling.
                    string[] results = szBuffer.Split('\n');
                    //删掉字符串数据结果中的回车符
                    if (results != null && results.Length > 1)
                    {
                        string[] v = results[1].Split(new char[] { ',', '\r' });
                        if (v.Length > 1)
                            Template = v[1];
                    }
                }
            }
            
            // Returned unchanged, so callers see GetDeviceData's code whether or not parsing
            // succeeded.
            return iDataRet;
        }

        /// <summary>
        /// 用户采集卡号
        /// </summary>
        private static void EnrollCardNo()
        {
            m_EnrollInfo.ret = "SConnectFailed";
            // Passing ReConnect as true forces a fresh connect call even when USB is already
            // connected.
            if (Connect(USB_CONNECT, true))
            {
                string szTableName = string.Empty, szFieldName = string.Empty, szFilter = string.Empty;
                int iCmd;
                // An AssID of 1 reads the Card field of the user row with PIN=KeyID, using
                // cmd_EnrollUserCard. Any other value reads the SN field of the routetag row with
                // ID=KeyID, using cmd_EnrollAddrCard.
                if (m_EnrollInfo.AssID == 1)
                {
                    szTableName = "user";
                    szFieldName = "Card";
                    szFilter = "PIN=" + m_EnrollInfo.KeyID;
                    iCmd = cmd_EnrollUserCard;
                }
                else
                {
                    szTableName = "routetag";
                    szFieldName = "SN";
                    szFilter = "ID=" + m_EnrollInfo.KeyID;
                    iCmd = cmd_EnrollAddrCard;
                }

                m_EnrollInfo.Value = "";

                // AssID is not sent; the third argument is always 0 for card commands.
                if (ControlDevice(iCmd, m_EnrollInfo.KeyID, 0))
                {
                    try
                    {
                        m_Enrolling = true;
                        int iDataCount = cmd_ReadFileFailed;
                        // Same exit rules as the template loop: a cancel, a parsed value, or any
                        // read result other than cmd_ReadFileFailed.
                        while (m_Enrolling && string.IsNullOrEmpty(m_EnrollInfo.Value) && iDataCount == cmd_ReadFileFailed)
                        {
                            iDataCount = GetCardNumber(szTableName, szFieldName, szFilter, ref m_EnrollInfo.Value);
                            Wait(100);
                        }

                        if (m_Enrolling)
                        {
                            m_Enrolling = false;

                            if (iDataCount >= 0)
                            {
                                // On success the row that held the card is deleted.
                                DeleteDeviceData(szTableName, szFilter, "");
                                m_EnrollInfo.ret = "";		// success
                            }
                            else
                            {
                                // Same mapping as for templates but without the -29 case, so -29
                                // here becomes "SUnknownError".
                                if (iDataCount == cmd_OverTime || iDataCount == cmd_TimeOut)
                                    m_EnrollInfo.ret = "SOperationOverTime";
                                else if (iDataCount == cmd_NoReturn)
                                    m_EnrollInfo.ret = "SUnreturn";
                                else if (iDataCount < 0)
                                    m_EnrollInfo.ret = "SUnknownError";
                            }
                        }
                        else
                        {
                            ControlDevice(cmd_CancelEnroll, 0, 0);
                            m_EnrollInfo.ret = "SUserStop";
                        }
                    }
                    catch (Exception)
                    {
                        m_EnrollInfo.ret = "SUnknownError";
                    }
                }
                else
                {
                    m_EnrollInfo.ret = "SEnrollCmdFailed";
                }
            }

            //调用函数事件
            OnEnrollCallBackEvent(m_EnrollInfo);
        }

        /// <summary>
        /// Reads the single field named by fieldname into a 200-byte buffer and decodes the whole
        /// buffer with the system default encoding, without the zero-run trimming used for
        /// templates.
        /// </summary>
        private static int GetCardNumber(string tablename, string fieldname, string filter, ref string CardNo)
        {
            int bufferSize = 200;

            // Declare a byte buffer to receive data from the device
            byte[] buffer = new Byte[bufferSize];

            //Get Data from device
            int iDataRet = GetDeviceData(ref buffer[0], bufferSize, tablename, fieldname, filter, "");
            if(iDataRet >=0)
            {
                string szBuffer = System.Text.Encoding.Default.GetString(buffer);
                if (!string.IsNullOrEmpty(szBuffer))
                {
                    // The card number is the second line minus its final character. CardNo is left
                    // as it was when the SDK call returns a negative code.
                    string[] results = szBuffer.Split('\n');
                    //删掉字符串数据结果中的回车符
                    CardNo = results[1].Substring(0, results[1].Length - 1);
                }
            }

            //return the result
            return iDataRet;
        }

        /// <summary>
        /// Only clears the flag. The worker notices it on its next loop check, sends
        /// cmd_CancelEnroll and reports "SUserStop" through the event. With no enrollment running,
        /// this does nothing.
        /// </summary>
        public static void StopEnroll()
        {
            if(m_Enrolling)
            {
                m_Enrolling = false;
            }
        }

        /// <summary>
        /// Attempt count shared by the USB loops in Connect(bool) and Disconnect and by
        /// LoadDataToDevMemo.
        /// </summary>
        private static int m_Times = 3;
        /// <summary>
        /// The current style: 1 for Pull, 2 for Radio, 0 until set. Every dispatching member reads
        /// it; Connect(byte, ...) and both CheckConnect methods change it.
        /// </summary>
        private static byte m_ConnectStyle = 0;
        /// <summary>
        /// Reports the last error of the SDK for the current style, or 0 when no style is set.
        /// </summary>
        public static int iLastErrorCode
        {
            get
            {
                if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
                    return GPPullSDK.iLastErrorCode;
                else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
                    return GPRadioSDK.iLastErrorCode;
                return 0;
            }
        }

        /// <summary>
        /// Setting the style directly does not close the previous link, whereas Connect(byte, ...)
        /// does.
        /// </summary>
        public static byte ConnectStyle
        {
            set { m_ConnectStyle = value; }
            get { return m_ConnectStyle; }
        }

        /// <summary>
        /// "Pull" or "Radio" for the current style, empty otherwise.
        /// </summary>
        public static string SDKHeadKey
        {
            get
            {
                if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
                {
                    return "Pull";
                }
                else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
                {
                    return "Radio";
                }
                return "";

            }
        }

        public static bool IsConnected
        {
            get
            {
                if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
                    return GPPullSDK.IsConnected;
                else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
                    return GPRadioSDK.IsConnected;
                return false;
            }
        }

        /// <summary>
        /// For USB, makes up to m_Times connect calls 100 ms apart and stops as soon as IsConnected
        /// turns true. For radio, makes a single connect and, when IsDelay is true, pauses 800 ms
        /// before reading the status. Returns false when no style is set.
        /// </summary>
        public static bool Connect(bool IsDelay = true)//建立与流动IC机的通讯连接
        {
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                int i = 1;
                GPPullSDK.Connect();
                while (!GPPullSDK.IsConnected && i < m_Times)
                {
                    i++;
                    Wait(100);
                    GPPullSDK.Connect();
                }
                return GPPullSDK.IsConnected;
            }
            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                GPRadioSDK.Connect();
                if (IsDelay)
                    Thread.Sleep(800);
                return GPRadioSDK.IsConnected;
            }
            return false;
        }

        /// <summary>
        /// Order matters: Disconnect runs while m_ConnectStyle still holds the old style, so the
        /// old link is closed through its own SDK. If the same style is already connected and
        /// ReConnect is false, it returns true without contacting the device; otherwise it makes
        /// one connect call with no retries.
        /// </summary>
        public static bool Connect(byte iConnectStyle, bool ReConnect = true)//建立与流动IC机的通讯连接
        {
            if (m_ConnectStyle != iConnectStyle)
            {
                if (IsConnected)
                    Disconnect();
                m_ConnectStyle = iConnectStyle;
            }
            else if (IsConnected && !ReConnect)
            {
                return true;
            }


            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                // For USB, success here means a positive return from GPPullSDK.Connect.
                return GPPullSDK.Connect() > 0;
            }
            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                return GPRadioSDK.Connect();
            }
            return false;
        }

        /// <summary>
        /// Mirrors Connect(bool): USB retries up to m_Times and radio tries once. Returns true when
        /// the link ends up disconnected.
        /// </summary>
        public static bool Disconnect()
        {
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                int i = 1;
                GPPullSDK.Disconnect();
                while (GPPullSDK.IsConnected && i < m_Times)
                {
                    i++;
                    Wait(100);
                    GPPullSDK.Disconnect();
                }
                return !GPPullSDK.IsConnected;
            }
            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                return GPRadioSDK.Disconnect();
            }
            return false;
        }

        /// <summary>
        /// Returns the working style code, or 0 if neither style works. If already connected, it
        /// reports the current style. Otherwise it probes the current style, then the other one,
        /// and disconnects any probe that succeeds. m_ConnectStyle % 2 + 1 swaps 1 and 2 and turns
        /// 0 into 1. When both probes fail, m_ConnectStyle stays at the swapped value.
        /// </summary>
        public static byte CheckConnect()
        {
            byte iStyle = 0;
            if (IsConnected)
            {
                iStyle = ConnectStyle;
            }
            else if (Connect(false))//try identify the work way with current setting
            {
                Disconnect();
                iStyle = ConnectStyle;
            }
            else//totally changed link style
            {
                m_ConnectStyle = Convert.ToByte(m_ConnectStyle % 2 + 1);
                if (Connect(false))
                {
                    Disconnect();
                    iStyle = ConnectStyle;
                }
            }
            return iStyle;
        }

        /// <summary>
        /// When already connected, it only compares styles and never reconnects. Otherwise it tries
        /// iConnectStyle: on success it disconnects unless bOff is false; on failure it sets
        /// m_ConnectStyle to the other style, turning 1 into 2 and 2 into 1.
        /// </summary>
        public static bool CheckConnect(byte iConnectStyle, bool bOff = true)
        {
            bool bSuccess = false;
            if (IsConnected)
            {
                bSuccess = m_ConnectStyle == iConnectStyle;
            }
            else//由当前工作方式链接失败
            {
                m_ConnectStyle = iConnectStyle;
                bSuccess = Connect(false);
                if (bSuccess)
                {
                    if (bOff)
                        Disconnect();
                }
                else
                {
                    m_ConnectStyle = Convert.ToByte(iConnectStyle % 2 + 1);
                }
            }
            return bSuccess;
        }


        #region 函数体

        #region MyFunction

        /// <summary>
        /// Blocks the calling thread for iNum milliseconds.
        /// </summary>
        private static void Wait(int iNum)
        {
            System.Threading.Thread.Sleep(iNum);
        }

        /// <summary>
        /// Encode the given date value
        /// </summary>
        /// <param name="t">System.DateTime value to encode</param>	
        /// <returns>The encoded value of date and time</returns>
        private static int EncodeDateTime(DateTime t)
        {
            // Counts every month as 31 days and every year as 12*31 days, using only the last two
            // digits of the year, then converts the total to seconds. Example: year part 0, Month
            // 2, Day 1 at 00:00:00 gives (0 + 31 + 0) * 86400 = 2678400.
            return (((t.Year % 100) * 12 * 31 + ((t.Month - 1) * 31) + t.Day - 1) * (24 * 60 * 60)) + (t.Hour * 60 + t.Minute) * 60 + t.Second;
        }


        /// <summary>
        /// 将返回的原始数据流转变为指纹模板
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static byte[] GetDataBuffer(byte[] buffer)
        {
            // Returns the bytes before the first run of six consecutive zeros; shorter zero runs
            // are kept as data. Example: 65, 66 followed by six zeros puts the sixth zero at index
            // 7 with i at 6, so ret = 8 - 6 = 2 and [65, 66] is returned. With no such run, or for
            // null or empty input, the input array itself is returned.
            if (buffer != null && buffer.Length > 0)
            {
                //buffer
                int i = 0;
                for (int count = 0; count < buffer.Length; count++)
                {
                    if (buffer[count] == 0)
                    {
                        i++;
                        if (i > 5)
                        {
                            int ret = (count + 1) - i;
                            byte[] d = new byte[ret];
                            Array.Copy(buffer, 0, d, 0, ret);
                            // Only clears the local reference; the caller's array is unaffected.
                            buffer = null;
                            return d;
                        }
                    }
                    else
                        i = 0;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Trims the buffer with GetDataBuffer, decodes it as UTF-8, splits it on CR and LF
        /// dropping empty entries, and base64-decodes the second remaining line into bytes. Returns
        /// null when there is no such line; Convert.FromBase64String throws FormatException if the
        /// line is not valid base64.
        /// </summary>
        public static byte[] ConvertToBase64(byte[] buffer)
        {
            string szPackData = string.Empty;
            string szBuffer = Encoding.UTF8.GetString(GetDataBuffer(buffer));

            if (!string.IsNullOrEmpty(szBuffer))
            {
                string[] results = szBuffer.Split("\r\n".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);

                if (results != null && results.Length > 1)
                    szPackData = results[1];
            }

            if (string.IsNullOrEmpty(szPackData))
                return null;
            return Convert.FromBase64String(szPackData);
        }

        /// <summary>
        /// Null or empty input gives null; otherwise the string is base64-decoded.
        /// </summary>
        public static byte[] ConvertToBase64(string Template)
        {
            if (string.IsNullOrEmpty(Template))
                return null;

            return Convert.FromBase64String(Template);
        }

        #endregion

        /// <summary>
        /// USB passes the call straight through. Radio supports only "routelog", via
        /// GetRecordCount, and returns -1 for other tables. Returns 0 when no style is set.
        /// </summary>
        public static int GetDeviceDataCount(string tableName, string filter, string options)
        {
            int ret = 0;
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                ret = GPPullSDK.GetDeviceDataCount(tableName, filter, options);
            }

            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                if (tableName == "routelog")
                    ret = GPRadioSDK.GetRecordCount();
                else
                    ret = -1;
            }
            return ret;
        }

        /// <summary>
        /// 获取设备参数
        /// </summary>
        /// <param name="items">以逗号分开的多个参数类型</param>
        /// <returns></returns>
        #region GetDeviceParam
        private static string GetPullParam(string items)
        {
            // Returns an empty string when the SDK returns nonzero; otherwise the 200-byte reply
            // decoded with the default encoding, with every NUL character removed.
            string result = string.Empty;
            byte[] buffer = new byte[200];
            if (GPPullSDK.GetDeviceParam(ref buffer[0], 200, items) == 0)
            {
                result = System.Text.Encoding.Default.GetString(buffer);
                result = result.Replace("\0", "");
            }
            return result;
        }

        /// <summary>
        /// Returns only the values, comma-separated, in reply order; for USB, a reply "A=1,B=2"
        /// becomes "1,2". Radio supports only ~SerialNumber: each requested item gets a slot,
        /// filled with the serial for ~SerialNumber and left empty otherwise, so "~SerialNumber,X"
        /// yields the serial followed by a trailing comma. An empty items string returns just the
        /// serial.
        /// </summary>
        public static string GetDeviceParam(string items)
        {
            string result = string.Empty;
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                string strItems = GetPullParam(items);
                if (!string.IsNullOrEmpty(strItems))
                {
                    string[] split = strItems.Split(',');
                    strItems = string.Empty;
                    for (int i = 0; i < split.Length; i++)
                    {
                        string[] item = split[i].Split('=');
                        if (item.Length > 0)
                            strItems += "," + item[1];
                        else
                            strItems += ",";
                    }

                    // Every item was appended with a leading comma, so the first character is
                    // dropped.
                    result = strItems.Remove(0, 1);
                }
            }
            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                //RadioSDK
                if (string.IsNullOrEmpty(items))
                {
                    result = GPRadioSDK.GetDeviceSerial();
                }
                else
                {
                    string[] split = items.Split(',');
                    string strItems = string.Empty;
                    for (int i = 0; i < split.Length; i++)
                    {
                        if (split[i].Trim() == "~SerialNumber")
                        {
                            strItems += "," + GPRadioSDK.GetDeviceSerial();
                        }
                        else
                            strItems += ",";
                    }
                    result = strItems.Remove(0, 1);
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// For USB, returns true when the SDK returns 0. For radio, only ~SerialNumber entries are
        /// applied and others are ignored. Because result starts as true, a string without that key
        /// succeeds, and processing stops at the first failed serial write.
        /// </summary>
        public static bool SetDeviceParam(string items)
        {
            bool result = false;
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                result = GPPullSDK.SetDeviceParam(items) == 0;
            }
            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                result = true;
                foreach (var item in items.Split(','))
                {
                    string[] tmpnode = item.Split('=');
                    if (tmpnode[0].Trim() == "~SerialNumber"&&tmpnode.Length>0)
                    {

                        result = GPRadioSDK.SetDeviceSerial(tmpnode[1].Trim());
                    }
                    if (!result)
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// USB sends "DateTime=" followed by EncodeDateTime of the local time; radio uses
        /// SyncDeviceTime. Returns false when no style is set.
        /// </summary>
        public static bool SetDeviceTime()//SetDateTime
        {
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                string EDateTime = "DateTime=";
                EDateTime += EncodeDateTime(DateTime.Now).ToString();
                return GPPullSDK.SetDeviceParam(EDateTime) == 0;
            }

            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                //RadioSDK
                return GPRadioSDK.SyncDeviceTime();

            }
            return false;


        }

        /// <summary>
        /// For USB, the names route, user, record and atlog map to 1 through 4; an empty or unknown
        /// name gives 0. The command goes through ControlDevice, which reconnects and retries once
        /// on failure. Radio handles only "record".
        /// </summary>
        public static bool DeleteDeviceTable(string TabName = "")
        {
            if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USB_CONNECT)
            {
                int table_id = 0;
                
                switch (TabName)
                {
                    case "":
                        break;
                    case "route":
                        table_id = 1;
                        break;
                    case "user":
                        table_id = 2;
                        break;
                    case "record":
                        table_id = 3;
                        break;
                    case "atlog":
                        table_id = 4;
                        break;
                }
                //用PULLSDK要求的方法（control device）删除表内所有数据
                return ControlDevice(cmd_DeleteDevTab, table_id, 0);
            }

            else if (m_ConnectStyle == OBMEVAN.Interactive.OnlineOP.USBCOM_CONNECT)
            {
                //RadioSDK
                if (TabName == "record")
                    return GPRadioSDK.DeleteDeviceData();

            }
            return false;

        }

        /// <summary>
        /// This method and the next always use GPPullSDK, whatever the current style.
        /// </summary>
        public static int SetDeviceData(string tableName, string data, string options)
        {
            return GPPullSDK.SetDeviceData(tableName, data, options);
        }

        /// <summary>
        /// buffer is a reference to an array's first element, so the SDK writes into that array
        /// from index 0. Callers here pass the array's full length as bufferSize.
        /// </summary>
        public static int GetDeviceData(ref byte buffer, int bufferSize, string tableName, string fieldNames, string filter, string options)
        {
            return GPPullSDK.GetDeviceData( ref buffer, bufferSize, tableName, fieldNames, filter, options);
        }

        /// <summary>
        /// Makes up to three calls, 100 ms apart, while the SDK returns a negative value, and
        /// returns true only on 0. The options argument is not forwarded; "" is sent instead.
        /// </summary>
        public static bool DeleteDeviceData(string tableName, string filter, string options)
        {
            int times = 1;
            int ret = GPPullSDK.DeleteDeviceData(tableName, filter, "");
            while (ret < 0 && times < 3)
            {
                times++;
                Wait(100);
                ret = GPPullSDK.DeleteDeviceData(tableName, filter, "");
            }
            return ret == 0;
        }

        /// <summary>
        /// Sends cmd_LoadingDevTab with tableSet, retrying up to m_Times while the return is
        /// negative; returns true only on 0.
        /// </summary>
        public static bool LoadDataToDevMemo(int tableSet)
        {
            int times = 1;
            int lRet = GPPullSDK.ControlDevice( cmd_LoadingDevTab, tableSet, 0, 0, 0, "");
            while (lRet < 0 && times < m_Times)
            {
                times++;
                Wait(100);
                lRet = GPPullSDK.ControlDevice( cmd_LoadingDevTab, tableSet, 0, 0, 0, "");
            }
            return lRet == 0;
        }

        /// <summary>
        /// Sends the whole array as the file strFile. buffer needs at least one element, since its
        /// first element is taken by reference.
        /// </summary>
        public static bool SyncDeviceFile(byte[] buffer, string strFile)
        {
            int wLength = buffer.Length;
            string options = "";
            return GPPullSDK.SetDeviceFileData( strFile, ref buffer[0], wLength, options) == 0;

        }

        /// <summary>
        /// For the three enroll commands, param1 is split by BitConverter.GetBytes, which puts the
        /// low byte first on little-endian hardware. The second byte goes as the first argument,
        /// the low byte as the second, and param2 third; higher bytes are dropped. Example: param1
        /// 300 gives bytes 44 and 1, so the call sends 1, 44. Other commands send param1 and param2
        /// directly. Any non-negative return counts as success.
        /// </summary>
        public static bool ControlDevice(int cmd_id, int param1, int param2)
        {
            bool success;
            string options = "";
            if (cmd_id == cmd_EnrollAddrCard || cmd_id == cmd_EnrollUserCard || cmd_id == cmd_EnrollTemplate)
            {
                byte[] param = BitConverter.GetBytes(param1);
                success = GPPullSDK.ControlDevice(cmd_id, param[1], param[0], param2, 0, options) >= 0;
            }
            else
            {
                success = GPPullSDK.ControlDevice(cmd_id, param1, param2, 0, 0, options) >= 0;
            }

            // On failure, reconnects through Connect() for the current style and, if that
            // succeeds, repeats the same call once.
            if (!success && Connect())
            {
                if (cmd_id == cmd_EnrollAddrCard || cmd_id == cmd_EnrollUserCard || cmd_id == cmd_EnrollTemplate)
                {
                    byte[] param = BitConverter.GetBytes(param1);
                    success = GPPullSDK.ControlDevice(cmd_id, param[1], param[0], param2, 0, options) >= 0;
                }
                else
                {
                    success = GPPullSDK.ControlDevice(cmd_id, param1, param2, 0, 0, options) >= 0;
                }
            }
            return success;
        }

        /// <summary>
        /// Radio-only overload that passes every argument through to GPRadioSDK.
        /// </summary>
        public static int GetDeviceData(int iDeviceID, int iRouteID, ref string strRecord, bool NewRecord = true)
        {
            //GPRadioSDK
            return GPRadioSDK.GetDeviceData(iDeviceID,iRouteID,ref strRecord,NewRecord);
        }

        #endregion
    }
}
