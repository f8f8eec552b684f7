namespace OBMEVAN.Interactive
{
    /// <summary>
    /// 装载到设备内存的表，OnlineOP.LoadDataToDevMemo 的参数（与 DeleteDeviceTable 的表号一致）
    /// </summary>
    public static class EnumLoadMemo
    {
        public const int elm_All = 0;      // 全部
        public const int elm_Route = 1;    // 路线
        public const int elm_User = 2;     // 人员
    }
}
