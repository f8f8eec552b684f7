namespace BasicDataTable
{
    /// <summary>
    /// 操作日志类型 (1 add, as OperationLog's other codes)
    /// </summary>
    public enum SysLogType
    {
        添加操作 = 1
    }
}
