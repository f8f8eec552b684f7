namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 操作日志类型 (1 add, 3 modify)
    /// </summary>
    public enum EnumLog
    {
        Add = 1,
        Edit = 3
    }
}
