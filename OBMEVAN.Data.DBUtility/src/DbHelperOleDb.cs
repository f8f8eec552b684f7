/*
 * Two static helpers run SQL against an Access database through OLE DB. DbHelperOleDb opens a new
 * connection from the static ConnectionString for each call and closes it on return. Every command
 * passes through PrepareCommand, which opens the connection if needed and loads the parameters.
 * The scalar helpers build on each other: GetSingle feeds GetID, and GetID feeds Exists and
 * GetMaxID. The existence checks run a query that returns no rows and treat any exception as
 * "missing". DbHelperOleDbEx keeps one shared connection instead, so Open must succeed before its
 * ExecuteSql or Query run, and Close releases it.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;

namespace OBMEVAN.Data.DBUtility
{
    /// <summary>
    /// Access (Jet OLE DB) 数据访问基础类。Each call opens its own connection on ConnectionString.
    /// </summary>
    public abstract class DbHelperOleDb
    {
        /// <summary>
        /// 数据库连接字符串, e.g. "Provider = Microsoft.Jet.OleDb.4.0; Data Source = ...\ZKAccess.mdb;"
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// 得到下一个可用的ID (max + 1, 1 for an empty table)。
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // On an empty table max() is NULL, and NULL+1 stays NULL. GetSingle turns that into
            // null, so the result is 1. If the highest value is 7, the query returns 8. Both names
            // go straight into the SQL text, so they must be valid Access identifiers.
            object obj = GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            return obj == null ? 1 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回第一行第一列的整数值，没有记录时返回0。
        /// </summary>
        public static int GetID(string strSql, params OleDbParameter[] cmdParms)
        {
            // A missing row and a SQL NULL both arrive here as null and become 0. A value that is
            // not numeric makes Convert.ToInt32 throw.
            object obj = GetSingle(strSql, cmdParms);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 执行 select count(..) 语句，计数不为0时返回true。
        /// </summary>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            // The statement must return a number, such as a count: a count of 3 gives true, and 0
            // or no row gives false.
            return GetID(strSql, cmdParms) != 0;
        }

        /// <summary>
        /// 检查表或查询是否存在
        /// </summary>
        public static bool TabExists(string TableName)
        {
            // The "where 1 = 0" filter means no rows are read, so only whether Access can compile
            // the statement against the table or query matters.
            return Selectable("select count(1) from [" + TableName + "] where 1 = 0");
        }

        /// <summary>
        /// 检查列是否存在
        /// </summary>
        public static bool ColumnExists(string tableName, string columnName)
        {
            return Selectable("select [" + columnName + "] from [" + tableName + "] where 1 = 0");
        }

        /// <summary>
        /// Every exception, including a failed connection or a bad ConnectionString, is reported as
        /// false, so false does not prove the object is absent.
        /// </summary>
        private static bool Selectable(string strSql)
        {
            try
            {
                Query(strSql);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数。
        /// </summary>
        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            // The using block closes the connection that PrepareCommand opened, even when
            // ExecuteNonQuery throws.
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                OleDbCommand cmd = new OleDbCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object），空值返回null。
        /// </summary>
        public static object GetSingle(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                OleDbCommand cmd = new OleDbCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                object obj = cmd.ExecuteScalar();
                // GetID and GetMaxID rely on getting plain null here, whether there was no row or
                // the value was SQL NULL.
                return (obj == null || obj == DBNull.Value) ? null : obj;
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                OleDbCommand cmd = new OleDbCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                DataSet ds = new DataSet();
                // The table is named "ds", and callers reach it as Tables[0].
                new OleDbDataAdapter(cmd).Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 准备执行一个命令
        /// </summary>
        public static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, string cmdText, OleDbParameter[] cmdParms)
        {
            // It opens the connection only when it is not already open, so the per-call
            // connections and the shared DbHelperOleDbEx connection both work. A null connection
            // throws here.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.Transaction = trans;
            // The parameters are cleared because ExecuteTrans reuses one command for several
            // statements, and old parameters would otherwise carry over.
            cmd.Parameters.Clear();
            if (cmdParms != null)
                cmd.Parameters.AddRange(cmdParms);
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务：全部成功时提交并返回true，否则回滚并返回false。
        /// </summary>
        public static bool ExecuteTrans(List<string> SQLStringList)
        {
            // All statements share one command and one transaction. The first failure stops the
            // loop, and the rollback undoes the statements that already ran. An empty list commits
            // nothing and returns true.
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                OleDbTransaction tx = conn.BeginTransaction();
                OleDbCommand cmd = new OleDbCommand();
                try
                {
                    foreach (string strSql in SQLStringList)
                    {
                        PrepareCommand(cmd, conn, tx, strSql, null);
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                    return true;
                }
                catch (Exception)
                {
                    tx.Rollback();
                    return false;
                }
            }
        }

        /// <summary>
        /// 在事务中执行一条新增语句，返回新记录的ID (max of strField in strTable)，失败时返回0。
        /// </summary>
        public static int ExecuteTrans(string strSql, string strField, string strTable)
        {
            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                conn.Open();
                OleDbTransaction tx = conn.BeginTransaction();
                OleDbCommand cmd = new OleDbCommand();
                try
                {
                    PrepareCommand(cmd, conn, tx, strSql, null);
                    cmd.ExecuteNonQuery();
                    // The max is read inside the same transaction after the insert, so it includes
                    // the new row. If the table is still empty, the NULL max makes Convert.ToInt32
                    // throw, and the catch returns 0.
                    PrepareCommand(cmd, conn, tx, "select max(" + strField + ") from " + strTable, null);
                    int id = Convert.ToInt32(cmd.ExecuteScalar());
                    tx.Commit();
                    return id;
                }
                catch (Exception)
                {
                    tx.Rollback();
                    return 0;
                }
            }
        }

        /// <summary>
        /// 压缩Access数据库
        /// </summary>
        /// <param name="BackupBeforCompact">是否需要在压缩前先进行备份 (to &lt;file&gt;.bak)</param>
        public static bool CompactAccessDB(bool BackupBeforCompact = false)
        {
            try
            {
                // DataSource is parsed from the connection string without opening a connection, so
                // it gives the path of the .mdb file.
                string mdbFile = new OleDbConnection(ConnectionString).DataSource;
                string tmpFile = mdbFile + ".tmp";
                if (BackupBeforCompact)
                    File.Copy(mdbFile, mdbFile + ".bak", true);
                if (File.Exists(tmpFile))
                    File.Delete(tmpFile);
                // The database named by ConnectionString is compacted into tmpFile with the Jet
                // 4.0 provider.
                new JRO.JetEngine().CompactDatabase(ConnectionString, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + tmpFile);
                // The original is overwritten only after compaction succeeds. An exception at any
                // step returns false.
                File.Copy(tmpFile, mdbFile, true);
                File.Delete(tmpFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Access helper that keeps one connection open from Open to Close for several statements.
    /// </summary>
    public abstract class DbHelperOleDbEx
    {
        /// <summary>
        /// This one static connection is shared by every caller of DbHelperOleDbEx, and it is null
        /// whenever Open has not succeeded.
        /// </summary>
        private static OleDbConnection connection;

        /// <summary>
        /// Close runs first, so a second Open does not leave the earlier connection open. If
        /// opening fails, the field is null and the result is false.
        /// </summary>
        public static bool Open()
        {
            Close();
            try
            {
                connection = new OleDbConnection(DbHelperOleDb.ConnectionString);
                connection.Open();
                return true;
            }
            catch (Exception)
            {
                connection = null;
                return false;
            }
        }

        /// <summary>
        /// It always returns true, and it does nothing when no connection is held.
        /// </summary>
        public static bool Close()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
            return true;
        }

        /// <summary>
        /// No connection is created here; it uses the shared one, so Open must have returned true
        /// first.
        /// </summary>
        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            OleDbCommand cmd = new OleDbCommand();
            DbHelperOleDb.PrepareCommand(cmd, connection, null, SQLString, cmdParms);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Like ExecuteSql, it needs a prior successful Open, and it leaves the connection open for
        /// later calls.
        /// </summary>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            OleDbCommand cmd = new OleDbCommand();
            DbHelperOleDb.PrepareCommand(cmd, connection, null, SQLString, cmdParms);
            DataSet ds = new DataSet();
            new OleDbDataAdapter(cmd).Fill(ds, "ds");
            return ds;
        }
    }
}
