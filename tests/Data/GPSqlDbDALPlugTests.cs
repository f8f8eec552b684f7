/*
 * Checks that the SQL Server data plugin registers the same service interfaces as the Access
 * plugin, using implementations from its own assembly, and that UnLoad takes them all back. The
 * test loads both plugins on separate ServerApplication objects and compares GetService across
 * every public interface of the IDAL assembly.
 */
using System;
using System.Linq;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPOleDbDAL;
using Sql = OBMEVAN.Data.GPSqlDbDAL;
using OBMEVAN.Framework;
using Xunit;

namespace OBMEVAN.Tests.Data
{
    // Loading the Access plugin sets the Jet helper's static connection string (kept as it is here).
    [Collection("Database")]
    public class GPSqlDbDALPlugTests
    {
        // Port 1 on loopback refuses at once, should anything try to reach the server.
        const string NoServer = "Data Source=127.0.0.1,1;Initial Catalog=ZKAccess;Integrated Security=SSPI";

        [Fact]
        public void LoadRegistersWhatTheAccessPluginRegistersAndUnLoadRemovesIt()
        {
            // Takes every public interface of the assembly that declares IGP_Tag, whether any
            // plugin registers it or not.
            Type[] interfaces = typeof(IGP_Tag).Assembly.GetTypes().Where(t => t.IsInterface && t.IsPublic).ToArray();
            ServerApplication sql = new ServerApplication { ConnectionString = NoServer };
            Sql.GPSqlDbDALPlug plug = new Sql.GPSqlDbDALPlug { Application = sql };
            plug.Load();
            ServerApplication ole = new ServerApplication { ConnectionString = DbHelperOleDb.ConnectionString };
            GPOleDbDALPlug olePlug = new GPOleDbDALPlug { Application = ole };
            olePlug.Load();

            // Loading copies the application's connection string into the SQL helper's static
            // string.
            Assert.Equal(NoServer, DbHelperSQL.ConnectionString);
            // Guards the loop below against passing with nothing to check: at least one interface
            // must be registered.
            Assert.Contains(interfaces, t => ole.GetService(t) != null);
            foreach (Type t in interfaces.Where(t => ole.GetService(t) != null))
            {
                Assert.IsAssignableFrom(t, sql.GetService(t));
                // Each implementation must come from the SQL plugin's assembly, not from the
                // Access one.
                Assert.Equal(typeof(Sql.GPSqlDbDALPlug).Assembly, sql.GetService(t).GetType().Assembly);
            }
            // Interfaces the Access plugin leaves out must be absent on the SQL side too, so the
            // two sets match exactly.
            Assert.All(interfaces.Where(t => ole.GetService(t) == null), t => Assert.Null(sql.GetService(t)));

            plug.UnLoad();
            olePlug.UnLoad();
            // The ?? lets one assert cover both applications, since the result is null only when
            // neither still holds the service.
            Assert.All(interfaces, t => Assert.Null(sql.GetService(t) ?? ole.GetService(t)));
        }
    }
}
