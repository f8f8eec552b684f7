/*
 * Holds one group; Permission is a single string, and id is the key IAuthGroup loads by.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 角色 (auth_group)
    /// </summary>
    public class AuthGroup
    {
        public int id { get; set; }
        public string name { get; set; }
        public string Permission { get; set; }
        public string Remark { get; set; }
    }
}
