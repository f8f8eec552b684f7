using System;

namespace OBMEVAN.Framework
{
    /// <summary>
    /// 应用程序：按接口类型登记服务（数据插件登记DAL，BLL从这里取得DAL）
    /// </summary>
    public interface IApplication
    {
        /// <summary>
        /// 取得服务，没有登记时返回null
        /// </summary>
        object GetService(Type serviceType);

        void AddService(Type serviceType, object service);

        void RemoveService(Type serviceType);

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        string ConnectionString { get; set; }

        /// <summary>
        /// 主窗体
        /// </summary>
        object MainFrom { get; set; }
    }
}
