namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 缺省事件: the first GP_Event row, which the BLL adds to an empty table.
    /// </summary>
    public enum EventID
    {
        DEFAULT_EVENT_ID = 1
    }
}
