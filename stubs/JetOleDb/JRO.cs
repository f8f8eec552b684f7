// Stands in for the Jet OLE DB provider's compaction through JRO (Jet and Replication Objects):
// JetEngine.CompactDatabase copies a database into a new compact file, here by SQLite's VACUUM INTO.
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
