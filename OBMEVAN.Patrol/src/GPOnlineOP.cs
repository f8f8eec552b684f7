/*
 * Moves patrol data between the database and a device through the OnlineOP SDK wrapper, in both
 * directions. For upload, it loads rows from the database by table and sends them to the device.
 * Most tables go as one newline-joined text, while templates go one row at a time with a delay
 * between sends. For download, it sizes a byte buffer from the device's record count, fills it
 * through the SDK and decodes it to text. Each downloaded row is split on commas and carriage
 * returns and read by fixed field positions, either into a log model or into display strings. A
 * shared user-ID-to-card dictionary is filled from the database or from user rows as they are
 * shown, and template rows then use it to show names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using OBMEVAN;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;
using OBMEVAN.Interactive;
namespace OBMEVAN.Patrol
{
    public partial class GPOnlineOP {
        //内存数据量
        public Int32 m_MaxUserCount;
        public Int32 m_MaxTempCount;
        //器具实际记录数量
        public Int32 m_UserRecordCount;
        public Int32 m_TempRecordCount;

        /// <summary>
        /// 获取消息，错误码或者消息内容
        /// </summary>
        /// <param name="key">消息对应字符串配置文件中的某一属性</param>
        /// <param name="bOnline">bOnline=true查询错误代码，并从错误字符串配置文件获取相应的中文错误信息，并进行拼接，否则不获取错误代码</param>
        /// <returns>字符串</returns>
        public string GetMsgInfo(string key, string paramkey = "",
            bool bOnline = false)
        {
            string strMsg = string.Empty;
            if (bOnline)
            {
                // Negative codes are looked up in the SDK error table under OnlineOP.SDKHeadKey.
                // Zero and positive codes are shown as their plain number.
                int iErrorCode = OnlineOP.iLastErrorCode;
                if (iErrorCode < 0)
                {
                    string strERRORHeadKey = OnlineOP.SDKHeadKey;
                    strMsg = OBMEVAN.ConfigManager.SDKErrorInfos.GetInfo(iErrorCode,
                        strERRORHeadKey);
                }
                else
                {
                    //如果是正值的iErrorCode则直接返回错误代码
                    strMsg = (iErrorCode).ToString();
                }
                // The final text is the configured message followed by the error part in brackets.
                // For example, message text "X" with code 5 gives "X(5)". GetTextEx is used only
                // when paramkey is non-empty.
                strMsg = (string.IsNullOrEmpty(paramkey) ?
                    SysDialogs.GetText(key)
                : SysDialogs.GetTextEx(key, paramkey)) + "(" + strMsg + ")";
            }
            else
            {
                strMsg = (string.IsNullOrEmpty(paramkey) ?
                    SysDialogs.GetText(key)
                : SysDialogs.GetTextEx(key, paramkey));
            }
            return strMsg;
        }

        //标签类别：实现非接触式员工证和内置身份标识标签识读
        Dictionary<int, string> dctCard = new Dictionary<int, string>();

        /// <summary>
        /// Built when the instance is created, using MainForm._ia. SetUserInfoToDB reads from it.
        /// </summary>
        OBMEVAN.Data.GPBLL.GP_Config ConfigBll = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);

        /// <summary>
        /// Keys 0 to 3 are added only when missing, because Dictionary.Add throws on a duplicate
        /// key. Repeated calls therefore do nothing.
        /// </summary>
        private void InitTagType()
        {
            if (!dctCard.ContainsKey(0))
            {
                dctCard.Add(0, SysDialogs.GetText("SNoCollocate"));
            }
            if (!dctCard.ContainsKey(1))
            {
                dctCard.Add(1, SysDialogs.GetText("SHardCard"));
            }
            if (!dctCard.ContainsKey(2))
            {
                dctCard.Add(2, SysDialogs.GetText("SToolCard"));
            }
            if (!dctCard.ContainsKey(3))
            {
                dctCard.Add(3, SysDialogs.GetText("SPersonnalCard"));
            }
        }

        /// <summary>
        /// 同步数据至器具,从数据库中取数据
        /// </summary>
        /// <param name="sTab"></param>
        /// <param name="iTab"></param>
        /// <param name="obj"></param>
        public int SyncDeviceData(string sTab, int iTab, object obj = null)
        {
            string sOption = "";
            string sResult = string.Empty;
            // Starts as a single empty string. LoadFromRecord replaces it through ref with the
            // rows read from the database.
            string[] RecordRow = { "" };//一次同步的记录集合

            // The count is -1 when iTab matches no known table, so nothing is sent in that case.
            int recordCount = LoadFromRecord(ref RecordRow, iTab, obj);

            if (recordCount > 0)
            {
                // All rows go to the device in a single SetDeviceData call, separated by CRLF. If
                // the joined text is empty, no call is made, yet the positive count is still
                // returned.
                sResult = string.Join("\r\n", RecordRow);
                if (string.IsNullOrEmpty(sResult) == false)
                {
                    // Any non-zero SDK result counts as a failure and the method returns -1. When
                    // debug display is on, the table, option and data are saved for inspection.
                    if (OnlineOP.SetDeviceData(sTab, sResult, sOption) != 0)
                    {
                        recordCount = -1;
                        if (Program.m_bShowDebug)
                        {
                            m_tabName = sTab;
                            m_Option = sOption;
                            m_Data = sResult;
                        }
                    }
                }
            }
            return recordCount;
        }

        /// <summary>
        /// 同步模板到器具
        /// </summary>
        public int SyncTemplateData()
        {
            // Templates are sent row by row instead of as one joined block like SyncDeviceData. A
            // failure stops the loop at once and returns -1. Rows already sent stay on the device.
            int iTable = (int)EDeviceData.Template;
            string sTab = "template";
            string sOption = "";
            string[] RecordRow = { "" };//一次同步的记录集合

            int recordCount = LoadFromRecord(ref RecordRow, iTable);

            if (recordCount > 0)
            {
                for (int i=0;i< RecordRow.Length;i++)
                {
                    if (!string.IsNullOrEmpty(RecordRow[i]))
                    {
                        string sResult = RecordRow[i];
                        // Blocks the calling thread for Program.m_iCmdDelay milliseconds before
                        // each row's command. A template upload with many rows blocks for that
                        // many delays.
                        Thread.Sleep(Program.m_iCmdDelay);
                        if (OnlineOP.SetDeviceData(sTab, sResult,  sOption) != 0)
                        {
                            recordCount = -1;
                            if (Program.m_bShowDebug)
                            {
                                m_tabName = sTab;
                                m_Option = sOption;
                                m_Data = sResult;
                            }
                            break;
                        }
                    }
                }
            }
            return recordCount;
        }

        /// <summary>
        /// 从数据库中取数据
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="iTable"></param>
        /// <param name="obj"></param>
        private int LoadFromRecord(ref string[] buf, int iTable,
            object obj = null)
        {
            int recordCount = -1;

            // Any table not listed leaves the count at -1. User and Template ignore obj. RouteTag
            // and Event cast obj with 'as', so they get null if obj is not a List<RouteInfo>.
            // Route calls obj.ToString(), so obj must be non-null for that table.
            switch (iTable)
            {
                case (int)EDeviceData.User:
                    {
                        recordCount = GetUserInfoFromDB(ref  buf);
                        break;
                    }

                case (int)EDeviceData.Template:
                    recordCount = GetTemplateFromDB(ref  buf);
                    break;

                case (int)EDeviceData.RouteTag:
                    recordCount = GetRouteTagsFromDB(ref buf,
                        obj as List<RouteInfo>);
                    break;

                case (int)EDeviceData.Event:
                    recordCount = GetRouteEventFromDB(ref buf,
                        obj as List<RouteInfo>);
                    break;
                case (int)EDeviceData.Route:
                    recordCount = GetRoutesFromDB(ref buf, obj.ToString());
                    break;
            }

            return recordCount;
        }

        /// <summary>
        /// Reads the sync personnel list with an empty filter and returns how many tables the
        /// DataSet holds, not how many rows. It returns 0 when there are none.
        /// </summary>
        public int SetUserInfoToDB()
        {
            int iCount = 0;

            DataSet dts = ConfigBll.GetSyncPersonnelList(string.Empty);
            if (dts.Tables.Count > 0)
            {
                iCount = dts.Tables.Count;
            }

            return iCount;
        }

        /// <summary>
        /// 职级与仓储卡对应关系：0初级员工、1中级员工、2高级员工
        /// </summary>
        /// <param name="Style"></param>
        /// <returns></returns>
        private string ConvertToWareStyle(string Style)
        {
            // Int32.Parse throws on a non-numeric Style. Values 0 to 2 map to 0. Values 3 to 6 are
            // shifted down by 2, so 3 becomes 1 and 6 becomes 4. Any other value, such as 7 or -1,
            // is returned unchanged.
            int iStyle = Int32.Parse(Style);
            switch (iStyle)
            {
                case 0:
                case 1:
                case 2:
                    {
                        iStyle = 0;
                        break;
                    }
                case 3:
                case 4:
                case 5:
                case 6:
                    {
                        iStyle = iStyle - 2;
                        break;
                    }
            }
            return iStyle.ToString();
        }

        /// <summary>
        /// 从终端服务程序中读取指定记录,并记录缓存中 (连续读取,-1：数据溢出)
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strField"></param>
        /// <param name="strRecord"></param>
        public int DownloadRecord(string strTable, string strField,
            ref string strRecord, string Option = "")
        {
            int iResult = -1;

            string sFilter = "*";

            string sOption = Option;

            // "Download" is sent to the SDK as an empty option. It still selects the larger buffer
            // sizes in the switch below, because that switch tests Option rather than sOption.
            if (!string.IsNullOrEmpty(Option) && Option == "Download")
            {
                sOption = "";
            }
            // The device is asked for its record count with the filter "*" and the same option
            // that the data request uses. The buffer size below depends on this count.
            int iRecord = OnlineOP.GetDeviceDataCount(strTable, sFilter, sOption);

            if (iRecord > 0)
            {
                int iLength = 0;

                // The buffer is an estimate of bytes per record plus a fixed margin for each
                // table. For example, 10 user records with "Download" give 50*10+40 = 540 bytes,
                // and 10 templates with "Download" give 2250*10+50 = 22550 bytes.
                switch (strTable)
                {
                    case "user":
                        //2011-1-6 增加模板字段
                        if (Option == "Download")
                        {
                            iLength = 50 * iRecord + 40;
                            break;
                        }
                        else
                        {
                            iLength = 40 * iRecord + 30;
                        }
                        break;
                    case "template":
                        //2011-1-6 增加模板字段
                        if (Option == "Download")
                        {
                            iLength = 2250 * iRecord + 50;
                        }
                        else
                        {
                            iLength = 30 * iRecord + 30;
                        }
                        break;
                    case "routelog":
                        iLength = 200 * iRecord;
                        break;
                    case "routetag":
                        iLength = 40 * iRecord + 30;
                        break;
                    case "event":
                        iLength = 40 * iRecord + 30;
                        break;
                    default:
                        iLength = 100 * iRecord + 30;
                        break;
                }

                byte[] a_bRecord = new byte[iLength];
                // Passing ref to the first element lets the SDK write straight into the array, up
                // to iLength bytes.
                iResult = OnlineOP.GetDeviceData(ref a_bRecord[0], iLength, strTable,
                    strField, sFilter, sOption);

                if (iResult >= 0)
                {
                    //上传字符串 ,转换a_bRecord成原始文本
                    strRecord = System.Text.Encoding.Default.GetString(a_bRecord);
                }
            }
            //没有下载数据
            else if (iRecord == 0)
            {
                // A device with no records gives an empty string and 0. A negative count leaves
                // strRecord as it was and returns -1.
                strRecord = string.Empty;
                iResult = 0;
            }
            return iResult;
        }

        public int GetDeviceID(string[] RecordRow)
        {
            int iResult = 0;
            // Skips the first and last rows and returns field 3 of the first non-empty row between
            // them. For example, rows {"h", "1,2,3,7", "t"} give 7. Each row checked needs at
            // least 4 fields, or indexing throws. The result is 0 when no such row is found.
            for (int i = 1; i < RecordRow.Length - 1; i++)
            {
                if (!string.IsNullOrEmpty(RecordRow[i]))
                {
                    string RowInfo = RecordRow[i];
                    string[] ArrRow = RowInfo.Split(new Char[] { ',', '\r' });

                    if (!string.IsNullOrEmpty(ArrRow[3]))
                    {
                        iResult = Convert.ToInt32(ArrRow[3]);
                        break;
                    }
                }
            }
            return iResult;
        }

        /// <summary>
        /// 2010-1-2
        /// </summary>
        /// <param name="strRow"></param>
        /// <param name="model"></param>
        public string GetRecordModel(string strRow, ref OBMEVAN.Data.GPModel.GP_RecordLog model)
        {
            string warningMsg = string.Empty;//操作信息

            // Field positions used here: 1 is the person (Pin2), 2 the tag, 3 the reader, 4 the
            // encoded reading time, 5 the events, and 7 the route. VSReal and Flag come from
            // different fields depending on the row's length and field 8.
            string[] ArrRow = strRow.Split(new Char[] { ',', '\r' });
            # region 1.

            if (!string.IsNullOrEmpty(ArrRow[4]))
            {
                model.ReadingTime = GPFunction.DecodeDateTime(
                    Convert.ToInt32(ArrRow[4]), default(DateTime));
            }

            //2.人员
            if (!string.IsNullOrEmpty(ArrRow[1]))
            {
                model.Pin2 = Int32.Parse(ArrRow[1]);
            }
            else
            {
                // Field 1 was empty, so the warning shows whatever Pin2 the model already held,
                // since it was not overwritten.
                warningMsg = string.Format("{0}({1})", SysDialogs.GetText("SPersonnel"), model.Pin2);
                warningMsg = SysDialogs.GetText("SNoneData", warningMsg);
            }

            //3.线路
            if (!string.IsNullOrEmpty(ArrRow[7]))
            {
                model.RouteID = Int32.Parse(ArrRow[7]);
            }

            //4.钥匙卡(钥匙ID)
            if (!string.IsNullOrEmpty(ArrRow[2]))
            {
                model.TagID = Convert.ToInt32(ArrRow[2]);
            }

            //5.读卡器
            if (!string.IsNullOrEmpty(ArrRow[3]))
            {
                model.ReaderID = Convert.ToInt32(ArrRow[3]);
            }

            //6.记录方式  
            if (!string.IsNullOrEmpty(ArrRow[5]) && ArrRow[5].Length < 8)
            {
                model.Events = ArrRow[5];
            }
            else
            {
                model.Events = "0";
            }

            //7.巡检计划ID
            model.PlanID = 0;

            //8.巡检，IO控制及验证方式
            if (ArrRow.Length < 13 || (ArrRow.Length >= 13 && (Convert.ToInt32(ArrRow[8]) == 0)))
            {
                // A value longer than 8 characters is stored as 0 rather than parsed. Shorter
                // values go to Int32.Parse and throw if they are not numeric.
                if (ArrRow[6].Length > 8)
                {
                    model.VSReal = 0;
                }
                else
                {
                    model.VSReal = Int32.Parse(ArrRow[6]);
                }
                //d)Result：为巡检结果，最大值为15时，表示表示巡检结果为记录事件用，则VS_Real无意义
                //e)Flag  工作状态，1表示巡检模式，2表示非巡检模式
                if (ArrRow.Length < 13)
                {
                    // A short row must still have at least 11 fields, or reading field 10 throws.
                    model.Flag = Int32.Parse(ArrRow[10]);
                }
                else
                {
                    model.Flag = Int32.Parse(ArrRow[12]);
                }
               }
            else
            {
                if (ArrRow[9].Length > 8)
                {
                    model.VSReal = 0;
                }
                else
                {
                    model.VSReal = Int32.Parse(ArrRow[9]);
                }
                model.Flag = 2;

            }
            #endregion

            return warningMsg;
        }

        /// <summary>
        /// 目的判断是一台机器，一种机器
        /// </summary>
        /// <param name="iDeviceID"></param>
        public void GetDeviceID(string RecordRow, ref int iDeviceID, ref int iRouteID)
        {
            // Field 0 gives the device ID and field 1 gives the route ID. Either ref argument
            // keeps its incoming value when its field is empty.
            string[] ArrRow = RecordRow.Split(new Char[] { ',', '\r' });

            if (!string.IsNullOrEmpty(ArrRow[0]))
            {
                iDeviceID = Convert.ToInt32(ArrRow[0]);
            }
            if (!string.IsNullOrEmpty(ArrRow[1]))
            {
                iRouteID = Convert.ToInt32(ArrRow[1]);
            }
        }

        /// <summary>
        /// 2012年12月29日 9:22
        /// </summary>
        public void ClearPin2Name()
        {
            dctPin2Name.Clear();
        }

        /// <summary>
        /// 2012年12月29日 9:22
        /// 获取人员数量
        /// </summary>
        /// <returns></returns>
        public int GetPin2NameCount()
        {
            return dctPin2Name.Count;
        }

        /// <summary>
        /// 2012年12月29日 9:22
        /// </summary>
        public void InitPin2Name()
        {
            // Loads only when the dictionary is empty, so ClearPin2Name must be called first to
            // reload it. Entries are keyed by UserID and store Pin2 as the card ID. Users with
            // UserID 0 are skipped, and for a repeated UserID the first one is kept.
            if (dctPin2Name.Count <= 0)
            {
                OBMEVAN.Data.GPBLL.GP_User bll = new OBMEVAN.Data.GPBLL.GP_User(MainForm._ia);

                List<OBMEVAN.Data.GPModel.GP_User> modeList = bll.GetHisModelList(string.Empty);
                if (modeList != null && modeList.Count > 0)
                {
                    for (int i = 0; i < modeList.Count; i++)
                    {
                        if (modeList[i].UserID != 0 &&
                            !dctPin2Name.ContainsKey(modeList[i].UserID))
                        {
                            CardInfo cardInfo = new CardInfo();
                            cardInfo.ID = modeList[i].Pin2;
                            cardInfo.Name = modeList[i].Name;
                            dctPin2Name.Add(modeList[i].UserID, cardInfo);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取记录行信息
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strRow"></param>
        /// <returns></returns>
        public string GetRowInfo(string strTable, string strRow)
        {
            string strInfo = string.Empty;
            // Any table name not listed gives an empty string. Showing "user" rows fills
            // dctPin2Name, which the "template" case then uses to add names.
            switch (strTable)
            {
                case "user":
                    strInfo = GetUserInfo(strRow);
                    break;
                case "template":
                    strInfo = GetTemplate(strRow);
                    break;
                case "route":
                    strInfo = GetRouteInfo(strRow);
                    break;
                case "routetag":
                    strInfo = GetTagInfo(strRow);
                    break;
                case "event":
                    strInfo = GetEventInfo(strRow);
                    break;
            }
            return strInfo;
        }

        /// <summary>
        /// Maps a user ID to the CardInfo (ID and name) of that user. InitPin2Name and GetUserInfo
        /// fill it, GetTemplate reads it, and ClearPin2Name empties it.
        /// </summary>
        Dictionary<int, CardInfo> dctPin2Name = new Dictionary<int, CardInfo>();
        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="strRow"></param>
        /// <returns>字符串</returns>
        private string GetUserInfo(string strRow)
        {
            string strInfo = string.Empty;
            string[] ArrRow = strRow.Split(new Char[] { ',', '\r' });
            if (!string.IsNullOrEmpty(ArrRow[0]))
            {
                // Field 0 is the dictionary key. Field 3 is both shown as ID and stored as the
                // card ID. Field 1 is the name and field 2 the card number. Int32.Parse throws if
                // field 0 or field 3 is not numeric.
                int iUserID = Int32.Parse(ArrRow[0]);

                strInfo = "ID=" + ArrRow[3];
                strInfo = strInfo + ", Name=" + ArrRow[1];
                strInfo = strInfo + ", CardNo=" + ArrRow[2];
                // Adds only users not yet known, so the same row shown twice does not throw. An
                // earlier entry from InitPin2Name is kept.
                if (!dctPin2Name.ContainsKey(iUserID))
                {
                    CardInfo cardInfo = new CardInfo();
                    cardInfo.ID = Int32.Parse(ArrRow[3]);
                    cardInfo.Name = ArrRow[1];
                    dctPin2Name.Add(iUserID, cardInfo);
                }
            }
            return strInfo;
        }

        /// <summary>
        /// 获取人员指纹数据,SDK的内容为保护状态，不可查看
        /// </summary>
        /// <param name="strRow"></param>
        /// <returns>字符串</returns>
        private string GetTemplate(string strRow)
        {
            string strInfo = string.Empty;
            string[] ArrRow = strRow.Split(new Char[] { ',', '\r' });
            if (!string.IsNullOrEmpty(ArrRow[1]))
            {
                // Field 1 is looked up as the user ID. An unknown ID shows the raw "UserID=" value
                // instead of the stored ID and name. Field 2 is appended as the finger number.
                int iUserID= Int32.Parse(ArrRow[1]);
                if (dctPin2Name.ContainsKey(iUserID))
                {
                    strInfo = "ID=" + dctPin2Name[iUserID].ID.ToString();
                    strInfo = strInfo + ", Name=" + dctPin2Name[iUserID].Name;
                }
                else
                {
                    strInfo = "UserID=" + ArrRow[1];
                }
                strInfo = strInfo + ", FingerID=" + ArrRow[2];
            }
            return strInfo;
        }

        /// <summary>
        /// 获取路线信息
        /// </summary>
        /// <param name="strRow"></param>
        /// <returns>字符串</returns>
        private string GetRouteInfo(string strRow)
        {
            string strInfo = string.Empty;
            string[] ArrRow = strRow.Split(new Char[] { ',', '\r' });
            // Fields 0 to 2 are shown in order as ID, name and the OrderlySet value. The row must
            // have at least 3 fields.
            strInfo = "ID=" + ArrRow[0];
            strInfo = strInfo + ", Name=" + ArrRow[1];
            strInfo = strInfo + ", OrderlySet=" + ArrRow[2];
            return strInfo;
        }

        /// <summary>
        ///  获取钥匙数据
        /// </summary>
        /// <param name="strRow"></param>
        /// <returns>字符串</returns>
        private string GetTagInfo(string strRow)
        {
            string strInfo = string.Empty;
            string[] ArrRow = strRow.Split(new Char[] { ',', '\r' });
            // In tag rows the name is field 2 and the card number is field 1, the reverse of the
            // order in event rows.
            strInfo = "ID=" + ArrRow[0];
            strInfo = strInfo + ", Name=" + ArrRow[2];
            strInfo = strInfo + ", CardNo=" + ArrRow[1];
            strInfo = strInfo + ", RouteID=" + ArrRow[3];
            return strInfo;
        }

        /// <summary>
        /// 获取事件
        /// </summary>
        /// <param name="strRow"></param>
        /// <returns>字符串</returns>
        private string GetEventInfo(string strRow)
        {
            string strInfo = string.Empty;
            string[] ArrRow = strRow.Split(new Char[] { ',', '\r' });
            // Fields 0 to 3 are shown in order. The row must have at least 4 fields.
            strInfo = "ID=" + ArrRow[0];
            strInfo = strInfo + ", Name=" + ArrRow[1];
            strInfo = strInfo + ", CardNo=" + ArrRow[2];
            strInfo = strInfo + ", RouteID=" + ArrRow[3];
            return strInfo;
        }

        //保存调试日志//2013-8-21
        public string m_tabName="";
        /// <summary>
        /// Along with m_tabName, holds the table, data and option of the last failed sync. They are
        /// written only when Program.m_bShowDebug is set, and are otherwise left as they were.
        /// </summary>
        public string m_Data="";
        public string m_Option="";
    }
}
