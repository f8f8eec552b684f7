namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 验证方式 (GP_Record.VSNeed / VSReal). VSNeed is the reader's CurrVSType (1 finger, 2 card,
    /// 3 card or finger, 4 card and finger), or 0 when the reader does not count verification.
    /// </summary>
    public enum InOutType
    {
        NotSet = 0,
        In = 1,
        Out = 2,
        InAndOut = 3,
        Failed = 4
    }
}
