/*
 * Holds one operator account; RoleID is an int, and last_login is nullable, so an account with no
 * stored login time keeps null.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 操作员 (auth_user)
    /// </summary>
    public class AuthUser
    {
        public int id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string Remark { get; set; }
        public int RoleID { get; set; }
        public DateTime? last_login { get; set; }
    }
}
