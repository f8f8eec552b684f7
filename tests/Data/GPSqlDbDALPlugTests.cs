using System;
using System.Linq;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPOleDbDAL;
using OBMEVAN.Data.GPSqlDbDAL;
using OBMEVAN.Framework;
using Xunit;

namespace OBMEVAN.Tests.Data
{
    public class GPSqlDbDALPlugTests
    {
        // Port 1 on loopback refuses at once, should anything try to reach the server.
        const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=ZKAccess;Integrated Security=SSPI";

        [Fact]
        public void LoadRegistersWhatTheAccessPluginRegistersAndUnLoadRemovesIt()
        {
            Type[] interfaces = typeof(IGP_Tag).Assembly.GetTypes().Where(t => t.IsInterface && t.IsPublic).ToArray();
            ServerApplication ole = new ServerApplication();
            new GPOleDbDALPlug { Application = ole }.Load();
            ServerApplication sql = new ServerApplication { ConnectionString = NoServer };
            GPSqlDbDALPlug plug = new GPSqlDbDALPlug { Application = sql };
            plug.Load();

            Assert.Equal(NoServer, DbHelperSQL.ConnectionString);
            Assert.Contains(interfaces, t => ole.GetService(t) != null);
            foreach (Type t in interfaces.Where(t => ole.GetService(t) != null))
            {
                Assert.IsAssignableFrom(t, sql.GetService(t));
                Assert.Equal(typeof(GPSqlDbDALPlug).Assembly, sql.GetService(t).GetType().Assembly);
            }
            Assert.All(interfaces.Where(t => ole.GetService(t) == null), t => Assert.Null(sql.GetService(t)));

            plug.UnLoad();
            Assert.All(interfaces, t => Assert.Null(sql.GetService(t)));
        }

        [Fact]
        public void IdListsWithoutIntegersDeleteNothingAndNeverReachTheServer()
        {
            DbHelperSQL.ConnectionString = NoServer;
            Assert.False(new ActionLogDal().DeleteList("a,"));
            Assert.False(new GP_Route().DeleteList(""));
            Assert.False(new GP_ElecMap().DeleteList(1, "x"));
            Assert.False(new GP_ElecMap().DelLines(" ,"));
        }
    }
}
