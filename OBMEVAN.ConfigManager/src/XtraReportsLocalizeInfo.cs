/*
 * Turns an integer resource key into text from the XtraReportsLocalizeInfo section via initLang,
 * caching each answer statically per key. A key with no stored text gets the caller's default,
 * which is cached, written into the section and saved.
 */
using System.Collections.Generic;
using System.Xml;

namespace OBMEVAN.ConfigManager
{
    /// <summary>
    /// DevExpress.XtraReports中国化资源
    /// </summary>
    public class XtraReportsLocalizeInfo
    {
        /// <summary>
        /// 缓存
        /// </summary>
        private static Dictionary<int, string> m_dic = new Dictionary<int, string>();


        public static string GetInfo(int key, string defalutValue)
        {
            if (m_dic.ContainsKey(key))
            {
                return m_dic[key];
            }

            XmlNode root = initLang.GetRootNode("XtraReportsLocalizeInfo");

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
            // Reached uncached when the section root is null, so the lookup repeats on the next
            // call.
            return defalutValue;
        }
    }
}
