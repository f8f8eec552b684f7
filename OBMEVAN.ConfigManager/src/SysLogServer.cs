/*
 * Buffers timestamped log lines in a shared StringBuilder and appends them to an hourly text file
 * under a Logs folder beside the executable. LogFile picks the path and recomputes it when the
 * hour changes.
 */
namespace OBMEVAN.ConfigManager
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    public class SysLogServer
    {
        private static DateTime m_lastDate = DateTime.Now;
        private static string m_logFile = string.Empty;
        private static StringBuilder sb = new StringBuilder();

        protected static string LogFile
        {
            get
            {
                // The path is rebuilt on first use or when the current hour differs from the last
                // recorded one. For example, at 9 o'clock it becomes Logs, then a day-of-month
                // folder, then ex09.txt.
                if ((DateTime.Now.Hour != m_lastDate.Hour) || string.IsNullOrEmpty(m_logFile))
                {
                    m_lastDate = DateTime.Now;
                    DirectoryInfo info = new DirectoryInfo(Path.GetDirectoryName(Application.ExecutablePath) + @"\Logs");
                    if (!info.Exists)
                    {
                        info.Create();
                    }
                    info = new DirectoryInfo(info.FullName + @"\" + m_lastDate.Day.ToString(""));
                    if (!info.Exists)
                    {
                        info.Create();
                    }
                    m_logFile = info.FullName + @"\ex" + m_lastDate.Hour.ToString("00") + ".txt";
                    // A file already at the new path is deleted, so each hour's file starts empty
                    // when it is first chosen.
                    if (File.Exists(m_logFile))
                    {
                        File.Delete(m_logFile);
                    }
                }
                return m_logFile;
            }
        }

        public static void WriteLog(string msg)
        {
            WriteLog(msg, false);
        }

        public static void WriteLog(string msg, bool issave)
        {
            sb.Append(DateTime.Now.ToString() + " " + msg + "\r\n");
            // 0x3e8 is 1000 characters; shorter buffers wait in memory until a later call crosses
            // that size or passes issave true.
            if ((sb.Length > 0x3e8) || issave)
            {
                // The buffer is reset only after a successful write. If writing throws, the
                // exception is swallowed and the text stays buffered for the next flush.
                try
                {
                    string logFile = LogFile;
                    FileInfo info = new FileInfo(logFile);
                    StreamWriter writer = new StreamWriter(info.FullName, true, Encoding.UTF8);
                    writer.Write(sb.ToString());
                    writer.Flush();
                    writer.Close();
                    writer = null;
                    sb = new StringBuilder();
                }
                catch
                {
                }
            }
        }
    }
}
