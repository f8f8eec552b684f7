namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 任务操作日志类型 (1 add, 3 modify)
    /// </summary>
    public enum OPEmType
    {
        TaskSave = 1,
        UpdateInfo = 3
    }
}
