/*
 * Connects the application's service registry to OLE DB data-access objects. On load, the plugin
 * copies the application's connection string into the static DbHelperOleDb setting. It then
 * registers one new data-access instance per interface, skipping any interface that already has a
 * provider. On unload, it removes whatever provider is registered under each of those interfaces.
 * Both methods do nothing until the host has assigned Application.
 */
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Data.GPOleDbDAL
{
    /// <summary>
    /// Plugin driven by the host framework through Load and UnLoad; it keeps no fields of its own
    /// and works only through the inherited Application and PlugAssembly members.
    /// </summary>
    public class GPOleDbDALPlug : OBMEVAN.Framework.PluginBase
    {
        public GPOleDbDALPlug()
            : base()
        {
            // Takes the assembly from this class's own type, so it always names whichever assembly
            // the plugin is compiled into.
            PlugAssembly = typeof(GPOleDbDALPlug).Assembly;
        }

        /// <summary>
        /// Registration is first-come. Each AddService is guarded by a GetService check, so a
        /// provider that the host or another plugin added earlier is kept, and this plugin's
        /// instance for that interface is never created.
        /// </summary>
        public override void Load()
        {
            // Base loading runs first, before any connection string or service is touched.
            base.Load();

            // Without a host application there is neither a registry nor a connection string, so
            // the plugin silently registers nothing.
            if (Application != null)
            {
                // The connection string is a static on DbHelperOleDb, so it applies to every
                // caller of that helper in the process. It is set before any data-access object
                // below is constructed.
                DbHelperOleDb.ConnectionString = Application.ConnectionString;

                // Every block below follows the same pattern keyed by interface type. To add a
                // table's data-access class, add a block here and a matching removal in UnLoad.
                if (Application.GetService(typeof(IUserInfo)) == null)
                {
                    UserInfoDal idal = new UserInfoDal();
                    Application.AddService(typeof(IUserInfo), idal);
                }

                if (Application.GetService(typeof(IDepartments)) == null)
                {
                    DepartmentsDal idal = new DepartmentsDal();
                    Application.AddService(typeof(IDepartments), idal);
                }

                if (Application.GetService(typeof(IAuthGroup)) == null)
                {
                    AuthGroupDal idal = new AuthGroupDal();
                    Application.AddService(typeof(IAuthGroup), idal);
                }

                if (Application.GetService(typeof(IAuthUser)) == null)
                {
                    AuthUserDal idal = new AuthUserDal();
                    Application.AddService(typeof(IAuthUser), idal);
                }

                if (Application.GetService(typeof(ITemplate)) == null)
                {
                    TemplateDal idal = new TemplateDal();
                    Application.AddService(typeof(ITemplate), idal);
                }

                if (Application.GetService(typeof(IActionLog)) == null)
                {
                    ActionLogDal idal = new ActionLogDal();
                    Application.AddService(typeof(IActionLog), idal);
                }

                if (Application.GetService(typeof(IAttParam)) == null)
                {
                    AttParamDal idal = new AttParamDal();
                    Application.AddService(typeof(IAttParam), idal);
                }

                if (Application.GetService(typeof(IAccMap)) == null)
                {
                    AccMapDal idal = new AccMapDal();
                    Application.AddService(typeof(IAccMap), idal);
                }

                // The remaining registrations use the GP_ classes, each paired with the IGP_
                // interface of the same name.
                if (Application.GetService(typeof(IGP_ElecMap)) == null)
                {
                    GP_ElecMap idal = new GP_ElecMap();
                    Application.AddService(typeof(IGP_ElecMap), idal);
                }

                if (Application.GetService(typeof(IGP_Tag)) == null)
                {
                    GP_Tag idal = new GP_Tag();
                    Application.AddService(typeof(IGP_Tag), idal);
                }

                if (Application.GetService(typeof(IGP_Route)) == null)
                {
                    GP_Route idal = new GP_Route();
                    Application.AddService(typeof(IGP_Route), idal);
                }

                if (Application.GetService(typeof(IGP_Event)) == null)
                {
                    GP_Event idal = new GP_Event();
                    Application.AddService(typeof(IGP_Event), idal);
                }

                if (Application.GetService(typeof(IGP_User)) == null)
                {
                    GP_User idal = new GP_User();
                    Application.AddService(typeof(IGP_User), idal);
                }

                if (Application.GetService(typeof(IGP_Task)) == null)
                {
                    GP_Task idal = new GP_Task();
                    Application.AddService(typeof(IGP_Task), idal);
                }

                if (Application.GetService(typeof(IGP_RecordLog)) == null)
                {
                    GP_RecordLog idal = new GP_RecordLog();
                    Application.AddService(typeof(IGP_RecordLog), idal);
                }

                if (Application.GetService(typeof(IGP_Config)) == null)
                {
                    GP_Config idal = new GP_Config();
                    Application.AddService(typeof(IGP_Config), idal);
                }
            }
        }

        /// <summary>
        /// Removes the providers for the interfaces that Load registers, checking each one first so
        /// that absent ones are skipped. The check is by type only, so a provider registered under
        /// one of these interfaces by someone else is removed too.
        /// </summary>
        public override void UnLoad()
        {
            // Base unloading runs before any service is removed, matching Load, which also calls
            // its base first.
            base.UnLoad();

            // With no host application nothing could have been registered, so there is nothing to
            // remove.
            if (Application != null)
            {
                //基本信息
                if (Application.GetService(typeof(IUserInfo)) != null)
                {
                    Application.RemoveService(typeof(IUserInfo));
                }

                if (Application.GetService(typeof(IDepartments)) != null)
                {
                    Application.RemoveService(typeof(IDepartments));
                }

                if (Application.GetService(typeof(IAuthGroup)) != null)
                {
                    Application.RemoveService(typeof(IAuthGroup));
                }

                if (Application.GetService(typeof(IAuthUser)) != null)
                {
                    Application.RemoveService(typeof(IAuthUser));
                }

                if (Application.GetService(typeof(ITemplate)) != null)
                {
                    Application.RemoveService(typeof(ITemplate));
                }

                if (Application.GetService(typeof(IActionLog)) != null)
                {
                    Application.RemoveService(typeof(IActionLog));
                }

                if (Application.GetService(typeof(IAttParam)) != null)
                {
                    Application.RemoveService(typeof(IAttParam));
                }

                if (Application.GetService(typeof(IActionLog)) != null)
                {
                    Application.RemoveService(typeof(IActionLog));
                }

                if (Application.GetService(typeof(IAccMap)) != null)
                {
                    Application.RemoveService(typeof(IAccMap));
                }

                //其它信息
                if (Application.GetService(typeof(IGP_ElecMap)) != null)
                {
                    Application.RemoveService(typeof(IGP_ElecMap));
                }

                if (Application.GetService(typeof(IGP_Tag)) != null)
                {
                    Application.RemoveService(typeof(IGP_Tag));
                }

                if (Application.GetService(typeof(IGP_Route)) != null)
                {
                    Application.RemoveService(typeof(IGP_Route));
                }

                if (Application.GetService(typeof(IGP_Event)) != null)
                {
                    Application.RemoveService(typeof(IGP_Event));
                }

                if (Application.GetService(typeof(IGP_User)) != null)
                {
                    Application.RemoveService(typeof(IGP_User));
                }

                if (Application.GetService(typeof(IGP_Task)) != null)
                {
                    Application.RemoveService(typeof(IGP_Task));
                }

                if (Application.GetService(typeof(IGP_RecordLog)) != null)
                {
                    Application.RemoveService(typeof(IGP_RecordLog));
                }

                // This removal pairs with the last registration in Load. Keep the two lists in
                // step when adding or dropping an interface.
                if (Application.GetService(typeof(IGP_Config)) != null)
                {
                    Application.RemoveService(typeof(IGP_Config));
                }
            }
        }
    }
}
