/*
 * Holds one task; StartTime and FinishTime are plain DateTime, Weeks is a string, and
 * IGP_Task.Delete needs RouteID and TaskID together.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 任务 (GP_Task)
    /// </summary>
    public class GP_Task
    {
        public int TaskID { get; set; }
        public int RouteID { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime FinishTime { get; set; }
        public bool OutOfDay { get; set; }
        public string Weeks { get; set; }
        public int Flag { get; set; }
    }
}
