/*
 * Works out the rights level the logged-in operator holds for each menu permission. On its first
 * read, PermissionList fills three parallel collections: the ordered keys, a key-to-position
 * dictionary and the display names. The names come from the language file's "PermissionList" node,
 * with Chinese defaults written back for any missing entry. GetPermission finds a key's position,
 * maps it to one character of Operater.UserPermission and parses that digit as the level. The two
 * check methods compare the level against view and edit thresholds.
 */
using System.Collections.Generic;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Patrol
{
    public class Permission
    {
        #region 权限列表

        /// <summary>
        /// These are the permission keys. Their order in PermissionList sets each key's position,
        /// and that position picks the digit in the permission code, so inserting a key shifts
        /// every key after it.
        /// </summary>
        public static readonly string SysUser="sysUser";
        public static readonly string SysSet="sysSet";
        public static readonly string TagManager="TagManager";
        public static readonly string PatrolPersonnel="PatrolPersonnel";
        public static readonly string EventManager="EventManager";
        public static readonly string RouteManager="RouteManager";
        public static readonly string OnlineOperate="OnlineOperate";
        public static readonly string TaskManager="TaskManager";
        public static readonly string DataStat="DataStat";
        public static readonly string ElectronicMap="ElectronicMap";

        public static readonly bool OtherMenuItem = false;
        #endregion

        #region 全部权限

        /// <summary>
        /// Keys in their fixed order. A count of zero means the lists have not been built yet.
        /// </summary>
        private static List<string> m_permissionList = new List<string>();

        /// <summary>
        /// Display names, matched to m_permissionList by index.
        /// </summary>
        private static List<string> m_permissionShowList = new List<string>();

        /// <summary>
        /// Maps each key to its position in m_permissionList. It is filled only inside the
        /// PermissionList getter.
        /// </summary>
        private static Dictionary<string, int> m_permissionDic = new Dictionary<string, int>();

        public static List<string> PermissionList
        {
            get 
            {
                // The body runs only while the key list is empty, so the three collections are
                // built once.
                if (m_permissionList.Count == 0)
                {
                    List<string> defList = new List<string>();
                    #region 权限顺序
                    m_permissionList.Add(SysUser);
                    m_permissionList.Add(SysSet);
                    m_permissionList.Add(TagManager);
                    m_permissionList.Add(PatrolPersonnel);
                    m_permissionList.Add(EventManager);
                    m_permissionList.Add(RouteManager);
                    m_permissionList.Add(OnlineOperate);
                    m_permissionList.Add(TaskManager);
                    m_permissionList.Add(DataStat);
                    m_permissionList.Add(ElectronicMap);
                    #endregion

                    #region 权限界面显示顺序
                    // Must stay in the same order as the keys above, since defList[i] is the
                    // fallback name for m_permissionList[i].
                    defList.Add("系统用户");
                    defList.Add("系统设置");
                    defList.Add("地点管理");
                    defList.Add("巡更人员");
                    defList.Add("事件管理");
                    defList.Add("路线管理");
                    defList.Add("联机操作");
                    defList.Add("巡更任务");
                    defList.Add("数据统计");
                    defList.Add("电子地图");
                    #endregion

                    // When the language file has no such node, the defaults are used and nothing
                    // is saved.
                    System.Xml.XmlNode rootNode = initLang.GetRootNode("PermissionList");
                    if (rootNode != null)
                    {
                        for (int i = 0; i < m_permissionList.Count; i++)
                        {
                            m_permissionDic.Add(m_permissionList[i],i);
                            string itemShowName = initLang.GetAddNodeValueByName(m_permissionList[i], rootNode);
                            // A missing or empty name is replaced by the default and stored in the
                            // node. The file is then saved once, after the loop.
                            if (string.IsNullOrEmpty(itemShowName))
                            {
                                itemShowName = defList[i];
                                initLang.SetAddNodeValue(m_permissionList[i],itemShowName,rootNode);
                            }
                            m_permissionShowList.Add(itemShowName);
                        }
                        initLang.Save();
                    }
                    else
                    {
                        for (int i = 0; i < m_permissionList.Count; i++)
                        {
                            m_permissionDic.Add(m_permissionList[i],i);
                            m_permissionShowList.Add(defList[i]);
                        }
                    }
                }
                return m_permissionShowList;
            }
        }

        #endregion

        #region 权限控制方法

        /// <summary>
        /// 是否具有查看权限
        /// </summary>
        /// <param name="permissionName"></param>
        /// <returns></returns>
        public static bool IsOwerShowPermission(string permissionName)
        {
            int permissionIntValue = GetPermission(permissionName);
            // A level of 1 or more grants viewing.
            if (permissionIntValue > 0) 
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否具有编辑权限
        /// </summary>
        /// <param name="permissionName"></param>
        /// <returns></returns>
        public static bool IsOwerControlPermission(string permissionName)
        {
            int permissionIntValue = GetPermission(permissionName);
            // A level of 2 or more grants editing. A digit "2" allows edit and view, while "1"
            // allows view only.
            if (permissionIntValue > 1)
            {
                return true;
            }
            return false;
        }

        public static int GetPermission(string permissionName)
        {
            if (Operater.SysUserInfo != null)
            {
                // The username "admin" gets level 3 without reading the code, so it passes both
                // checks for any key.
                if (Operater.SysUserInfo.username == "admin")
                    return 3;
                if (!string.IsNullOrEmpty(Operater.UserPermission))
                {
                    // Reading PermissionList fills m_permissionDic on first use. Without this
                    // read, ContainsKey would find nothing on the first call.
                    int permissionListCount = PermissionList.Count;
                    if (permissionListCount > 0 && m_permissionDic.ContainsKey(permissionName))
                    {
                        int permissionIndex = m_permissionDic[permissionName];
                        // This test uses the position before it is remapped, and the later test
                        // checks the remapped one. A 10-character code passes here for
                        // ElectronicMap (9) but then fails, because 18 ≥ 10.
                        if (Operater.UserPermission.Length > permissionIndex)
                        {
                            // A list position is not the character position in the permission
                            // code. Position 0 reads character 1, positions 1 and 2 read
                            // characters 6 and 7, and positions 3 and up move by 9, so PatrolPersonnel
                            // (3) reads character 12 and ElectronicMap (9) reads character 18.
                            if (permissionIndex == 0)
                            {
                                permissionIndex = 1;
                            }
                            else if (permissionIndex > 0 && permissionIndex < 3)
                            {
                                permissionIndex = permissionIndex + 5;
                            }
                            else if (permissionIndex >= 3)
                            {
                                permissionIndex = permissionIndex + 9;
                            }
                            // A code too short for the character gives no rights.
                            if (Operater.UserPermission.Length <= permissionIndex)
                            {
                                return 0;
                            }
                            // Takes the single character at the remapped position.
                            string permissionChar = Operater.UserPermission.Substring(permissionIndex, 1);
                            // The character is parsed as one decimal digit, so levels run from 0
                            // to 9. A non-digit character makes int.Parse throw.
                            return int.Parse(permissionChar);
                        }
                    }
                }
            }
            // No logged-in user, an empty code or an unknown key all give level 0, which fails
            // both checks.
            return 0;
        }

        #endregion
    }
}
