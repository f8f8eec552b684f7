/*
 * Holds one event; StartTime and FinishTime are nullable, so an event without times keeps null,
 * and EventCard is a string.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 事件 (GP_Event)
    /// </summary>
    public class GP_Event
    {
        public int EventID { get; set; }
        public string EventName { get; set; }
        public string EventCard { get; set; }
        public string Remark { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? FinishTime { get; set; }
    }
}
