/*
 * Holds one person keyed by USERID; Badgenumber and CardNo are strings that IUserInfo looks up or
 * checks.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 人员 (USERINFO)
    /// </summary>
    public class UserInfo
    {
        public int USERID { get; set; }
        public string Badgenumber { get; set; }
        public string Name { get; set; }
        public string CardNo { get; set; }
        public int DefaultDeptID { get; set; }
    }
}
