/*
 * Holds process-wide state for the current operator in static members: operation codes, the
 * current user record, admin and role IDs, area and department permission strings, and the default
 * UI font. Values persist until a caller assigns new ones, so they must be set before other code
 * reads them; until then the user is an empty AuthUser and the permission strings are empty.
 */
using System.Windows.Forms;
using System.Drawing;

namespace OBMEVAN.ConfigManager
{
    /// <summary>
    /// 系统操作类
    /// </summary>
    public class Operater
    {   
        /// <summary>
        /// 添加
        /// </summary>
        public const int add = 1;

        /// <summary>
        /// 删除
        /// </summary>
        public const int delete = 2;

        /// <summary>
        /// 修改
        /// </summary>
        public const int modify = 3;

        /// <summary>
        /// 系统管理员ID
        /// </summary>
        public const int systemManager = 5;

        #region 系统参数
        
        /// <summary>
        /// Starts as a new AuthUser rather than null, so reading SysUserInfo before any assignment
        /// yields an empty object, though the setter can still store null.
        /// </summary>
        private static Data.GPModel.AuthUser m_sysUser = new Data.GPModel.AuthUser();

        /// <summary>
        /// 获取操作员的系统用户信息
        /// </summary>
        public static Data.GPModel.AuthUser SysUserInfo
        {
            get { return Operater.m_sysUser; }
            set { Operater.m_sysUser = value; }
        }

        /// <summary>
        /// 管理员ID
        /// </summary>
        public static int AdminID { get; set; }

        /// <summary>
        /// 管理员所属角色ID
        /// </summary>
        public static int AdminRoleID { get; set; }

        /// <summary>
        /// Empty rather than null until Areas is set, so string methods can be called on it without
        /// a null check.
        /// </summary>
        private static string m_areas = string.Empty;


        /// <summary>
        /// 操作员的区域权限
        /// </summary>
        public static string Areas
        {
            get { return Operater.m_areas; }
            set { Operater.m_areas = value; }
        }

        /// <summary>
        /// Same empty-string default as the area permissions.
        /// </summary>
        private static string m_depts = string.Empty;

        /// <summary>
        /// 操作员的部门权限
        /// </summary>
        public static string Depts
        {
            get { return Operater.m_depts; }
            set { Operater.m_depts = value; }
        }

        /// <summary>
        /// 当前操作员的权限
        /// </summary>
        public static string UserPermission
        {
            get;
            set;
        }

        #endregion
       

        /// <summary>
        /// 弹出提示窗口的标题标志
        /// </summary>
        public static bool IsZkTitle = true;

        /// <summary>
        /// 系统默认字体
        /// </summary>
        private static Font SysDefaultFont;

        /// <summary>
        /// 获取系统默认字体
        /// </summary>
        public static Font DefaultFont
        {
            get
            {
                // The font is built once on first read and then cached; assigning null through the
                // setter makes the next read build a new one.
                if (SysDefaultFont == null)
                {
                    // The language is checked only when the font is built: "chs" gives 9-point 宋体
                    // and any other value gives 9-point Arial, and a later language change does
                    // not replace a font already cached.
                    if (initLang.Lang == "chs")
                    {
                        SysDefaultFont = new Font("宋体", 9f);
                    }
                    else
                    {
                        SysDefaultFont = new Font("Arial", 9f);
                    }
                }
                return SysDefaultFont;
            }
            set
            {
                SysDefaultFont = value;
            }
        }
    }
}
