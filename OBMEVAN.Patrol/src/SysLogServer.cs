/*
 * Buffers log lines in a static builder and appends them to an hourly UTF-8 text file in a Logs
 * folder beside the executable. WriteLog adds a timestamped line and flushes once the buffer
 * passes 1000 characters or when the caller asks. The LogFile getter picks the file for the
 * current hour.
 */
using System;
using System.Windows.Forms;

using OBMEVAN.ConfigManager;
using System.IO;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 系统日志记录操作类
    /// </summary>
    public class SysLogServer
    {
        #region 成员变量

        /// <summary>
        /// 日志文件名
        /// </summary>
        private static string m_logFile = string.Empty;

        /// <summary>
        /// 日记最前更新时间
        /// </summary>
        private static DateTime m_lastDate = DateTime.Now;

        /// <summary>
        /// 当前日志文件
        /// </summary>
        protected static string LogFile
        {
            get
            {
                // A new path is built on first use or when the hour differs from the last one; at
                // 14:05 on the 3rd it is Logs\3\ex14.txt.
                if (DateTime.Now.Hour != m_lastDate.Hour || string.IsNullOrEmpty(m_logFile))
                {
                    m_lastDate = DateTime.Now;
                    DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\Logs");
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }
                    dir = new DirectoryInfo(dir.FullName + "\\" + m_lastDate.Day.ToString());
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }
                    m_logFile = dir.FullName + "\\ex" + m_lastDate.Hour.ToString("00") + ".txt";
                    // An existing file with that name is deleted, so the hour's log starts empty.
                    if (File.Exists(m_logFile))
                    {
                        File.Delete(m_logFile);
                    }
                }
                return m_logFile;
            }
        }

        /// <summary>
        /// 对日志文件的缓存内容；达到一定大小再刷新到文件中
        /// </summary>
        private static System.Text.StringBuilder sb = new System.Text.StringBuilder();
        #endregion

        #region 类构造函数
        /// <summary>
        /// SysLogServer类构造函数
        /// </summary>
        public SysLogServer()
        {
        }
        #endregion
        #region 日志操作接口
        /// <summary>
        ///  写日志
        /// </summary>
        /// <param name="msg"></param>
        public static void WriteLog(string msg)
        {
            // Without the flag, text stays buffered until it passes 1000 characters.
            WriteLog(msg, false);
        }
        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg">要写的信息</param>
        /// <param name="issave">是否需要立即更新到日志文件</param>
        public static void WriteLog(string msg, bool issave)
        {
            sb.Append(DateTime.Now.ToString() + " " + msg + "\r\n");
            // A failed write is swallowed and the buffer is not reset, so its text is tried again
            // on the next flush.
            if (sb.Length > 1000 || issave)
            {
                try
                {
                    string strLogFile = LogFile;
                    FileInfo LogFileInfo = new FileInfo(strLogFile);
                    StreamWriter sw = new StreamWriter(LogFileInfo.FullName, true, System.Text.Encoding.UTF8);
                    sw.Write(sb.ToString());
                    sw.Flush();
                    sw.Close();
                    sw = null;
                    sb = new System.Text.StringBuilder();
                }
                catch
                { }
            }
        }
        #endregion
    }
}
