/*
 * Wraps ADODB connections and recordsets for whichever database AppSite is configured to use. The
 * static helpers open a fresh connection for each call, either to run a list of statements or to
 * copy a query's rows into a DataTable. The instance members work against the batConn field and
 * record every recordset they open so all can be closed together. The connection string comes from
 * the Access or SQL Server helper, chosen by AppSite's DataType. Type helpers translate between
 * ADO DataTypeEnum, CLR types and DbType, and CreateParameter uses them to infer a parameter's
 * type from its value.
 */
using System;
using System.Reflection;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using ADODB;
using OBMEVAN.ConfigManager;
using System.Collections.Generic;

namespace OBMEVAN.Data.DBUtility
{
    public partial class DbHelperADODB : IDisposable
    {
        /// <summary>
        /// Every recordset opened by GetRecordSet is added here so ClearRecordSet can close them
        /// all in one pass. Dispose(true) sets the list to null, so the instance cannot open
        /// recordsets after disposal.
        /// </summary>
        List<Recordset> lstRS = new List<Recordset>();
        /// <summary>
        /// Holds the most recent recordset returned by GetRecordSet; the same object is also in
        /// lstRS, which is what ClearRecordSet walks.
        /// </summary>
        private Recordset batRs;
        /// <summary>
        /// Shared connection for GetRecordSet, ExecuteScalar and the three transaction methods. The
        /// transaction methods do nothing while it is null or closed, and the recordset methods
        /// need it open.
        /// </summary>
        private Connection batConn;

        #region Public Properties
        /// <summary>
        /// Changed only by the three transaction-event handlers below and read through
        /// IsInTransaction.
        /// </summary>
        private bool IsInTrans = false;
        #endregion

        #region Internal Properties
        #endregion

        #region Constructors and Destructors
        public DbHelperADODB()
        {
        }
        #endregion

        /// <summary>
        /// Access reuses the OLE DB helper's string, while MsSql asks DbHelperSQL for an ADO-format
        /// string. Any other DataType yields an empty string, which GetConnection would assign as
        /// is.
        /// </summary>
        public static string ConnectionString
        {
            get
            {
                switch (AppSite.Instance.DataType)
                {

                    case DataType.Access:
                        return DbHelperOleDb.ConnectionString;
                    case DataType.MsSql:
                        return DbHelperSQL.GetADOConnectionString();
                }

                return string.Empty;

            }
        }

        /// <summary>
        /// Returns an unopened connection, and the caller must Open and Close it. A null or empty
        /// connstr falls back to ConnectionString, so passing "" as the callers in this class do
        /// picks the configured database.
        /// </summary>
        public static Connection GetConnection(string connstr = "")
        {
            Connection conn = new Connection();

            if (string.IsNullOrEmpty(connstr))
            {
                conn.ConnectionString = ConnectionString;
            }
            else
            {
                conn.ConnectionString = connstr;
            }

            return conn;
        }

        #region Public Common Methods
        /// <summary>
        /// Wraps the statement in a one-item list with ContinueOnError true and no transaction. A
        /// failing statement therefore raises no exception here and the call returns 0.
        /// </summary>
        public static int Execute(string strSql, CommandTypeEnum cmdType = CommandTypeEnum.adCmdText)
        {
            List<string> lstSql = new List<string>();
            lstSql.Add(strSql);

            return Execute(lstSql, true, false, cmdType);
        }

        /// <summary>
        /// Returns the sum of rows affected by each statement; for example, three statements
        /// affecting 2, 0 and 5 rows return 7. A null or empty list returns 0 before any connection
        /// is opened. In transaction mode any failure is rethrown and the outer catch rolls
        /// everything back. Without a transaction and with ContinueOnError false, statements that
        /// ran before the failure keep their effects.
        /// </summary>
        public static int Execute(List<string> lstSql, bool ContinueOnError = true, bool RunAsTransaction = false, CommandTypeEnum cmdType = CommandTypeEnum.adCmdText)
        {
            if (lstSql == null || lstSql.Count <= 0)
                return 0;

            Connection oConnection = null;

            string sql;
            int num = 0;

            oConnection = GetConnection("");

            try
            {
                // Empty user id and password leave authentication to the connection string.
                oConnection.Open("", "", "", -1);

                if (RunAsTransaction)
                {
                    oConnection.BeginTrans();
                }

                for (int i = 0; i < lstSql.Count; i++)
                {
                    sql = lstSql[i];

                    try
                    {
                        object records;

                        // adExecuteNoRecords tells ADO not to build a recordset, and it is ORed
                        // with the command type into the options argument. records receives the
                        // affected-row count, which is cast to int and added to the total.
                        oConnection.Execute(sql, out records, (int)ExecuteOptionEnum.adExecuteNoRecords | (int)cmdType);

                        num = num + (int)records;
                    }
                    catch (Exception ex)
                    {
                        // In transaction mode, or when ContinueOnError is false, the error is
                        // rethrown to the outer catch. Otherwise the statement is skipped and adds
                        // nothing to num.
                        if (RunAsTransaction || (!ContinueOnError))
                        {
                            throw ex;
                        }
                    }
                }

                if (RunAsTransaction)
                {
                    oConnection.CommitTrans();
                }

                oConnection.Close();
                oConnection = null;

                return num;
            }
            catch (Exception e)
            {
                // Rollback and close run only while the connection is still open. If Open itself
                // failed, the state is closed, so nothing is rolled back and the exception simply
                // propagates.
                if (oConnection != null && oConnection.State != (int)ObjectStateEnum.adStateClosed)
                {
                    if (RunAsTransaction)
                    {
                        oConnection.RollbackTrans();
                    }

                    oConnection.Close();
                    oConnection = null;
                }

                throw e;
            }
        }

        public bool IsInTransaction
        {
            get
            {
                return IsInTrans;
            }

        }
        /// <summary>
        /// Handlers with ADODB connection-event signatures that set IsInTrans when a transaction
        /// begins and clear it on commit or rollback.
        /// </summary>
        private void batConn_RollbackTransComplete(Error pError, ref EventStatusEnum adStatus, ADODB.Connection pConnection)
        {
            IsInTrans = false;
        }

        private void batConn_CommitTransComplete(Error pError, ref EventStatusEnum adStatus, ADODB.Connection pConnection)
        {
            IsInTrans = false;
        }

        private void batConn_BeginTransComplete(int TransactionLevel, Error pError, ref EventStatusEnum adStatus, ADODB.Connection pConnection)
        {
            IsInTrans = true;
        }
        /// <summary>
        /// Opens an updatable keyset cursor with optimistic locking on batConn, so the caller can
        /// edit rows through it. The recordset stays open and tracked in lstRS until ClearRecordSet
        /// closes it. batConn must already be open.
        /// </summary>
        public Recordset GetRecordSet(string strSql, CommandTypeEnum cmdType)
        {
            batRs = new Recordset();
            lstRS.Add(batRs);
            batRs.Open(strSql, batConn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockOptimistic, (int)cmdType);

            return batRs;
        }
        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows. It
        /// uses a read-only keyset cursor on batConn and closes the recordset on both the success
        /// and error paths.
        /// </summary>
        public Object ExecuteScalar(string strSql)
        {
            Object obj = null;

            Recordset rs = new Recordset();

            try
            {
                rs.Open(strSql, batConn, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);

                // A keyset cursor reports a real RecordCount, so a query with no rows skips the
                // read and obj stays null.
                if (rs.RecordCount > 0)
                {
                    // Moves off BOF so Fields[0] reads the first row rather than the position
                    // before it.
                    if (rs.BOF == true)
                    {
                        rs.MoveNext();
                    }

                    obj = rs.Fields[0].Value;
                }

                rs.Close();

                rs = null;
            }
            catch (Exception e)
            {
                obj = null;
                if (rs != null)
                {
                    rs.Close();
                    rs = null;
                }

                throw e;
            }



            return obj;
        }
        /// <summary>
        /// These calls go straight to batConn without counting nesting levels. Commit or rollback
        /// must follow a begin on the same open connection.
        /// </summary>
        public void BeginTransaction()
        {
            if (batConn != null && batConn.State != (int)ObjectStateEnum.adStateClosed)
            {
                batConn.BeginTrans();
            }
        }

        public void CommitTransaction()
        {
            if (batConn != null && batConn.State != (int)ObjectStateEnum.adStateClosed)
            {
                batConn.CommitTrans();
            }
        }
        public void RollbackTransaction()
        {
            if (batConn != null && batConn.State != (int)ObjectStateEnum.adStateClosed)
            {
                batConn.RollbackTrans();
            }
        }
        /// <summary>
        /// Closes every recordset in lstRS that is still open, skipping null and already closed
        /// entries, then empties the list. Setting rs to null clears only the local variable, not
        /// the list entry.
        /// </summary>
        private void ClearRecordSet()
        {
            Recordset rs;

            for (int i = 0; i < lstRS.Count; ++i)
            {
                rs = lstRS[i];
                if (rs != null)
                {
                    if (rs.State != (int)ObjectStateEnum.adStateClosed)
                    {
                        rs.Close();
                    }

                    rs = null;
                }


            }

            lstRS.Clear();
        }
        /// <summary>
        /// Opens its own connection and copies every row of the result into a new DataTable,
        /// closing the connection afterwards. Each column is named after the ADO field and typed
        /// object. The final -1 leaves the command type unspecified, so ADO decides how to
        /// interpret strSql.
        /// </summary>
        protected static DataTable Query(string strSql)
        {
            Connection oConnection = null;
            Recordset oRecordset = null;

            DataTable dt = new DataTable();

            try
            {
                oConnection = GetConnection("");

                oConnection.Open("", "", "", -1);
                oRecordset = new Recordset();

                oRecordset.Open(strSql, oConnection, CursorTypeEnum.adOpenKeyset, LockTypeEnum.adLockReadOnly, -1);

                // With zero rows the returned table has neither rows nor columns, because columns
                // are added only inside this branch.
                if (oRecordset.RecordCount > 0)
                {

                    // Columns are typed object rather than mapped through SwitchDataType, so each
                    // cell keeps whatever CLR type ADO hands back.
                    int index; for (index = 0; index < oRecordset.Fields.Count; index++)
                        dt.Columns.Add(oRecordset.Fields[index].Name, typeof(object));

                    if (oRecordset.BOF == true)
                    {
                        oRecordset.MoveNext();
                    }

                    while (oRecordset.EOF == false)
                    {
                        DataRow dr = dt.NewRow();
                        for (int i = 0; i < oRecordset.Fields.Count; i++)
                        {
                            // A missing field is stored as DBNull.Value so the DataRow holds a
                            // database null rather than a CLR null.
                            if (oRecordset.Fields[i] == null)
                                dr[i] = DBNull.Value;
                            else
                                dr[i] = oRecordset.Fields[i].Value;
                        }

                        dt.Rows.Add(dr);

                        // Advances until EOF, so each row of the result becomes exactly one
                        // DataRow, in order.
                        oRecordset.MoveNext();

                    }

                    oRecordset.Close();
                    oRecordset = null;
                }

                oConnection.Close();
                oConnection = null;
            }
            catch (Exception e)
            {
                // Closes the connection only if it opened; the original exception is then rethrown
                // to the caller.
                if (oConnection != null && oConnection.State != (int)ObjectStateEnum.adStateClosed)
                {
                    oConnection.Close();
                    oConnection = null;
                }

                throw e;
            }

            return dt;
        }

        /// <summary>
        /// Unlisted ADO types map to object. adDBTimeStamp maps to DateTime, since values of that
        /// type are date-times.
        /// </summary>
        protected static Type SwitchDataType(DataTypeEnum adType)
        {
            // Signed adTinyInt maps to sbyte and adUnsignedTinyInt to byte. adChar maps to a
            // single char, while the BSTR and variable or wide character types map to string.
            // adError maps to int, and the three binary types map to byte[].
            switch (adType)
            {
                case DataTypeEnum.adEmpty:
                    return typeof(object);
                case DataTypeEnum.adBSTR:
                case DataTypeEnum.adVarChar:
                case DataTypeEnum.adLongVarChar:
                case DataTypeEnum.adWChar:
                case DataTypeEnum.adVarWChar:
                case DataTypeEnum.adLongVarWChar:
                    return typeof(string);
                case DataTypeEnum.adChar:
                    return typeof(char);
                case DataTypeEnum.adInteger:
                case DataTypeEnum.adError:
                    return typeof(int);
                case DataTypeEnum.adUnsignedInt:
                    return typeof(uint);
                case DataTypeEnum.adBigInt:
                    return typeof(long);
                case DataTypeEnum.adUnsignedBigInt:
                    return typeof(ulong);
                case DataTypeEnum.adCurrency:
                case DataTypeEnum.adDecimal:
                case DataTypeEnum.adNumeric:
                case DataTypeEnum.adVarNumeric:
                    return typeof(decimal);
                case DataTypeEnum.adSingle:
                    return typeof(float);
                case DataTypeEnum.adDouble:
                    return typeof(double);
                case DataTypeEnum.adDate:
                case DataTypeEnum.adFileTime:
                case DataTypeEnum.adDBTime:
                case DataTypeEnum.adDBDate:
                    return typeof(DateTime);
                case DataTypeEnum.adDBTimeStamp:
                    return typeof(DateTime);
                case DataTypeEnum.adGUID:
                    return typeof(Guid);
                case DataTypeEnum.adUserDefined:
                case DataTypeEnum.adIDispatch:
                case DataTypeEnum.adVariant:
                case DataTypeEnum.adChapter:
                case DataTypeEnum.adPropVariant:
                case DataTypeEnum.adArray:
                    return typeof(object);
                case DataTypeEnum.adIUnknown:
                    return typeof(object);
                case DataTypeEnum.adTinyInt:
                    return typeof(sbyte);
                case DataTypeEnum.adSmallInt:
                    return typeof(short);
                case DataTypeEnum.adUnsignedTinyInt:
                    return typeof(byte);
                case DataTypeEnum.adUnsignedSmallInt:
                    return typeof(ushort);
                case DataTypeEnum.adBoolean:
                    return typeof(bool);
                case DataTypeEnum.adBinary:
                case DataTypeEnum.adVarBinary:
                case DataTypeEnum.adLongVarBinary:
                    return typeof(byte[]);
                default:
                    return typeof(object);
            }
        }

        /// <summary>
        /// Translates an ADO type to a DbType, and any type not listed falls to DbType.Object.
        /// adChar and adWChar map to the fixed-length DbTypes, adBSTR and adVarChar to AnsiString,
        /// and the wide variable and long character types to String.
        /// </summary>
        protected static DbType GetDbType(DataTypeEnum type)
        {
            switch (type)
            {
                case DataTypeEnum.adBigInt:
                    return DbType.Int64;
                case DataTypeEnum.adBinary:
                    return DbType.Binary;
                case DataTypeEnum.adBoolean:
                    return DbType.Boolean;
                case DataTypeEnum.adBSTR:
                    return DbType.AnsiString;
                case DataTypeEnum.adChapter:
                    return DbType.Object;
                case DataTypeEnum.adChar:
                    return DbType.AnsiStringFixedLength;
                case DataTypeEnum.adCurrency:
                    return DbType.Currency;
                case DataTypeEnum.adDate:
                    return DbType.DateTime;
                case DataTypeEnum.adDBDate:
                    return DbType.DateTime;
                case DataTypeEnum.adDBTime:
                    return DbType.Time;
                case DataTypeEnum.adDBTimeStamp:
                    return DbType.Binary;
                case DataTypeEnum.adDecimal:
                    return DbType.Decimal;
                case DataTypeEnum.adDouble:
                    return DbType.Decimal;
                case DataTypeEnum.adEmpty:
                    return DbType.Object;
                case DataTypeEnum.adError:
                    return DbType.Object;
                case DataTypeEnum.adFileTime:
                    return DbType.Object;
                case DataTypeEnum.adGUID:
                    return DbType.Guid;
                case DataTypeEnum.adIDispatch:
                    return DbType.Object;
                case DataTypeEnum.adInteger:
                    return DbType.Int32;
                case DataTypeEnum.adIUnknown:
                    return DbType.Object;
                case DataTypeEnum.adLongVarBinary:
                    return DbType.Binary;
                case DataTypeEnum.adLongVarChar:
                    return DbType.String;
                case DataTypeEnum.adLongVarWChar:
                    return DbType.String;
                case DataTypeEnum.adNumeric:
                    return DbType.Decimal;
                case DataTypeEnum.adPropVariant:
                    return DbType.Object;
                case DataTypeEnum.adSingle:
                    return DbType.Decimal;
                case DataTypeEnum.adSmallInt:
                    return DbType.Int16;
                case DataTypeEnum.adTinyInt:
                    return DbType.SByte;
                case DataTypeEnum.adUnsignedBigInt:
                    return DbType.UInt64;
                case DataTypeEnum.adUnsignedInt:
                    return DbType.UInt32;
                case DataTypeEnum.adUnsignedSmallInt:
                    return DbType.UInt16;
                case DataTypeEnum.adUnsignedTinyInt:
                    return DbType.Byte;
                case DataTypeEnum.adUserDefined:
                    return DbType.Object;
                case DataTypeEnum.adVarBinary:
                    return DbType.Binary;
                case DataTypeEnum.adVarChar:
                    return DbType.AnsiString;
                case DataTypeEnum.adVariant:
                    return DbType.Object;
                case DataTypeEnum.adVarNumeric:
                    return DbType.Decimal;
                case DataTypeEnum.adVarWChar:
                    return DbType.String;
                case DataTypeEnum.adWChar:
                    return DbType.StringFixedLength;
                default:
                    return DbType.Object;
            }

        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static ADODB.Parameter CreateParameter(string pName, object pValue, ParameterDirectionEnum pDirection = ParameterDirectionEnum.adParamInput, DataTypeEnum pType = DataTypeEnum.adEmpty)
        {
            ADODB.Parameter parameter = new ADODB.Parameter();
            parameter.Name = pName;
            parameter.Direction = pDirection;

            // When pType is left at adEmpty, the type is inferred from the value. For example, 42
            // becomes adInteger and "abc" becomes adVarChar, while a null value matches no check
            // and becomes adIUnknown.
            parameter.Type = pType == DataTypeEnum.adEmpty ? GetAdodbType(pValue) : pType;
            // Size is set to int.MaxValue for every parameter whatever its type.
            parameter.Size = int.MaxValue;

            // A null value is stored as DBNull.Value so ADO sends a database null.
            if (pValue == null)
            {
                parameter.Value = DBNull.Value;
            }
            else
            {
                parameter.Value = pValue;
            }

            return parameter;
        }

        /// <summary>
        /// Checks run top to bottom and the first match wins. DateTime maps to adDate, TimeSpan to
        /// adDBTimeStamp and byte[] to adVarBinary. Null, or any type not listed such as
        /// DateTimeOffset, yields adIUnknown.
        /// </summary>
        protected static DataTypeEnum GetAdodbType(object pValue)
        {
            if (pValue is string)
                return DataTypeEnum.adVarChar;
            if (pValue is char)
                return DataTypeEnum.adChar;
            if (pValue is sbyte)
                return DataTypeEnum.adTinyInt;
            if (pValue is byte)
                return DataTypeEnum.adUnsignedTinyInt;
            if (pValue is Int16 || pValue is short)
                return DataTypeEnum.adSmallInt;
            if (pValue is UInt16 || pValue is ushort)
                return DataTypeEnum.adUnsignedSmallInt;
            if (pValue is Int32 || pValue is int)
                return DataTypeEnum.adInteger;
            if (pValue is UInt32 || pValue is uint)
                return DataTypeEnum.adUnsignedInt;
            if (pValue is Int64 || pValue is Int64)
                return DataTypeEnum.adBigInt;
            if (pValue is UInt64 || pValue is ulong)
                return DataTypeEnum.adUnsignedBigInt;
            if (pValue is decimal || pValue is decimal)
                return DataTypeEnum.adDecimal;
            if (pValue is float)
                return DataTypeEnum.adSingle;
            if (pValue is double || pValue is double)
                return DataTypeEnum.adDouble;
            if (pValue is DateTime)
                return DataTypeEnum.adDate;
            if (pValue is TimeSpan)
                return DataTypeEnum.adDBTimeStamp;
            if (pValue is bool)
                return DataTypeEnum.adBoolean;
            if (pValue is Guid)
                return DataTypeEnum.adGUID;
            if (pValue is byte[])
                return DataTypeEnum.adVarBinary;
            else
                return DataTypeEnum.adIUnknown;
        }

        #endregion

        #region IDisposable interface

        /// <summary>
        /// The finalizer passes false, so lstRS is left alone when disposal comes from the garbage
        /// collector.
        /// </summary>
        ~DbHelperADODB()
        {
            Dispose(false);
        }

        /// <summary>
        /// Disposes with managed cleanup and suppresses the finalizer, so the cleanup runs only
        /// once.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Set on the first Dispose call, so a second call or a later finalizer returns at once.
        /// </summary>
        bool isDisposed = false;

        /// <summary>
        /// Calls Close, then drops the batRs and batConn references. lstRS is set to null only when
        /// disposing explicitly.
        /// </summary>
        private void Dispose(bool freeManagedObjectsAlso)
        {
            if (isDisposed)
                return;

            isDisposed = true;

            Close();
            this.batRs = null;
            this.batConn = null;

            if (freeManagedObjectsAlso)
            {
                this.lstRS = null;
            }
        }


        #endregion

        #region 事件定义(写数据库句柄)
        /// <summary>
        /// A handler receives an open connection, a new unopened recordset, Missing.Value for
        /// optional COM arguments, and the caller's buffer. Its return value becomes BatchWithADO's
        /// result.
        /// </summary>
        public delegate object SaveDataHandle(Connection conn, Recordset rs, Object missing, Object buf);

        private SaveDataHandle saveDataHandler = null;

        /// <summary>
        /// Both accessors update saveDataHandler without a lock. Each builds a new combined or
        /// reduced delegate and publishes it with CompareExchange, retrying if another thread
        /// replaced the field in between.
        /// </summary>
        public event SaveDataHandle SaveDataToDB
        {
            add
            {
                SaveDataHandle comparand;
                SaveDataHandle current = this.saveDataHandler;
                do
                {
                    comparand = current;
                    SaveDataHandle updated = (SaveDataHandle)Delegate.Combine(comparand, value);
                    // CompareExchange returns the value it found. If that differs from comparand,
                    // another subscription won the race, so the loop recombines against the newer
                    // value.
                    current = System.Threading.Interlocked.CompareExchange<SaveDataHandle>(ref this.saveDataHandler, updated, comparand);
                }
                while (current != comparand);
            }
            remove
            {
                SaveDataHandle comparand;
                SaveDataHandle current = this.saveDataHandler;
                do
                {
                    comparand = current;
                    SaveDataHandle updated = (SaveDataHandle)Delegate.Remove(comparand, value);
                    current = System.Threading.Interlocked.CompareExchange<SaveDataHandle>(ref this.saveDataHandler, updated, comparand);
                }
                while (current != comparand);

            }
        }

        /// <summary>
        /// With no subscriber it opens and closes a connection and returns null. With several
        /// subscribers all run in order and, as with any multicast delegate, the last one's return
        /// value is returned. The finally block closes the recordset if a handler left it open,
        /// then closes the connection.
        /// </summary>
        public object BatchWithADO(object buf)
        {
            Connection con = GetConnection("");

            Recordset rs = new Recordset();
            try
            {
                con.Open("", "", "", -1);

                // Missing.Value is what ADO COM methods accept for omitted optional arguments, and
                // handlers receive it for that use.
                object miss = Missing.Value;

                if (saveDataHandler != null)
                {
                    return saveDataHandler(con, rs, miss, buf);
                }

                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                if (rs != null && rs.State != (int)ObjectStateEnum.adStateClosed)
                {

                    rs.Close();
                }

                if (con != null && con.State != (int)ObjectStateEnum.adStateClosed)
                {
                    con.Close();
                    con = null;
                }
            }
        }
        #endregion
    }
}
