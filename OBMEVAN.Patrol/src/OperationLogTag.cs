namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 操作日志类型 (1 add, 2 delete, 3 modify)
    /// </summary>
    public enum OperationLogTag
    {
        FunctionDelete = 2
    }
}
