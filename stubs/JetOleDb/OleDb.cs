// Stands in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0 through System.Data.OleDb), which
// Mono does not implement. The types sit in the global namespace, so every file with
// `using System.Data.OleDb;` binds to them. An .mdb file is an SQLite database; JetSql turns the
// Jet SQL into SQLite SQL.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

public enum OleDbType { Integer, SmallInt, VarChar, Date, DBDate, Boolean, Binary }

public class OleDbConnection : IDisposable
{
    internal readonly SqliteConnection Db;

    static OleDbConnection()
    {
        JetSql.RegisterFunctions();
    }

    public OleDbConnection(string connectionString)
    {
        DataSource = JetSql.DataSource(connectionString);
        // Jet opens an existing file only; it never creates one.
        Db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DataSource, FailIfMissing = true }.ConnectionString);
    }

    public string DataSource { get; }

    public ConnectionState State => Db.State;

    public void Open() => Db.Open();

    public void Close() => Db.Close();

    public OleDbTransaction BeginTransaction() => new OleDbTransaction(Db.BeginTransaction());

    public void Dispose() => Db.Dispose();
}

public class OleDbTransaction
{
    internal readonly SqliteTransaction Tx;

    internal OleDbTransaction(SqliteTransaction tx)
    {
        Tx = tx;
    }

    public void Commit() => Tx.Commit();

    public void Rollback() => Tx.Rollback();
}

public class OleDbParameter
{
    internal readonly OleDbType Type;

    // Jet binds by position, so the name only documents the placeholder.
    public OleDbParameter(string name, OleDbType dataType)
    {
        Type = dataType;
    }

    public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType)
    {
    }

    public object Value { get; set; }

    // True is -1; a Date keeps date and time, a DBDate the date only, both as sortable text.
    internal object Bound()
    {
        if (Value == null || Value is DBNull)
            return DBNull.Value;
        if (Type == OleDbType.Boolean || Value is bool)
            return Convert.ToBoolean(Value) ? -1L : 0L;
        if (Value is DateTime d)
            return Type == OleDbType.DBDate ? d.ToString("yyyy-MM-dd") : JetSql.Text(d);
        return Value;
    }
}

public class OleDbCommand
{
    public OleDbCommand()
    {
    }

    public OleDbCommand(string cmdText, OleDbConnection connection)
    {
        CommandText = cmdText;
        Connection = connection;
    }

    public string CommandText { get; set; }

    public OleDbConnection Connection { get; set; }

    public OleDbTransaction Transaction { get; set; }

    public List<OleDbParameter> Parameters { get; } = new List<OleDbParameter>();

    // Rows affected by INSERT, UPDATE or DELETE; DDL gives 0.
    public int ExecuteNonQuery()
    {
        int rows = 0;
        foreach (SqliteCommand cmd in Prepare())
            using (cmd)
                rows += cmd.ExecuteNonQuery();
        return Regex.IsMatch(CommandText, @"^\s*(insert|update|delete)\b", RegexOptions.IgnoreCase) ? rows : 0;
    }

    public object ExecuteScalar()
    {
        object result = null;
        foreach (SqliteCommand cmd in Prepare())
            using (cmd)
                result = cmd.ExecuteScalar();
        return result;
    }

    // One Jet statement may become several SQLite ones (or none). The n-th distinct @name in the
    // text takes the n-th parameter, as Jet binds them; parameters beyond those are ignored.
    internal List<SqliteCommand> Prepare()
    {
        var names = new List<string>();
        var cmds = new List<SqliteCommand>();
        foreach (string sql in JetSql.Translate(CommandText, names))
            cmds.Add(new SqliteCommand(sql, Connection.Db, Transaction?.Tx));
        if (names.Count > Parameters.Count)
            throw new InvalidOperationException("No value given for one or more required parameters.");
        foreach (SqliteCommand cmd in cmds)
            for (int i = 0; i < names.Count; i++)
                cmd.Parameters.AddWithValue("@p" + i, Parameters[i].Bound());
        return cmds;
    }
}

public class OleDbDataAdapter
{
    private readonly OleDbCommand command;

    public OleDbDataAdapter(OleDbCommand selectCommand)
    {
        command = selectCommand;
    }

    public int Fill(DataSet dataSet, string srcTable)
    {
        List<SqliteCommand> cmds = command.Prepare();
        using (var adapter = new SqliteDataAdapter(cmds[cmds.Count - 1]))
            return adapter.Fill(dataSet, srcTable);
    }
}
