/*
 * Maps numeric SDK error codes to message text through a static cache filled once from the XML
 * node that initLang.GetRootNode returns for the item key. GetInfo fills the cache if it is empty
 * and looks up the prefix plus the code's absolute value. On a miss it tries a direct node lookup,
 * and if that also fails it returns the code itself.
 */
namespace OBMEVAN.ConfigManager
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    public class SDKErrorInfos
    {
        /// <summary>
        /// The prefix is static, so a value set through GetInfo(id, key) or HeadKey stays for all
        /// later calls.
        /// </summary>
        private static string m_HeadKey = "";
        private static string m_ItemKey = "SDKError";
        private static Dictionary<string, string> m_SDK = new Dictionary<string, string>();

        public static void ClearSDK()
        {
            m_SDK.Clear();
        }

        public static string GetInfo(int id)
        {
            LoadSDK(m_ItemKey);
            // With prefix "E", codes -5 and 5 both look up "E5"; if nothing matches, the fallback
            // below returns the signed "-5".
            string key = m_HeadKey + Math.Abs(id).ToString();
            string str = "";
            if (m_SDK.ContainsKey(key))
            {
                return m_SDK[key];
            }
            // On a cache miss, search the node named by m_ItemKey directly; a null or empty result
            // falls back to the code.
            str = GetKeyValue(key);
            if (string.IsNullOrEmpty(str))
            {
                str = id.ToString();
            }
            return str;
        }

        public static string GetInfo(int id, string key)
        {
            m_HeadKey = key;
            return GetInfo(id);
        }

        private static string GetKeyValue(string sKey)
        {
            XmlNode rootNode = initLang.GetRootNode(m_ItemKey);
            if (rootNode != null)
            {
                return initLang.GetAddNodeValueByName(sKey, rootNode);
            }
            return "";
        }

        public static void LoadSDK(string ItemName)
        {
            // The cache loads only while it is empty. If the root node is missing, it stays empty
            // and every GetInfo retries the load; ClearSDK forces a reload.
            if (m_SDK.Count <= 0)
            {
                // This also changes the node that GetKeyValue searches.
                m_ItemKey = ItemName;
                XmlNode rootNode = initLang.GetRootNode(ItemName);
                if (rootNode != null)
                {
                    XmlNodeList childNodes = rootNode.ChildNodes;
                    if ((childNodes != null) && (childNodes.Count != 0))
                    {
                        for (int i = 0; i < childNodes.Count; i++)
                        {
                            // Children with fewer than two attributes are skipped. The first
                            // attribute is the key and the second is the text, and a repeated key
                            // keeps its first value.
                            if ((childNodes[i].Attributes != null) && (childNodes[i].Attributes.Count > 1))
                            {
                                string name = childNodes[i].Attributes[0].Value;
                                if (!m_SDK.ContainsKey(name))
                                {
                                    m_SDK.Add(name, childNodes[i].Attributes[1].Value);
                                }
                            }
                        }
                    }
                }
            }
        }

        public string HeadKey
        {
            set
            {
                m_HeadKey = value;
            }
        }

        public static Dictionary<string, string> SDKInfos
        {
            get
            {
                return m_SDK;
            }
        }
    }
}
