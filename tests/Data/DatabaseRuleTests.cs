using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPOleDbDAL;
using OBMEVAN.Framework;
using OBMEVAN.Utils;
using Xunit;
using B = OBMEVAN.Data.GPBLL;
using M = OBMEVAN.Data.GPModel;

namespace OBMEVAN.Tests.Data
{
    /// <summary>
    /// What the data jobs rest on: the plugin, initialisation, transactions, backup and restore.
    /// </summary>
    [Collection("Database")]
    public class DatabaseRuleTests : IClassFixture<DatabaseFixture>
    {
        private readonly DatabaseFixture db;

        public DatabaseRuleTests(DatabaseFixture db)
        {
            this.db = db;
        }

        private int AddTag(string card)
        {
            var tags = new B.GP_Tag(db.App);
            tags.Add(new M.GP_Tag { TagName = "T" + card, TagSN = card, Active = true });
            return tags.GetID("TagSN", card);
        }

        [Fact]
        public void Plugin_load_lets_a_BLL_find_its_DAL_and_unload_removes_it()
        {
            var app = new ServerApplication { ConnectionString = db.App.ConnectionString };
            var plug = new GPOleDbDALPlug { Application = app };
            Assert.Throws<NullReferenceException>(() => new B.GP_Tag(app).GetMaxID());
            plug.Load();
            Assert.True(new B.GP_Tag(app).GetMaxID() >= 1);
            Assert.IsType<UserInfoDal>(app.GetService(typeof(IUserInfo)));
            plug.UnLoad();
            Assert.Null(app.GetService(typeof(IGP_ElecMap)));
            Assert.Throws<NullReferenceException>(() => new B.AuthUserBll(app).GetAllList());
        }

        [Fact]
        public void IniDataBase_empties_a_table_and_restarts_its_ids()
        {
            AddTag("4001");
            AddTag("4002");
            var config = new B.GP_Config(db.App);
            Assert.True(config.IniDataBase("GP_Tag"));
            Assert.Empty(new B.GP_Tag(db.App).GetModelList(""));
            Assert.Equal(1, AddTag("4003"));
        }

        [Fact]
        public void A_failing_statement_rolls_the_whole_delete_back()
        {
            int tag = AddTag("4101");
            var config = new B.GP_Config(db.App);
            Assert.False(config.DeleteList("GP_Tag", "TagID", new List<string> { tag.ToString(), "no_such_column" }, ""));
            Assert.True(new B.GP_Tag(db.App).Exists(tag));
            Assert.True(config.DeleteList("GP_Tag", "TagID", new List<string> { tag.ToString() }, ""));
            Assert.False(new B.GP_Tag(db.App).Exists(tag));
        }

        [Fact]
        public void Backup_then_restore_brings_the_database_back()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obmevan-bak-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            AppSite site = AppSite.Instance;
            site.SetNodeValue("data", "Access");
            site.SetNodeValue("ConnectionString", db.App.ConnectionString);
            site.SetNodeValue("BakDBPath", dir);
            try
            {
                int kept = AddTag("4201");
                DataHelper.DbBack(false);
                string backup = Directory.GetFiles(dir).Single();
                Assert.Matches(@"^obmevan-\w+_\d{14}\.mdb$", Path.GetFileName(backup));
                new B.GP_Tag(db.App).Delete(kept);
                AddTag("4202");

                site.SetNodeValue("IsRestoreDB", "1");
                site.SetNodeValue("RestoreDBPath", backup);
                DataHelper.RestoreDataBase();
                Assert.Equal("0", site.GetNodeValueByName("IsRestoreDB"));
                var tags = new B.GP_Tag(db.App);
                Assert.True(tags.Exists(kept));
                Assert.Equal(0, tags.GetID("TagSN", "4202"));
            }
            finally
            {
                foreach (string key in new[] { "data", "ConnectionString", "BakDBPath", "RestoreDBPath" })
                    site.SetNodeValue(key, "");
                Directory.Delete(dir, true);
            }
        }
    }
}
