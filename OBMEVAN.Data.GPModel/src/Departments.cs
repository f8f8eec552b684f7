/*
 * Holds one department row. Most settings are ints, so an unset value reads as 0, while
 * change_time, create_time, delete_time and invalidate are nullable and stay null when absent.
 * SupDeptName is a string carried beside the int SUPDEPTID. DEPTID is the int key that
 * IDepartments.Delete takes and IUserInfo.ExistsDept checks, and UserInfo.DefaultDeptID is also an
 * int.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 部门 (DEPARTMENTS)
    /// </summary>
    public class Departments
    {
        public int DEPTID { get; set; }
        public string DEPTNAME { get; set; }
        public int SUPDEPTID { get; set; }
        public string SupDeptName { get; set; }
        public int InheritParentSch { get; set; }
        public int InheritDeptSch { get; set; }
        public int InheritDeptSchClass { get; set; }
        public int AutoSchPlan { get; set; }
        public int InLate { get; set; }
        public int OutEarly { get; set; }
        public int InheritDeptRule { get; set; }
        public int MinAutoSchInterval { get; set; }
        public int RegisterOT { get; set; }
        public int ATT { get; set; }
        public int Holiday { get; set; }
        public int OverTime { get; set; }
        public string change_operator { get; set; }
        public DateTime? change_time { get; set; }
        public string create_operator { get; set; }
        public DateTime? create_time { get; set; }
        public string delete_operator { get; set; }
        public DateTime? delete_time { get; set; }
        public int status { get; set; }
        public string code { get; set; }
        public string type { get; set; }
        public DateTime? invalidate { get; set; }
        public int DefaultSchId { get; set; }
    }
}
