/*
 * Reads and writes settings stored as two-attribute elements under the root of an AppSite.Xml file
 * next to the executable. The shared instance loads the document once, either from that file or,
 * if the file is missing, from a built-in one-entry document. Lookups and updates then work on
 * that in-memory XmlDocument. Nothing reaches disk until Save passes its size check. DataType is
 * built on the same name lookup, with a fallback that inspects the ConnectionString entry.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace OBMEVAN.ConfigManager
{
    /// <summary>
    /// AppSite.XML文件
    /// </summary>
    public class AppSite
    {
        private string url = "";
        /// <summary>
        /// Every constructor call overwrites this, so Instance returns the most recently
        /// constructed object, not necessarily the first.
        /// </summary>
        private static AppSite _instance = null;
        private XmlDocument doc = null;

        /// <summary>
        /// 构造
        /// </summary>
        public AppSite()
        {
            _instance = this;
            load();
        }

        /// <summary>
        /// 加载AppSite
        /// </summary>
        public void load()
        {
            // Makes load a one-time step per instance: later calls keep the in-memory document,
            // unsaved edits included, and never reread the file.
            if (doc == null)
            {
                doc = new XmlDocument();
                url = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + @"\AppSite.Xml";
                if (System.IO.File.Exists(url))
                    doc.Load(url);
                else
                {
                    // Used when the file is missing; with a single child element it stays below
                    // Save's threshold of 24 child nodes, so nothing is written unless entries are
                    // added.
                    string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                        "<root>" +
                        "<add name=\"AppSiteFile\" value=\"NotExists\"/>" +
                        "</root>";
                    doc.LoadXml(xml);
                }
            }

        }

        /// <summary>
        /// 得到实例
        /// </summary>
        public static AppSite Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new AppSite();
                return _instance;
            }
        }

        /// <summary>
        /// 根据节点名称，返回节点值
        /// </summary>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public string GetNodeValueByName(string nodeName)
        {
            // A child matches when it has exactly two attributes and its first attribute's value
            // equals nodeName ignoring case; the second attribute's value is returned, whatever
            // either attribute is called. Example: <add name="Data" value="Access"/> queried with
            // "data" gives "Access". Attribute-less nodes such as comments are skipped, and the
            // first match wins.
            XmlElement root = doc.DocumentElement;
            if (root != null)
            {
                XmlNodeList xmlNodeList = root.ChildNodes;
                if ((xmlNodeList != null) && (xmlNodeList.Count != 0))
                {
                    int i;
                    for (i = 0; i < xmlNodeList.Count; i++)
                    {
                        //2、判断是不是节点？attributes是不是空？Count是不是=2？Value[0]是不是名称对？
                        if (xmlNodeList[i].Attributes != null && xmlNodeList[i].Attributes.Count == 2 && xmlNodeList[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                        {
                            return xmlNodeList[i].Attributes[1].Value;
                        }
                    }
                }
            }
            // Returned when there is no root, no children or no match, so an absent entry looks
            // the same as one stored with an empty value.
            return string.Empty;
        }

        /// <summary>
        /// 设置节点值
        /// </summary>
        /// <param name="nodeName">节点名称</param>
        /// <param name="nodeValue">节点值</param>
        public void SetNodeValue(string nodeName, string nodeValue)
        {
            XmlElement root = doc.DocumentElement;
            if (root != null)
            {
                XmlNodeList xmlNodeList = root.ChildNodes;
                bool found = false;
                if ((xmlNodeList != null) && (xmlNodeList.Count != 0))
                {
                    int i;
                    for (i = 0; i < xmlNodeList.Count; i++)
                    {
                        //2、判断是不是节点？attributes是不是空？Count是不是=2？Value[0]是不是名称对？
                        if (xmlNodeList[i].Attributes != null && xmlNodeList[i].Attributes.Count == 2 && xmlNodeList[i].Attributes[0].Value.ToLower() == nodeName.ToLower())
                        {
                            //节点存在就赋值
                            xmlNodeList[i].Attributes[1].Value = nodeValue;
                            // The break means only the first match is updated; later duplicates
                            // keep their old values.
                            found = true;
                            break;
                        }
                    }
                }

                //不存在就添加
                if (!found)
                {
                    // New entries put name before value, the attribute order both lookups rely on;
                    // like updates, they stay in memory until Save.
                    XmlNode node = doc.CreateNode(XmlNodeType.Element, "add", "");
                    XmlAttribute att = doc.CreateAttribute("name");
                    att.Value = nodeName;
                    node.Attributes.Append(att);

                    att = doc.CreateAttribute("value");
                    att.Value = nodeValue;
                    node.Attributes.Append(att);
                    root.AppendChild(node);
                }
            }
        }

        /// <summary>
        /// 数据库类型 Access , SQLServer , MySQL, Oracle
        /// </summary>
        public DataType DataType
        {
            get
            {
                // Lower-casing makes the stored spelling's case irrelevant; an empty or unknown
                // value falls through to the connection-string check.
                string type = this.GetNodeValueByName("data").ToLowerInvariant();
                switch (type)
                {
                    case "access":
                        return DataType.Access;
                    case "sqlserver":
                        return DataType.SqlServer;
                    case "mysql":
                        return DataType.MySql;
                    case "oracle":
                        return DataType.Oracle;
                }
                //如果数据库类型节点没有设置值，
                //则检测到连接字符串是否有mdb的连接，若有则是access的读取，
                //若没有，则设置是MySQL的读取。
                string conn = this.GetNodeValueByName("ConnectionString").ToLowerInvariant();

                // Example: "provider=x;data source=d:\db\abc.mdb" gives two segments; the second
                // starts with "data source", its text after '=' trims to "d:\db\abc.mdb", and
                // Access is returned only if that file exists.
                string[] arrayConn = conn.Split(';');
                string[] dataSourceParts;//这个格式类似于：Data Source = d:\路径\abc.mdb
                foreach (string item in arrayConn)
                {
                    // Only the first data source segment is examined; if its path is not an
                    // existing file the loop stops and MySql is returned.
                    if (item.Trim().ToLowerInvariant().StartsWith("data source"))
                    {
                        dataSourceParts = item.Split('=');
                        if (System.IO.File.Exists(dataSourceParts[1].Trim()))
                            return DataType.Access;                        
                        else
                            break;
                    }
                }
                return DataType.MySql;
            }
            set
            {
                // Stores the spellings the getter recognises after lower-casing; any other enum
                // value leaves the document unchanged.
                switch (value)
                {
                    case DataType.Access:
                        SetNodeValue("data", "Access");
                        break;
                    case DataType.SqlServer:
                        SetNodeValue("data", "SqlServer");
                        break;
                    case DataType.MySql:
                        SetNodeValue("data", "MySql");
                        break;
                    case DataType.Oracle:
                        SetNodeValue("data", "Oracle");
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 更改实体
        /// </summary>
        public void Save()
        {
            // Writes to the path set by load only when the root holds at least 24 child nodes of
            // any kind; otherwise the call does nothing and edits remain in memory only.
            if (doc != null && doc.DocumentElement.ChildNodes.Count >= 24)
            {
                doc.Save(url);
            }
        }
    }
}
