namespace OBMEVAN.WorkPublic
{
    /// <summary>
    /// 巡更路线方式 (GP_Route.Style), in the order of GP_RouteEdit's mode buttons.
    /// </summary>
    public enum EPatrolRouteStyle
    {
        LimitedTimeUnlimitedSKIP = 0,
        LimitedTimeEqualdistSKIP = 1,
        CustomIntervalSKIP = 2,
        NoSeq1SKIP = 3,
        NoSeq2SKIP = 4,
        NoSeq3SKIP = 5,
        NoSeq4SKIP = 6
    }
}
