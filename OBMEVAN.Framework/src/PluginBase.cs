using System.Reflection;

namespace OBMEVAN.Framework
{
    /// <summary>
    /// 插件基类：Load时向Application登记服务，UnLoad时撤销
    /// </summary>
    public class PluginBase
    {
        public IApplication Application { get; set; }

        public Assembly PlugAssembly { get; set; }

        public virtual void Load()
        {
        }

        public virtual void UnLoad()
        {
        }
    }
}
