namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 同步至器具的数据表, as GPCfgPCToDev passes them to GPOnlineOP.SyncDeviceData.
    /// </summary>
    public enum EDeviceData
    {
        User = 2,
        Template = 3,
        RouteTag = 4,
        Event = 5,
        Route = 6
    }
}
