/*
 * Turns an integer resource key into text from the XtraNavBarLocalizeInfo section via initLang,
 * caching each answer statically per key. A key with no stored text gets the caller's default,
 * which is cached, written into the section and saved.
 */
using System.Collections.Generic;
using System.Xml;

namespace OBMEVAN.ConfigManager
{
    /// <summary>
    /// DevExpress.XtraNavBar中国化资源
    /// </summary>
    public class XtraNavBarLocalizeInfo
    {
        /// <summary>
        /// 缓存
        /// </summary>
        private static Dictionary<int, string> m_dic = new Dictionary<int, string>();

        /// <summary>
        /// 获取资源
        /// </summary>
        /// <param name="key">RESID</param>
        /// <param name="defalutValue">默认值</param>
        /// <returns>资源值</returns>
        public static string GetInfo(int key, string defalutValue)
        {
            if (m_dic.ContainsKey(key))
            {
                return m_dic[key];
            }

            XmlNode root = initLang.GetRootNode("XtraNavBarLocalizeInfo");

            // A null section root skips both the lookup and the write-back; the default is
            // returned but not cached, so the next call tries again.
            if (root != null)
            {
                //赋值
                string returnValue = initLang.GetAddNodeValueByName(key.ToString(), root);
                if (!string.IsNullOrEmpty(returnValue))
                {
                    m_dic.Add(key, returnValue);
                    return returnValue;
                }

                //添加
                m_dic.Add(key, defalutValue);
                initLang.SetAddNodeValue(key.ToString(), defalutValue, root);

                initLang.Save();
            }

            return defalutValue;
        }
    }
}
