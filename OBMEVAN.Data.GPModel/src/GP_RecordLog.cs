/*
 * Holds one record row. ReadingTime, PatrolDate, StartTime and FinishTime are plain DateTime, so
 * unset values read as DateTime.MinValue. Events and CardNumber are strings, and PlanID is the int
 * that the IGP_RecordLog Update overloads set by ID or by where text.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 巡更记录 (GP_Record)
    /// </summary>
    public class GP_RecordLog
    {
        public int ID { get; set; }
        public int ReaderID { get; set; }
        public int RouteID { get; set; }
        public int TagID { get; set; }
        public int Pin2 { get; set; }
        public DateTime ReadingTime { get; set; }
        public string Events { get; set; }
        public string Remark { get; set; }
        public string CardNumber { get; set; }
        public int VSNeed { get; set; }
        public int VSReal { get; set; }
        public int PlanID { get; set; }
        public int Flag { get; set; }
        public DateTime PatrolDate { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime FinishTime { get; set; }
    }
}
