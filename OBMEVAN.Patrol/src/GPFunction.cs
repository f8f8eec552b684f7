/*
 * Static helpers for the patrol application. They pack times and dates into integers and back, and
 * provide small string and number utilities, a binary deep copy, directory permission setup and
 * patrol timing rules. Most of the code runs the checkbox-selection and delete workflow for
 * DevExpress GridViews whose data source is a DataTable with a "Checked" column. The grid helpers
 * keep shared state on the controls themselves: GridControl.Tag holds the checked-row count as
 * integer text, GridView.Tag says whether every visible row is checked, and the Checked column's
 * ImageIndex shows 0 for all checked and 1 otherwise. DevGridViewClick and ColumnFilterChanged
 * keep the count current, SetColumnHeaderChecked turns it into header state, and
 * DeleteDataViewRecord walks the sorted indexes from GetCheckedRows from last to first and adjusts
 * the count afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using System.Data;
using OBMEVAN.Utils;
using OBMEVAN.ConfigManager;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace OBMEVAN.Patrol
{
    public class GPFunction
    {
        /// <summary>
        /// 给程序添加NTFS分区下目录的完全控制权限
        /// </summary>
        /// <param name="path">需要添加权限的目录</param>
        public static void AddNTFSDirPermissions(string path)
        {
            // Grants the built-in group of signed-in Windows accounts full control of the
            // directory; the process must be allowed to change the directory's access list, or
            // GetAccessControl or SetAccessControl throws.
            System.IO.DirectoryInfo Dir = new System.IO.DirectoryInfo(path);
            System.Security.AccessControl.DirectorySecurity DirSecurity = Dir.GetAccessControl();
            // ContainerInherit plus ObjectInherit with PropagationFlags.None makes the rule apply
            // to the folder itself and be inherited by every subfolder and file under it.
            System.Security.AccessControl.FileSystemAccessRule FsRule = new System.Security.AccessControl.FileSystemAccessRule("Authenticated Users", System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit, System.Security.AccessControl.PropagationFlags.None, System.Security.AccessControl.AccessControlType.Allow);
            // AddAccessRule only changes the in-memory security descriptor; nothing reaches the
            // disk until SetAccessControl on the next line writes it back.
            DirSecurity.AddAccessRule(FsRule);
            Dir.SetAccessControl(DirSecurity);
        }

        /// <summary>
        /// Created once during type initialization with whatever MainForm._ia holds at that moment,
        /// so that object must be ready before any static member of this class is first used;
        /// GetCurrentTime reads through it.
        /// </summary>
        static OBMEVAN.Data.GPBLL.GP_Config ConfigBll = new OBMEVAN.Data.GPBLL.GP_Config(OBMEVAN.Patrol.MainForm._ia);
        /// <summary>
        /// 获取当前时间
        /// </summary>
        public static DateTime GetCurrentTime()
        {
            // The time text comes from GP_Config rather than the local clock, so every caller gets
            // the value GetCurrentDateTime reports.
            string sTime = ConfigBll.GetCurrentDateTime();
            return GetCurrentTime(sTime);
        }
        /// <summary>
        /// 根据字符串获取时间
        /// </summary>
        /// <param name="sTime">时间字符串</param>
        /// <returns></returns>
        public static DateTime GetCurrentTime(string sTime)
        {
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read; CheckTimeFmt reports failure instead of throwing.
            return DateTime.Parse(sTime);
        }

        /// <summary>
        /// 编码时间(字段[HHMMSS])
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static int EncodeTime(DateTime t)
        {
            // Seconds since midnight, 0 to 86399. Example: 10:30:15 gives (10*60+30)*60+15 =
            // 37815, which DecodeTime turns back into "10:30:15".
            return (t.Hour * 60 + t.Minute) * 60 + t.Second;
        }
        /// <summary>
        /// EncodeDateTime
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static int EncodeDateTime(DateTime t)
        {
            // Packs a day number times 86400 plus seconds of the day, treating every month as 31
            // days and keeping only the last two digits of the year. Example: year digits 01,
            // month 1, day 1, 00:00:05 gives ((1*12+0)*31+0)*86400+5 = 32140805. Each year step
            // adds 32,140,800, so from year digits 66 on the product passes int.MaxValue and wraps
            // in an unchecked context.
            return ((((t.Year % 100) * 12 + (t.Month - 1)) * 31 + t.Day - 1) * 86400) + ((t.Hour * 60 + t.Minute) * 60 + t.Second);
        }

        /// <summary>
        /// 解析时间
        /// </summary>
        /// <param name="t"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static string DecodeTime(int t, string ts)
        {
            // Peels the packed value apart from the smallest unit up by modulo and division,
            // mirroring EncodeDateTime. Only hours, minutes and seconds reach the output, so
            // values from both EncodeTime and EncodeDateTime decode to the time of day.
            int Hour, Minute;
            int Second = t % 60; t /= 60;
            Minute = t % 60; t /= 60;
            Hour = t % 24; t /= 24;
            int Day = t % 31; t /= 31;
            int Month = t % 12; t /= 12;

            string str = "";

            try
            {
                // D2 pads each part to two digits. The catch falls back to "00:00:00". Because ts
                // is a by-value copy, the finally block only sets what is returned: the caller's
                // variable is untouched and the incoming ts never appears in the result.
                str = string.Format("{0:D2}:{1:D2}:{2:D2}", Hour, Minute, Second);
            }
            catch (Exception ex)
            {
                str = "00:00:00";
            }
            finally
            {
                ts = str;
            }

            return ts;
        }

        /// <summary>
        /// 解析日期时间
        /// </summary>
        /// <param name="t"></param>
        /// <param name="ts"></param>
        /// <returns></returns>
        public static DateTime DecodeDateTime(int t, DateTime ts)
        {
            // Inverse of EncodeDateTime: day and month were stored zero-based, so 1 is added back,
            // and the two-digit year is placed in the 2000s. Example: 32140805 gives seconds 5,
            // day index 0, month index 0 and year digits 1, so January 1 of year 2001 at 00:00:05.
            int Hour, Minute, Day, Month, Year;
            int Second = t % 60; t /= 60;
            Minute = t % 60; t /= 60;
            Hour = t % 24; t /= 24;
            Day = (t % 31) + 1; t /= 31;
            Month = (t % 12) + 1; t /= 12;
            Year = t + 2000;

            // ts only seeds dtTime; the try and the catch both overwrite it, so the result is
            // either the decoded moment or the fixed fallback, never the argument.
            DateTime dtTime = ts;
            try
            {
                // The constructor throws ArgumentOutOfRangeException for combinations the 31-day
                // packing allows but the calendar does not, such as day 31 in a 30-day month or
                // day 30 in February, and for negative inputs; those land in the catch.
                dtTime = new DateTime(Year, Month, Day, Hour, Minute, Second);
            }
            catch (Exception ex)
            {
                // Fixed fallback value returned for any packed value that does not form a valid
                // calendar moment.
                dtTime = new DateTime(1970, 1, 1, 1, 1, 1);
            }
            finally
            {
                ts = dtTime;
            }

            return ts;
        }

        /// <summary>
        /// 检查日期时间格式
        /// </summary>
        /// <param name="sTime">时间"yy-MM-dd"</param>
        /// <param name="dtTime">解析出的时间</param>
        /// <returns></returns>
        public static bool CheckTimeFmt(string sTime, out DateTime dtTime)
        {
            // A fresh DateTimeFormatInfo carries invariant-culture settings, and only its short
            // date pattern is replaced, so the parse does not depend on the machine's regional
            // settings.
            System.Globalization.DateTimeFormatInfo DTFI = new System.Globalization.DateTimeFormatInfo();
            DTFI.ShortDatePattern = "yy-MM-dd HH:mm:ss";
            // TryParse returns false instead of throwing; on failure dtTime is DateTime.MinValue.
            return System.DateTime.TryParse(sTime, DTFI, System.Globalization.DateTimeStyles.None, out dtTime);
        }

        /// <summary>
        /// 类似三目运算符
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="iTrue"></param>
        /// <param name="iFalse"></param>
        /// <returns></returns>
        public static int ifthen(bool exp, int iTrue, int iFalse)
        {
            // Unlike the ?: operator, both candidate values are evaluated at the call site before
            // the choice is made.
            if (exp)
            {
                return iTrue;
            }

            return iFalse;
        }

        /// <summary>
        /// 类似三目运算符
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="strTrue"></param>
        /// <param name="strFalse"></param>
        /// <returns></returns>
        public static string ifthen(bool exp, string strTrue, string strFalse)
        {
            // String overload with the same rule; either argument may be null and is returned as
            // is.
            if (exp)
            {
                return strTrue;
            }

            return strFalse;
        }

        /// <summary>
        /// 排序数组
        /// </summary>
        /// <param name="list">数组</param>
        /// <param name="bAsc">正序(true) 倒序(false)</param>
        public static void SortArray(int[] list, bool bAsc = true)
        {
            // Sorts in place; GetCheckedRows relies on the default bAsc of true to return
            // ascending indexes.
            if (bAsc)
            {
                SortAsc(list);
            }
            else
            {
                SortDesc(list);
            }
        }

        /// <summary>
        /// 正序
        /// 通过选择法
        /// </summary>
        /// <param name="list">数组</param>
        static private void SortAsc(int[] list)
        {
            // Selection sort: each pass finds the smallest value in list[i..] and swaps it into
            // position i, taking O(n²) comparisons. Arrays of length 0 or 1 skip the loop.
            // Example: [3,1,2] becomes [1,3,2] after i=0 and [1,2,3] after i=1.
            for (int i = 0; i < list.Length - 1; i++)
            {
                int minindex = i;
                for (int j = i + 1; j < list.Length; j++)
                {
                    if (list[j] < list[minindex])
                    {
                        minindex = j;//得到最小值的下标
                    }
                }
                // The swap also runs when minindex equals i, which leaves the element in place.
                int temp = list[minindex];//两个数交换位置
                list[minindex] = list[i];
                list[i] = temp;
            }
        }
        /// <summary>
        /// 倒序
        /// 通过选择法
        /// </summary>
        /// <param name="list">数组</param>
        static private void SortDesc(int[] list)
        {
            // Same selection sort with the comparison reversed.
            for (int i = 0; i < list.Length - 1; i++)
            {
                // The same passes pick the largest remaining value, so [1,3,2] becomes [3,1,2] and
                // then [3,2,1].
                int maxIndex = i;
                for (int j = i + 1; j < list.Length; j++)
                {
                    if (list[j] > list[maxIndex])
                    {
                        maxIndex = j;//得到最大值的下标
                    }
                }
                int temp = list[maxIndex];//两个数交换位置
                list[maxIndex] = list[i];
                list[i] = temp;
            }
        }

        /// <summary>
        /// 获取字符串字节长度(中文计算为2个字符长度)
        /// </summary>
        /// <param name="source">字符串</param>
        /// <returns></returns>
        public static int GetBytesLength(string source)
        {
            // Null or empty text gives 0. Otherwise the trimmed text is measured in the system
            // default encoding, which on .NET Framework is the ANSI code page, so under a
            // double-byte code page a Chinese character counts 2 and an ASCII character counts 1.
            int iLen = 0;
            if (!string.IsNullOrEmpty(source))
            {
                // Because of Trim, whitespace-only text measures 0, so a single space passed in by
                // GetSubString costs nothing.
                iLen = System.Text.Encoding.Default.GetByteCount(source.Trim());
            }

            return iLen;
        }

        /// <summary>
        /// 判断是不是为双字节字符
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static bool IsTwoBytesChar(string source)
        {
            // True whenever the trimmed text encodes to exactly two bytes, which covers one
            // double-byte character but also two single-byte characters such as "ab".
            return GetBytesLength(source) == 2;
        }

        /// <summary>
        /// 获取截取的字符串(中文算2个字符)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string GetSubString(string source, int len)
        {
            // Returns the longest leading run whose byte count stays within len, using the
            // per-character measure of GetBytesLength; null or empty input gives an empty string.
            string sCopy = string.Empty;
            if (!string.IsNullOrEmpty(source))
            {
                // The byte budget is measured on the trimmed text, but the cut below
                // (source.Substring) is applied to the untrimmed source. With leading spaces, the
                // returned prefix is shifted by that many characters.
                string sTemp = source.Trim();

                int iLen = 0;
                int iCopyLen = sTemp.Length;
                // Each character is measured on its own, so a space trims to empty and costs 0
                // bytes.
                for (int i = 0; i < sTemp.Length; i++)
                {
                    string sChar = sTemp.Substring(i, 1);
                    int iCharBytesLen = GetBytesLength(sChar);
                    // Stops at the first character that would push the total past len. Example
                    // with 2-byte Chinese: source "ab中文" and len 5 give a→1, b→2, 中→4; 文 would
                    // make 6 > 5, so iCopyLen is 3 and the result is "ab中". If nothing overflows,
                    // iCopyLen stays at the trimmed length. A len of 0 or less gives an empty
                    // string.
                    if (iLen + iCharBytesLen > len)
                    {
                        iCopyLen = i;
                        break;
                    }

                    iLen += iCharBytesLen;
                }

                sCopy = source.Substring(0, iCopyLen); ;
            }

            return sCopy;
        }

        /// <summary>
        /// 获取卡号
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetCardNumber(string source)
        {
            // Returns the number text only for values from 1 to 4294967294; anything else,
            // including text that long.Parse rejects, gives an empty string because the catch
            // swallows the exception.
            string sCardNumber = string.Empty;

            if (!string.IsNullOrEmpty(source))
            {
                string sTemp = source.Trim();
                try
                {
                    long iCardNumber = long.Parse(sTemp);
                    if (iCardNumber > 0 && iCardNumber < 4294967295)
                    {
                        // Re-formatting drops leading zeros and a leading plus sign, e.g. " 00123
                        // " becomes "123".
                        sCardNumber = iCardNumber.ToString();
                    }
                }
                catch
                {
                }
            }

            return sCardNumber;
        }

        /// <summary>
        /// 通过正则表达式去掉字符串首尾的非数字字符
        /// </summary>
        /// <param name="source">字符串</param>
        /// <returns></returns>
        public static string TrimNoDigit(string source)
        {
            // The pattern is only ever applied to a single character, so it simply tests whether
            // that character is an ASCII digit 0-9.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^[0-9]");
            // Strips non-digit characters first from the front and then from the back, one at a
            // time, leaving inner characters alone. Example: "#12a3;" becomes "12a3". Text with no
            // digits ends up empty, and null comes back as null because both loops are skipped.
            string sResult = source;
            //前面
            while (!string.IsNullOrEmpty(sResult))
            {
                if (!regex.IsMatch(sResult.Substring(0, 1)))
                {
                    sResult = sResult.Remove(0, 1);
                }
                else
                {
                    break;
                }
            }

            //后面
            while (!string.IsNullOrEmpty(sResult))
            {
                if (!regex.IsMatch(sResult.Substring(sResult.Length - 1, 1)))
                {
                    sResult = sResult.Remove(sResult.Length - 1, 1);
                }
                else
                {
                    break;
                }
            }

            return sResult;
        }

        /// <summary>
        /// 提取两个字符串之间的文本
        /// </summary>
        /// <param name="source"></param>
        /// <param name="sStart"></param>
        /// <param name="sEnd"></param>
        /// <returns></returns>
        public static string CopyString(string source, string sStart, string sEnd)
        {
            // Returns the text after the first sStart up to the next sEnd. Example: ("x[ab]y]",
            // "[", "]") gives "ab". If no sEnd follows the start marker, the rest of the string is
            // returned; if sStart is absent, the result is empty.
            string sCopy = string.Empty;

            // An empty sStart is found at index 0, so the search for sEnd then covers the whole
            // source.
            int iStart = source.IndexOf(sStart);
            if (iStart >= 0)
            {
                sCopy = source.Substring(iStart + sStart.Length);
                int iEnd = sCopy.IndexOf(sEnd);
                if (iEnd >= 0)
                {
                    sCopy = sCopy.Substring(0, iEnd);
                }
            }

            return sCopy;
        }

        /// <summary>
        /// 统计字符串出现的次数
        /// </summary>
        /// <param name="input"></param>
        /// <param name="findstr"></param>
        /// <param name="ignoreCase"></param>
        /// <returns></returns>
        public static int ContainStringCount(string input, string findstr, bool ignoreCase)
        {
            // Counts non-overlapping occurrences: after each hit the search resumes past the whole
            // match, so "aaaa" with "aa" gives 2, not 3. An empty findstr returns 0 here because
            // the loop would otherwise never advance.
            if (string.IsNullOrEmpty(findstr))
            {
                return 0;
            }
            if (ignoreCase)
            {
                // Case-insensitive mode lowercases both strings using the current culture's rules.
                input = input.ToLower();
                findstr = findstr.ToLower();
            }
            int count = 0;
            int index = 0;
            while ((index = input.IndexOf(findstr, index)) >= 0)
            {
                count++;
                index += findstr.Length;
            }
            return count;
        }
        /// <summary>
        /// 深拷贝对象
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>返回用于绑定的副本对象</returns>
        public static object CopyDictionaryData(Object obj)
        {
            //将对象序列化到内存流再反序列化得到副本
            BinaryFormatter binaryFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            // Copies by serializing the whole object graph to memory and reading it back, so the
            // copy shares no references with obj. Every type reached must be marked
            // [Serializable], or Serialize throws SerializationException. The Clone streaming
            // context tells serialization callbacks that the purpose is a copy.
            MemoryStream memStream = new MemoryStream();
            binaryFormatter.Serialize(memStream, obj);
            // Rewinds the stream so Deserialize reads from the first byte written.
            memStream.Position = 0;

            object obj2 = binaryFormatter.Deserialize(memStream);
            memStream.Close();

            return obj2;
        }

        /// <summary>
        /// 删除GridView中选中的记录
        /// </summary>
        /// <param name="sender">GridView</param>
        /// <param name="strTable">表名</param>
        /// <param name="strField">主键字段</param>
        /// <param name="strWhere">附加条件</param>
        /// <param name="iStyle"></param>
        /// <returns></returns>
        public static void DeleteDataViewRecord(object sender, string strTable, string strField, string strWhere = "", int iStyle = 0)
        {
            // The user confirms, then each checked row passes DelteteCheck and
            // GP_Config.GetExistsCount before being marked deleted in the DataTable. The IDs go to
            // the database in batches, and the table is committed or rolled back to match the
            // result. The data source must be a DataTable and GridControl.Tag must hold the
            // checked count.
            GridView gridView = sender as GridView;
            DataTable dataTable = gridView.GridControl.DataSource as DataTable;
            //所有删除的IDList集合
            List<string> lstIDList = new List<string>();
            WaitForm wait = null;

            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    // Data-source indexes of checked rows in ascending order; null when none are
                    // checked, which the next condition treats as no selection.
                    int[] iList = GetCheckedRows(gridView, false);
                    // Since the array is ascending, testing iList[0] tests the smallest index.
                    if (iList != null && iList.Length > 0 && iList[0] >= 0 && iList[0] < dataTable.Rows.Count)
                    {
                        if (SysDialogs.Quese("SIsDeleteSelRecord"))
                        {
                            int iDeleteRecordCount = 0;

                            OBMEVAN.Data.GPBLL.GP_Config bll = new OBMEVAN.Data.GPBLL.GP_Config(MainForm._ia);
                            // The wait form exists only after the user confirms, which is why the
                            // catch tests it for null.
                            wait = WaitForm.Instance;
                            wait.ShowEx();
                            //待删除的ID列表
                            string sIDListDelete = string.Empty;

                            int iLoop = 1;
                            // Walks from the largest index down. DataRow.Delete removes
                            // uncommitted added rows outright, and going backwards keeps the
                            // remaining smaller indexes pointing at the same rows.
                            for (int i = iList.Length - 1; i >= 0; i--)
                            {
                                // Progress runs up to 80 percent over the loop, and 100 is set
                                // after the database call. iLoop advances only for rows that
                                // passed DelteteCheck, so refused rows leave the bar where it is.
                                wait.ShowProgress(iLoop * 80 / iList.Length);

                                // An out-of-range index ends the whole loop rather than skipping
                                // one row; rows already accepted are still deleted below.
                                if (iList[i] < 0 || iList[i] >= dataTable.Rows.Count)
                                {
                                    break;
                                }

                                // The key column must hold integer text, or int.Parse throws into
                                // the catch below.
                                int id = int.Parse(dataTable.Rows[iList[i]][strField].ToString());
                                // A non-empty message means the row is protected: it is only
                                // reported, neither counted nor deleted.
                                string sResult = DelteteCheck(dataTable.Rows[iList[i]], id, strTable);
                                if (!string.IsNullOrEmpty(sResult))
                                {
                                    wait.Infos(sResult);
                                }
                                else
                                {
                                    //检查是否在其他模块被使用
                                    int iResult = bll.GetExistsCount(strTable, id, strWhere);
                                    // Only a usage count of 0 lets the row be deleted; any other
                                    // count is reported as in use by another module.
                                    if (iResult == 0)
                                    {
                                        iDeleteRecordCount++;

                                        //拼接待删除的ID
                                        if (string.IsNullOrEmpty(sIDListDelete))
                                        {
                                            sIDListDelete = id.ToString();
                                        }
                                        else
                                        {
                                            sIDListDelete += "," + id.ToString();
                                        }

                                        //DataTable中删除行
                                        dataTable.Rows[iList[i]].Delete();

                                        //分批保存待删除的ID
                                        if (iDeleteRecordCount % 2000 == 0)
                                        {
                                            // Every 2000 accepted IDs close a batch. Example: 4500
                                            // deletable rows give comma-joined strings of 2000,
                                            // 2000 and 500 IDs, the last added after the loop.
                                            lstIDList.Add(sIDListDelete);
                                            sIDListDelete = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        string sText = SysDialogs.GetText("SUsingInOther");
                                        wait.Infos(string.Format("ID({0}):{1}", id, sText));
                                    }

                                    iLoop++;
                                }
                            }
                            //剩余的ID
                            if (!string.IsNullOrEmpty(sIDListDelete))
                            {
                                lstIDList.Add(sIDListDelete);
                            }

                            //資料庫批量刪除
                            if (lstIDList.Count > 0)
                            {
                                // DeleteList receives all batches in one call. On success a log
                                // entry is saved, the table changes are committed, and the count
                                // in GridControl.Tag drops by the rows removed before the header
                                // is refreshed. On failure RejectChanges restores the rows marked
                                // deleted.
                                if (bll.DeleteList(strTable, strField, lstIDList, strWhere))
                                {
                                    //保存操作日志
                                    OperationLog.SaveOperationLog("", OperationLogTag.FunctionDelete, strTable);

                                    //提交更改
                                    dataTable.AcceptChanges();

                                    //選中行數
                                    gridView.GridControl.Tag = int.Parse(gridView.GridControl.Tag.ToString()) - iDeleteRecordCount;

                                    //刷新列头
                                    SetColumnHeaderChecked(gridView);
                                }
                                else
                                {
                                    //回滚更改
                                    dataTable.RejectChanges();
                                }
                            }

                            // Reached whether or not the database call succeeded; when nothing was
                            // deletable the list is empty and no database call is made.
                            wait.ShowProgress(100);
                            wait.HideEx(false);
                        }
                    }
                    else
                    {
                        SysDialogs.Warning("SNoSelectedRecord");
                    }
                }
                else
                {
                    SysDialogs.Warning("SNoData");
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the database layer, ends the operation with a
                // message; the wait form is hidden only if it was shown.
                if (wait != null)
                {
                    wait.HideEx(false);
                }
                SysDialogs.Except(e.Message);
            }
        }

        /// <summary>
        /// 删除GridView中选中的行(以字段"Checked"为选中标记)
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static void DeleteDataViewRecord(object sender)
        {
            // Removes checked rows from the DataTable only, with no database call and no
            // confirmation, then commits and resets the checked count to 0. Only rows the view
            // currently shows are considered.
            try
            {
                string sTagChecked = "Checked";
                GridView gridView = sender as GridView;
                DataTable dataTable = gridView.GridControl.DataSource as DataTable;

                // gridView is dereferenced (gridView.GridControl.DataSource above) before this null
                // check, so a non-GridView sender throws there instead of being skipped.
                if (gridView != null && gridView.RowCount != 0)
                {
                    DataRow row;
                    int iCountRow = gridView.DataRowCount;
                    // Backward loop over visible rows; each view position is mapped to its
                    // data-source index through GetDataSourceRowIndex before the delete.
                    for (int i = iCountRow - 1; i >= 0; i--)
                    {
                        row = gridView.GetDataRow(i);
                        // The DataRow indexer yields DBNull rather than null for an empty cell;
                        // DBNull's text is empty, so such rows count as unchecked.
                        if (row[sTagChecked] != null)
                        {
                            //是否選中
                            string sChecked = row[sTagChecked].ToString();
                            // Compared case-insensitively because the column holds either a bool,
                            // whose text is "True", or the strings "true"/"false" written by
                            // DevGridViewClick.
                            if (sChecked.ToLower() == "true")
                            {
                                dataTable.Rows[gridView.GetDataSourceRowIndex(i)].Delete();
                            }
                        }
                    }

                    // AcceptChanges turns the deletions into real removals, so the grid no longer
                    // shows them.
                    dataTable.AcceptChanges();

                    // With the count at 0, SetColumnHeaderChecked then shows the not-all-checked
                    // icon.
                    gridView.GridControl.Tag = 0;
                    SetColumnHeaderChecked(gridView);
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// 删除前检查记录是否允许删除
        /// </summary>
        /// <param name="row"></param>
        /// <param name="id"></param>
        /// <param name="strTable"></param>
        /// <returns></returns>
        private static string DelteteCheck(DataRow row, int id, string strTable)
        {
            // Returns a message saying why the row may not be deleted, or an empty string to allow
            // it; tables not listed here are always allowed.
            string sResult = string.Empty;

            switch (strTable)
            {
                //用户
                case "auth_user":
                    // For users, column 1 is compared case-insensitively with "admin", and the
                    // signed-in user cannot delete their own account.
                    if (row[1].ToString().ToLower() == "admin")
                    {
                        sResult = string.Format("ID({0}):{1}", id, SysDialogs.GetTextEx("SCannotDelete", "Sadministrator"));
                    }
                    else if (Operater.SysUserInfo != null && Operater.SysUserInfo.id == id)
                    {
                        sResult = string.Format("ID({0}):{1}", id, SysDialogs.GetTextEx("SCannotDelete", "SSelf"));
                    }
                    break;
                //角色
                case "auth_group":
                    // For roles, the administrator role and the signed-in user's own role are
                    // protected.
                    if (id == Operater.AdminRoleID)
                    {
                        sResult = string.Format("ID({0}):{1}", id, SysDialogs.GetText("SCannotDelete", SysDialogs.GetText("SRole") + "(" + SysDialogs.GetText("Sadministrator") + ")"));
                    }
                    else if (Operater.SysUserInfo != null && Operater.SysUserInfo.RoleID == id)
                    {
                        sResult = string.Format("ID({0}):{1}", id, SysDialogs.GetText("SCannotDelete", SysDialogs.GetText("SRole") + "(" + SysDialogs.GetText("SSelf") + ")"));
                    }
                    break;
                //区域
                case "personnel_area":
                    // For areas, rows whose column 6 holds "-1" or "0" are refused with the
                    // root-area message.
                    if (row[6].ToString() == "-1" ||
                        row[6].ToString() == "0")
                    {
                        sResult = string.Format("ID({0}):{1}", id, SysDialogs.GetText("SCannotDelRootArea"));
                    }
                    break;
                //事件
                case "GP_Event":
                    // For events, only the default event ID is protected.
                    if (id == (int)EventID.DEFAULT_EVENT_ID)
                    {
                        sResult = string.Format("ID({0}):{1}", id, SysDialogs.GetTextEx("SCannotDelete", "SDefaultEvent"));
                    }
                    break;
            }

            return sResult;
        }

        /// <summary>
        /// 获取选中的行索引
        /// 返回第一条选中记录的数据源行索引
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public static int GetCheckedRowID(object sender)
        {
            // Returns the data-source index of the first checked row in the view's current order,
            // which after sorting may not be the lowest index.
            string sTagChecked = "Checked";
            GridView gridView = sender as GridView;

            //数据行索引
            int iRow = -1;

            if (gridView != null && gridView.RowCount != 0)
            {
                DataRow row;
                int iCountRow = gridView.DataRowCount;
                for (int i = 0; i < iCountRow; i++)
                {
                    row = gridView.GetDataRow(i);
                    if (row[sTagChecked] != null)
                    {
                        //是否選中
                        string sChecked = row[sTagChecked].ToString();
                        if (sChecked.ToLower() == "true")
                        {
                            iRow = i;
                            break;
                        }
                    }
                }
            }

            // The view-to-source mapping runs even when nothing was found, so the not-found result
            // is whatever GetDataSourceRowIndex returns for -1; a sender that is not a GridView
            // throws here.
            iRow = gridView.GetDataSourceRowIndex(iRow);

            return iRow;
        }

        /// <summary>
        /// 获取GRIDVIEW中选中行的数据源索引(以字段"Checked"为选中标记)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="bAll">是否获取所有行</param>
        /// <returns></returns>
        public static int[] GetCheckedRows(object sender, bool bAll = false)
        {
            // Collects data-source indexes of checked visible rows, or of every visible row when
            // bAll is true, and sorts them ascending so callers can walk them from the end.
            List<int> rowIndexes = new List<int>();
            string sTagChecked = "Checked";
            GridView gridView = sender as GridView;

            if (gridView != null && gridView.RowCount != 0)
            {
                DataRow row;
                int iCountRow = gridView.DataRowCount;
                for (int i = 0; i < iCountRow; i++)
                {
                    row = gridView.GetDataRow(i);
                    if (row[sTagChecked] != null)
                    {
                        //是否選中
                        string sChecked = row[sTagChecked].ToString();
                        if (bAll || sChecked.ToLower() == "true")
                        {
                            rowIndexes.Add(gridView.GetDataSourceRowIndex(i));
                        }
                    }
                }
            }

            if (rowIndexes.Count > 0)
            {
                int[] arrRowIndexes = rowIndexes.ToArray();
                SortArray(arrRowIndexes);
                return arrRowIndexes;
            }

            // Returns null rather than an empty array when nothing matches, so callers must test
            // for null.
            return null;
        }

        /// <summary>
        /// 获取GRIDVIEW中选中行的指定字段值,以逗号分隔
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="filed">字段名</param>
        /// <returns></returns>
        public static string GetCheckedRows(object sender, string filed)
        {
            // Joins the named field of checked visible rows with commas in view order, e.g. IDs 3,
            // 7 and 9 give "3,7,9". With none checked, or a sender that is not a GridView, the
            // result is empty.
            string ids = string.Empty;
            string sTagChecked = "Checked";
            GridView gridView = sender as GridView;

            if (gridView != null && gridView.RowCount != 0)
            {
                DataRow row;
                int iCountRow = gridView.DataRowCount;
                for (int i = 0; i < iCountRow; i++)
                {
                    row = gridView.GetDataRow(i);
                    if (row[sTagChecked] != null)
                    {
                        //是否選中
                        string sChecked = row[sTagChecked].ToString();
                        if (sChecked.ToLower() == "true")
                        {
                            if (string.IsNullOrEmpty(ids))
                            {
                                // An unknown field name makes the DataRow indexer throw
                                // ArgumentException, which this method does not catch.
                                ids = row[filed].ToString();
                            }
                            else
                            {
                                ids += "," + row[filed].ToString();
                            }
                        }
                    }
                }
            }

            return ids;
        }

        /// <summary>
        /// 设置選中的DataRow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="row">DataRow</param>
        public static void SetFocusDataRow(object sender, DataRow row)
        {
            GridView gridView = sender as GridView;

            // Rows.IndexOf gives the row's data-source index, and GetRowHandle converts it to the
            // view's row handle, which differs once the view is sorted or filtered.
            int rowidx = (gridView.GridControl.DataSource as DataTable).Rows.IndexOf(row);

            rowidx = gridView.GetRowHandle(rowidx);

            // Selecting and focusing both run, so the row is highlighted and also becomes the
            // current row.
            gridView.SelectRow(rowidx);
            gridView.FocusedRowHandle = rowidx;
        }

        /// <summary>
        /// 设置選中的DataRow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="iRow">DataRow的行索引</param>
        public static void SetFocusDataRow(object sender, int iRow)
        {
            GridView gridView = sender as GridView;

            // iRow is a data-source index, not a view position.
            int rowidx = gridView.GetRowHandle(iRow);

            gridView.SelectRow(rowidx);
            gridView.FocusedRowHandle = rowidx;
        }
        /// <summary>
        /// 更新列头的選中状態
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value">說明:-1,更新選中狀態,0全不選,1全選</param>
        public static void SetColumnHeaderChecked(object sender, int value = -1)
        {
            // With value -1, the count in GridControl.Tag is compared with the visible row count.
            // Equal counts with at least one row mean all are checked: GridView.Tag becomes true
            // and the header shows image 0; otherwise false and image 1. An explicit value maps 1
            // to image 0 and 0 to image 1 via (value + 1) % 2, without touching GridView.Tag.
            string sTagChecked = "Checked";
            GridView gridView = sender as GridView;

            if (value == -1)
            {
                // A missing count is treated as 0 so the parse below has text to read.
                if (gridView.GridControl.Tag == null)
                {
                    gridView.GridControl.Tag = 0;
                }

                // Example: 5 visible rows with Tag 5 gives the all-checked state; Tag 4, or no
                // rows at all, gives the other state.
                if (gridView.DataRowCount == int.Parse(gridView.GridControl.Tag.ToString()) && gridView.RowCount != 0)
                {
                    gridView.Tag = true;
                    gridView.Columns[sTagChecked].ImageIndex = 0;
                }
                else
                {
                    gridView.Tag = false;
                    gridView.Columns[sTagChecked].ImageIndex = 1;
                }
            }
            else
            {
                gridView.Columns[sTagChecked].ImageIndex = (value + 1) % 2 ;
            }
        }
        /// <summary>
        /// 过滤条件改变后重新统计选中行数并更新列头
        /// </summary>
        /// <param name="sender"></param>
        public static void ColumnFilterChanged(object sender)
        {
            // Filtering changes which rows DataRowCount covers, so the checked count is rebuilt
            // from the visible rows and stored in GridControl.Tag before the header is refreshed.
            string sTagChecked = "Checked";
            GridView gridView = sender as GridView;

            int iCountChecked = 0;
            DataRow row;
            int iCountRow = gridView.DataRowCount;
            for (int i = 0; i < iCountRow; i++)
            {
                row = gridView.GetDataRow(i);
                if (row != null)
                {
                    object obj = row[sTagChecked];
                    if (obj != null)
                    {
                        //是否選中
                        if (obj.ToString().ToLower() == "true")
                        {
                            iCountChecked++;
                        }
                    }
                }
            }

            gridView.GridControl.Tag = iCountChecked;

            SetColumnHeaderChecked(sender);
        }

        /// <summary>
        /// devexpress的GridView单击事件,处理选中列的勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>True表示点击了选中列的列头,False表示其他</returns>
        public static bool DevGridViewClick(object sender)
        {
            // A click on the Checked header toggles every visible row, and a click in a Checked
            // cell toggles that row. The count in GridControl.Tag and the all-checked flag in
            // GridView.Tag are updated to match. Returns true only for a header click.
            string sTagChecked = "Checked";
            GridView gridView = sender as GridView;

            bool bResult = false;

            int iSelected = 0;
            if (gridView != null)
            {
                if (gridView.GridControl.Tag != null)
                {
                    // The checked count is read before the click and written back at the end
                    // (gridView.GridControl.Tag = iSelected). Tag must hold an integer text, or the
                    // parse throws.
                    iSelected = int.Parse(gridView.GridControl.Tag.ToString());
                }

                //强制结束当前编辑
                gridView.PostEditor();

                // Reads the cursor position at handling time and converts it to grid coordinates,
                // so the hit test reflects where the pointer is when this runs.
                Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
                GridHitInfo hi = gridView.CalcHitInfo(pt);

                if (hi != null && hi.Column != null && gridView.RowCount != 0)
                {
                    if (hi.Column.FieldName == sTagChecked)
                    {
                        #region 選中按鈕
                        // Header hit: the new state is the opposite of GridView.Tag, with an
                        // absent flag counting as false. It is written as a bool to every visible
                        // row, and the count becomes either all visible rows or 0.
                        if (hi.InColumn && hi.RowHandle < 0)
                        {
                            bool bTag = false;
                            if (gridView.Tag != null)
                            {
                                if (gridView.Tag.ToString().ToLower() == "true")
                                {
                                    bTag = true;
                                }
                                else
                                {
                                    bTag = false;
                                }
                            }

                            DataRow row;
                            int iCountRow = gridView.DataRowCount;
                            for (int i = 0; i < iCountRow; i++)
                            {
                                row = gridView.GetDataRow(i);
                                if (row != null)
                                {
                                    row[sTagChecked] = !bTag;
                                }
                            }
                            gridView.Tag = !bTag;
                            if (!bTag)
                            {
                                hi.Column.ImageIndex = 0;

                                //全選
                                iSelected = gridView.DataRowCount;
                            }
                            else
                            {
                                hi.Column.ImageIndex = 1;

                                //全不選
                                iSelected = 0;
                            }
                            bResult = true;
                        }
                        #endregion
                        //单行选中
                        else if (hi.InRowCell && hi.RowHandle >= 0)
                        {
                            // Cell hit on a data row: the value is flipped and stored as the
                            // string "true" or "false", and the count moves by one.
                            DataRow row = gridView.GetDataRow(hi.RowHandle);
                            if (row != null)
                            {
                                object obj = row[sTagChecked];
                                if (obj != null)
                                {
                                    //是否選中
                                    if (obj.ToString().ToLower() == "true")
                                    {
                                        //取消選择
                                        row[sTagChecked] = "false";
                                        // Unchecking any row ends the all-checked state, so a true
                                        // flag is cleared and the header switches to image 1.
                                        iSelected--;
                                        if (gridView.Tag != null)
                                        {
                                            if (gridView.Tag.ToString().ToLower() == "true")
                                            {
                                                gridView.Tag = false;
                                                //更新列头图标
                                                gridView.Columns[sTagChecked].ImageIndex = 1;
                                            }
                                        }
                                        else
                                        {
                                            //取消選择
                                            gridView.Tag = false;
                                        }
                                    }
                                    else//是否選中
                                    {
                                        //設置選择
                                        row[sTagChecked] = "true";
                                        iSelected++;
                                        // Checking the last unchecked row sets the all-checked
                                        // state. Example: 5 visible rows with a count of 4;
                                        // checking the fifth makes the count 5, and the header
                                        // shows image 0.
                                        if (iSelected == gridView.DataRowCount)
                                        {
                                            //設置選择
                                            gridView.Tag = true;
                                            //更新列头图标
                                            gridView.Columns[sTagChecked].ImageIndex = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Written back whether or not the click hit the Checked column, so other clicks
                // leave the count unchanged.
                gridView.GridControl.Tag = iSelected;
            }

            return bResult;
        }

        /// <summary>
        /// devexpress的GridView双击事件判断
        /// </summary>
        /// <param name="sender"></param>
        /// <returns>True表示不处理双击(未点击在数据行或点击了选中列),False表示点击在数据行上</returns>
        public static bool DevGridViewDoubleClick(object sender)
        {
            // Returns true to tell the caller to ignore the double-click: the pointer is outside
            // any column, on the Checked column, on a header or other non-row area, or the view
            // has no rows. Returns false only for a data-row cell in another column.
            GridView gridView = sender as GridView;

            bool bResult = false;

            if (gridView != null)
            {
                //强制结束当前编辑
                gridView.PostEditor();

                Point pt = gridView.GridControl.PointToClient(Control.MousePosition);
                GridHitInfo hi = gridView.CalcHitInfo(pt);

                if (hi == null || hi.Column == null)
                {
                    bResult = true;
                }
                else if (hi.Column.FieldName == "Checked")
                {
                    bResult = true;
                }
                else if (hi.RowHandle < 0)
                {
                    bResult = true;
                }
                else if (gridView.RowCount <= 0)
                {
                    bResult = true;
                }
            }

            return bResult;
        }


        /// <summary>
        /// 判断时间段是否超时
        /// </summary>
        /// <param name="StartTime">上班时间</param>
        /// <param name="FinishTime">下班时间</param>
        /// <param name="RoundTime">轮巡时间</param>
        /// <param name="RecordTime">打卡时间</param>
        /// <param name="RoundMin">每个班组轮巡点之间的最大时间差</param>
        /// <param name="BeforeMin">上班前时间</param>
        /// <param name="AfterMin">下班后时间</param>
        /// <returns></returns>
        public static bool TimeIsOver(DateTime StartTime, DateTime FinishTime, DateTime RoundTime, DateTime RecordTime, int RoundMin, int BeforeMin, int AfterMin)
        {
            // Returns false, meaning on time, only when both tests below pass; otherwise true.
            bool isOk = true;

            //排除第一个（因为要设定上下班时间，所以第一个时间点设的非常长）
            if (RoundTime.AddMinutes((RoundMin + AfterMin)) >= RecordTime || RoundMin == 0)
            {
                // First test: the record is no later than RoundTime plus RoundMin plus AfterMin
                // minutes, skipped when RoundMin is 0. Second: it lies between StartTime minus
                // BeforeMin and FinishTime plus AfterMin, inclusive. Example: RoundTime 08:00,
                // RoundMin 10, AfterMin 5, StartTime 08:00, BeforeMin 30, FinishTime 17:00. A
                // record at 08:12 gives false; one at 08:20 fails the first test and gives true.
                if (StartTime.AddMinutes(-BeforeMin) <= RecordTime && FinishTime.AddMinutes((AfterMin)) >= RecordTime)  //排除不在巡更时间内的
                    isOk = false;
            }

            return isOk;
        }

        /// <summary>
        /// 驗證進出時間是否合格
        /// </summary>
        /// <param name="iNeed">當前要求的進出</param>
        /// <param name="iFact">當前實際的進出</param>
        /// <returns></returns>
        public static bool VSIsOK(int iNeed, int iFact)
        {
            // Starts as true, so a required value of NotSet, or any value not listed in the
            // switch, accepts every actual value.
            bool bResult = true;

            switch (iNeed)
            {
                // Failed, In and Out require the actual value to match exactly.
                case (int)InOutType.Failed:
                case (int)InOutType.In:
                case (int)InOutType.Out:
                    bResult = (iNeed == iFact);
                    break;
                case (int)InOutType.InAndOut:
                    // InAndOut accepts either In or Out, but not Failed or NotSet.
                    bResult = (iFact == (int)InOutType.In || iFact == (int)InOutType.Out);
                    break;
                case (int)InOutType.NotSet:
                default:
                    break;
            }

            return bResult;
        }
    }
}
