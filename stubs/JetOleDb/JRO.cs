// Stands in for JRO (Jet and Replication Objects), whose JetEngine compacts a Jet database into a
// new file; here an SQLite VACUUM INTO does that.
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngine
    {
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            using (var source = new OleDbConnection(SourceConnection))
            using (var cmd = new SqliteCommand("VACUUM INTO '" + JetSql.DataSource(Destconnection).Replace("'", "''") + "'", source.Db))
            {
                source.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
