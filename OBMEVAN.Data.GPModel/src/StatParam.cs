/*
 * Carries the filter for IGP_RecordLog.GetPlanList and GetList: a DateTime range plus Routes,
 * Pin2s and Events, each held in one string.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 统计查询条件
    /// </summary>
    public class StatParam
    {
        public DateTime StartTime { get; set; }
        public DateTime FinishTime { get; set; }
        public string Routes { get; set; }
        public string Pin2s { get; set; }
        public string Events { get; set; }
    }
}
