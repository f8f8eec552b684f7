// Stands in for ADO (the ADODB COM library): Connection with its transactions, Recordset
// opened on SQL or on a table with AddNew/Fields/Update/UpdateBatch, Field, Parameter and the
// enums that DbHelperADODB and the record savers use. It runs over the Jet OLE DB stand-in, or over
// SqlClient for a SQLOLEDB (SQL Server) connection string.
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace ADODB
{
    public enum CommandTypeEnum { adCmdText = 1, adCmdTable = 2 }

    public enum ExecuteOptionEnum { adExecuteNoRecords = 128 }

    public enum ObjectStateEnum { adStateClosed = 0, adStateOpen = 1 }

    public enum CursorTypeEnum { adOpenKeyset }

    public enum LockTypeEnum { adLockReadOnly, adLockOptimistic }

    public enum AffectEnum { adAffectAll }

    public enum EventStatusEnum { }

    public enum ParameterDirectionEnum { adParamInput }

    /// <summary>
    /// Members number 0, 1, 2 and on in declaration order, not by ADO's own type codes (adVarWChar
    /// is 202 in ADO), so their integer values do not match ADO's.
    /// </summary>
    public enum DataTypeEnum
    {
        adEmpty, adTinyInt, adSmallInt, adInteger, adBigInt, adUnsignedTinyInt, adUnsignedSmallInt,
        adUnsignedInt, adUnsignedBigInt, adSingle, adDouble, adCurrency, adDecimal, adNumeric,
        adBoolean, adError, adUserDefined, adVariant, adIDispatch, adIUnknown, adGUID, adDate,
        adDBDate, adDBTime, adDBTimeStamp, adBSTR, adChar, adVarChar, adLongVarChar, adWChar,
        adVarWChar, adLongVarWChar, adBinary, adVarBinary, adLongVarBinary, adChapter, adFileTime,
        adPropVariant, adVarNumeric, adArray
    }

    public class Error
    {
    }

    public class Connection
    {
        internal OleDbConnection Db;
        internal OleDbTransaction Tx;
        internal SqlConnection Sql;
        internal SqlTransaction SqlTx;

        public string ConnectionString { get; set; }

        public int State => (int)((Sql != null ? Sql.State : Db?.State) == ConnectionState.Open ? ObjectStateEnum.adStateOpen : ObjectStateEnum.adStateClosed);

        /// <summary>
        /// UserID, Password and Options go unused here, whereas ADO passes the user and password on
        /// to the provider.
        /// </summary>
        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            var cs = new DbConnectionStringBuilder { ConnectionString = string.IsNullOrEmpty(ConnectionString) ? this.ConnectionString : ConnectionString };
            if (cs.TryGetValue("Provider", out object provider) && provider.ToString().Equals("SQLOLEDB", StringComparison.OrdinalIgnoreCase))
            {
                cs.Remove("Provider");
                Sql = new SqlConnection(cs.ConnectionString);
                Sql.Open();
                return;
            }
            Db = new OleDbConnection(cs.ConnectionString);
            Db.Open();
        }

        public void Close()
        {
            Tx = null;
            SqlTx = null;
            Sql?.Close();
            Db?.Close();
        }

        public void Execute(string CommandText, out object RecordsAffected, int Options)
        {
            RecordsAffected = Sql != null ? new SqlCommand(CommandText, Sql, SqlTx).ExecuteNonQuery() : Command(CommandText).ExecuteNonQuery();
        }

        public void BeginTrans()
        {
            if (Sql != null)
                SqlTx = Sql.BeginTransaction();
            else
                Tx = Db.BeginTransaction();
        }

        public void CommitTrans()
        {
            if (Sql != null)
                SqlTx.Commit();
            else
                Tx.Commit();
            Tx = null;
            SqlTx = null;
        }

        public void RollbackTrans()
        {
            if (Sql != null)
                SqlTx.Rollback();
            else
                Tx.Rollback();
            Tx = null;
            SqlTx = null;
        }

        internal OleDbCommand Command(string sql) => new OleDbCommand(sql, Db) { Transaction = Tx };
    }

    public class Field
    {
        private readonly Recordset rs;
        private readonly DataColumn column;

        internal Field(Recordset recordset, DataColumn dataColumn)
        {
            rs = recordset;
            column = dataColumn;
        }

        public string Name => column.ColumnName;

        // A database NULL reads as DBNull.
        public object Value
        {
            get => rs.Current[column];
            set => rs.Current[column] = value ?? DBNull.Value;
        }
    }

    public class Fields
    {
        private readonly Recordset rs;

        internal Fields(Recordset recordset)
        {
            rs = recordset;
        }

        public int Count => rs.Table.Columns.Count;

        // By position or by name.
        public Field this[object Index] => new Field(rs, Index is string name ? rs.Table.Columns[name] : rs.Table.Columns[Convert.ToInt32(Index)]);
    }

    public class Recordset
    {
        private Connection conn;
        private string table;
        private int pos;

        internal DataTable Table;

        internal DataRow Current => !BOF && !EOF ? Table.Rows[pos] : throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");

        public int State => (int)(Table == null ? ObjectStateEnum.adStateClosed : ObjectStateEnum.adStateOpen);

        public bool BOF => pos < 0 || Table.Rows.Count == 0;

        public bool EOF => pos >= Table.Rows.Count;

        public int RecordCount => Table.Rows.Count;

        public Fields Fields => new Fields(this);

        // Source is SQL, whose rows are read at once, or a table name with adCmdTable, which is
        // opened for adding rows and reads its columns only.
        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            // CursorType and LockType go unused, so a recordset opened adLockReadOnly still takes
            // AddNew and Update, which ADO refuses.
            conn = (Connection)ActiveConnection;
            table = Options == (int)CommandTypeEnum.adCmdTable ? (string)Source : null;
            var ds = new DataSet();
            string sql = table != null ? "SELECT * FROM [" + table + "] WHERE 1 = 0" : (string)Source;
            if (conn.Sql != null)
                new SqlDataAdapter(new SqlCommand(sql, conn.Sql, conn.SqlTx)).Fill(ds, "rs");
            else
                new OleDbDataAdapter(conn.Command(sql)).Fill(ds, "rs");
            Table = ds.Tables[0];
            pos = 0;
        }

        public void Close()
        {
            Table = null;
        }

        public void MoveFirst() => pos = 0;

        public void MoveNext() => pos++;

        /// <summary>
        /// FieldList and Values are ignored, unlike ADO, which fills the new record from them.
        /// </summary>
        public void AddNew(object FieldList, object Values)
        {
            Table.Rows.Add(Table.NewRow());
            pos = Table.Rows.Count - 1;
        }

        // Writes the added rows to the table; the autonumber fills in on the database side.
        public void Update(object Fields, object Values)
        {
            // Writes every row added since the last write, not only the current record as ADO's
            // Update does; edits to rows that were read, and the Fields and Values arguments, are
            // not saved.
            foreach (DataRow row in Table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Added))
            {
                DataColumn[] cols = Table.Columns.Cast<DataColumn>().Where(c => !(row[c] is DBNull)).ToArray();
                string sql = "INSERT INTO [" + table + "] (" + string.Join(",", cols.Select(c => "[" + c.ColumnName + "]"))
                    + ") VALUES (" + string.Join(",", cols.Select(c => "@" + c.ColumnName)) + ")";
                if (conn.Sql != null)
                {
                    SqlCommand sqlCmd = new SqlCommand(sql, conn.Sql, conn.SqlTx);
                    foreach (DataColumn c in cols)
                        sqlCmd.Parameters.AddWithValue("@" + c.ColumnName, row[c]);
                    sqlCmd.ExecuteNonQuery();
                }
                else
                {
                    OleDbCommand cmd = conn.Command(sql);
                    foreach (DataColumn c in cols)
                        cmd.Parameters.Add(new OleDbParameter("@" + c.ColumnName, OleDbType.VarChar) { Value = row[c] });
                    cmd.ExecuteNonQuery();
                }
                row.AcceptChanges();
            }
        }

        public void UpdateBatch(AffectEnum AffectRecords) => Update(null, null);
    }

    public class Parameter
    {
        public string Name { get; set; }

        public ParameterDirectionEnum Direction { get; set; }

        public DataTypeEnum Type { get; set; }

        public int Size { get; set; }

        public object Value { get; set; }
    }
}
