namespace Patrol.Class
{
    /// <summary>
    /// 巡更点状态在GP_RecordLog.m_TagStatus中的位置, in the order of the statistics messages.
    /// LeakPoint and Remain mark rows that have no reading of their own.
    /// </summary>
    public enum StatusIndex
    {
        LeakPoint = 0,
        ErrPoint = 1,
        MorePoint = 2,
        RepPatrol = 3,
        OverTime = 4,
        VSFailed = 5,
        Remain = 6
    }
}
