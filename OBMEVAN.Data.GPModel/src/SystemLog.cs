/*
 * Holds one system log entry keyed by ID; LogTime is a plain DateTime and LogTag an int, so unset
 * values read as MinValue and 0.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 系统日志 (SystemLog)
    /// </summary>
    public class SystemLog
    {
        public int ID { get; set; }
        public string Operator { get; set; }
        public DateTime LogTime { get; set; }
        public string MachineAlias { get; set; }
        public int LogTag { get; set; }
        public string LogDescr { get; set; }
    }
}
