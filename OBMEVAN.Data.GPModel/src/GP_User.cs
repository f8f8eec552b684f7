/*
 * Holds one person with both UserID and Pin2 as ints, matching the two keys that the IGP_User
 * methods take.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 巡更人员 (GP_Personnel)
    /// </summary>
    public class GP_User
    {
        public int UserID { get; set; }
        public int Pin2 { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string CardNo { get; set; }
    }
}
