namespace Patrol.Class
{
    /// <summary>
    /// 按时间点检测的路线方式 (GP_Route.Style): 1 average interval, 2 custom interval per tag.
    /// </summary>
    public enum TimeType
    {
        InturalTime = 1,
        CustomTime = 2
    }
}
