/*
 * Holds one parameter as three strings; IAttParam keys it by PARANAME.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 系统参数 (AttParam)
    /// </summary>
    public class AttParam
    {
        public string PARANAME { get; set; }
        public string PARATYPE { get; set; }
        public string PARAVALUE { get; set; }
    }
}
