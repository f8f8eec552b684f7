/*
 * Holds one action log entry; action_time is a plain DateTime, so an unset entry reads as
 * DateTime.MinValue, and the ids and action_flag default to 0.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 操作日志 (action_log)
    /// </summary>
    public class ActionLog
    {
        public int id { get; set; }
        public DateTime action_time { get; set; }
        public int user_id { get; set; }
        public int content_type_id { get; set; }
        public int object_id { get; set; }
        public string object_repr { get; set; }
        public int action_flag { get; set; }
        public string change_message { get; set; }
    }
}
