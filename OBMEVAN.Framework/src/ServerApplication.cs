using System;
using System.Collections.Generic;

namespace OBMEVAN.Framework
{
    /// <summary>
    /// 程序的应用对象
    /// </summary>
    public class ServerApplication : IApplication
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>
        /// 最后创建的应用对象(OperationLog由此取得服务)
        /// </summary>
        public static IApplication Instance { get; private set; }

        public ServerApplication()
        {
            Instance = this;
        }

        public object GetService(Type serviceType)
        {
            object service;
            services.TryGetValue(serviceType, out service);
            return service;
        }

        public void AddService(Type serviceType, object service)
        {
            services[serviceType] = service;
        }

        public void RemoveService(Type serviceType)
        {
            services.Remove(serviceType);
        }

        public string ConnectionString { get; set; }

        public object MainFrom { get; set; }
    }
}
