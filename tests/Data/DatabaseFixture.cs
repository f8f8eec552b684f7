using System;
using System.IO;
using OBMEVAN.Data.GPOleDbDAL;
using OBMEVAN.Framework;
using Xunit;

namespace OBMEVAN.Tests.Data
{
    /// <summary>
    /// A fresh copy of the shipped ZKAccess.mdb with the Access data plugin loaded on it, as
    /// Program.InitPlug does.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public readonly ServerApplication App = new ServerApplication();
        public readonly string DbFile = Path.Combine(Path.GetTempPath(), "obmevan-" + Guid.NewGuid().ToString("N") + ".mdb");
        private readonly GPOleDbDALPlug plug = new GPOleDbDALPlug();

        public DatabaseFixture()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZKAccess.mdb"), DbFile);
            App.ConnectionString = "Provider = Microsoft.Jet.OleDb.4.0; Data Source =" + DbFile + ";";
            plug.Application = App;
            plug.Load();
        }

        public void Dispose()
        {
            plug.UnLoad();
            File.Delete(DbFile);
        }
    }

    // The Jet helper keeps one static connection string, so database tests never run side by side.
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }
}
