/*
 * Two static helpers run SQL against SQL Server with the same design as the Access helpers.
 * DbHelperSQL opens a new connection from the static ConnectionString for each call and closes it
 * on return. Every command passes through PrepareCommand. GetSingle feeds GetID, and GetID feeds
 * Exists, which backs the database, table and column checks through the system catalogs.
 * GetADOConnectionString rewrites the same settings for ADO use. DbHelperSqlDbEx keeps one shared
 * connection, so Open must succeed before its ExecuteSql or Query run.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace OBMEVAN.Data.DBUtility
{
    /// <summary>
    /// SQL Server 数据访问基础类。Each call opens its own connection on ConnectionString.
    /// </summary>
    public abstract class DbHelperSQL
    {
        /// <summary>
        /// 数据库连接字符串 (SqlClient form)
        /// </summary>
        public static string ConnectionString { get; set; }

        /// <summary>
        /// The same database as an ADO (SQLOLEDB) connection string, for DbHelperADODB.
        /// </summary>
        public static string GetADOConnectionString()
        {
            // The builder parses the SqlClient string. For example, "Data Source=srv;Initial
            // Catalog=gp;Integrated Security=true" becomes "Provider=SQLOLEDB;Data
            // Source=srv;Initial Catalog=gp;Integrated Security=SSPI;".
            SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder(ConnectionString);
            string str = "Provider=SQLOLEDB;Data Source=" + sb.DataSource + ";Initial Catalog=" + sb.InitialCatalog + ";";
            // Without integrated security, the user ID and password are copied from the SqlClient
            // string into the ADO string.
            return sb.IntegratedSecurity ? str + "Integrated Security=SSPI;" : str + "User ID=" + sb.UserID + ";Password=" + sb.Password + ";";
        }

        /// <summary>
        /// 得到下一个可用的ID (max + 1, 1 for an empty table)。
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // If the table is empty, max()+1 is NULL and the result is 1. If the highest value is
            // 41, the result is 42. Both names go into the SQL text as given.
            object obj = GetSingle("select max(" + FieldName + ")+1 from " + TableName);
            return obj == null ? 1 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回第一行第一列的整数值，没有记录时返回0。
        /// </summary>
        public static int GetID(string strSql, params SqlParameter[] cmdParms)
        {
            // No row and SQL NULL both become 0. A result that is not numeric makes
            // Convert.ToInt32 throw.
            object obj = GetSingle(strSql, cmdParms);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// 执行 select count(..) 语句，计数不为0时返回true。
        /// </summary>
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            // A count of 2 gives true. A count of 0, or no row at all, gives false.
            return GetID(strSql, cmdParms) != 0;
        }

        /// <summary>
        /// 检查指定数据库是否存在
        /// </summary>
        public static bool DBExists(string dbName)
        {
            // The name is matched against master.dbo.sysdatabases through a parameter, so any
            // database on the server is found, not only the current one.
            return Exists("select count(1) from master.dbo.sysdatabases where name = @name", new SqlParameter("@name", dbName));
        }

        /// <summary>
        /// 检查表和视图是否存在
        /// </summary>
        public static bool TabExists(string TableName)
        {
            // object_id resolves the name in the current database, including a schema-qualified
            // name. Only xtype U (user table) and V (view) count, so a procedure with that name
            // gives false.
            return Exists("select count(1) from sysobjects where id = object_id(@name) and xtype in ('U', 'V')", new SqlParameter("@name", TableName));
        }

        /// <summary>
        /// 检查列是否存在
        /// </summary>
        public static bool ColumnExists(string tableName, string columnName)
        {
            // When the table does not exist, object_id returns NULL, no syscolumns row matches,
            // and the count is 0.
            return Exists("select count(1) from syscolumns where id = object_id(@table) and name = @column",
                new SqlParameter("@table", tableName), new SqlParameter("@column", columnName));
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数。
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            // The using block closes the connection that PrepareCommand opened, even when the
            // command throws.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object），空值返回null。
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                object obj = cmd.ExecuteScalar();
                // Both a missing row and a SQL NULL become null, and GetID and GetMaxID depend on
                // that.
                return (obj == null || obj == DBNull.Value) ? null : obj;
            }
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand cmd = new SqlCommand();
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                DataSet ds = new DataSet();
                // The table is named "ds", and callers reach it as Tables[0].
                new SqlDataAdapter(cmd).Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 准备执行一个命令
        /// </summary>
        public static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            // It opens the connection only if it is not already open, so it also serves the shared
            // DbHelperSqlDbEx connection. A null connection throws here.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.Transaction = trans;
            // The parameters are cleared because ExecuteTrans reuses one command, and stale
            // parameters would otherwise be sent with the next statement.
            cmd.Parameters.Clear();
            if (cmdParms != null)
                cmd.Parameters.AddRange(cmdParms);
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务：全部成功时提交并返回true，否则回滚并返回false。
        /// </summary>
        public static bool ExecuteTrans(List<string> SQLStringList)
        {
            // Every statement runs on one transaction. The first exception rolls back everything
            // done so far and returns false. An empty list commits and returns true.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction tx = conn.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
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
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction tx = conn.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                try
                {
                    PrepareCommand(cmd, conn, tx, strSql, null);
                    cmd.ExecuteNonQuery();
                    // The max is read in the same transaction after the insert, so it sees the new
                    // row. If the max is NULL, the conversion throws, and the method returns 0
                    // after rolling back.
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
    }

    /// <summary>
    /// SQL Server helper that keeps one connection open from Open to Close for several statements.
    /// </summary>
    public abstract class DbHelperSqlDbEx
    {
        /// <summary>
        /// A single static connection is shared by all callers, and it is null until Open succeeds.
        /// </summary>
        private static SqlConnection connection;

        /// <summary>
        /// Any previous connection is closed first. On failure the field is reset to null and false
        /// is returned.
        /// </summary>
        public static bool Open()
        {
            Close();
            try
            {
                connection = new SqlConnection(DbHelperSQL.ConnectionString);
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
        /// It always returns true, and it is safe to call when nothing is open.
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
        /// It uses the shared connection, so it depends on an earlier successful Open.
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand();
            DbHelperSQL.PrepareCommand(cmd, connection, null, SQLString, cmdParms);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// It fills a DataSet on the shared connection and leaves that connection open for further
        /// calls.
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand();
            DbHelperSQL.PrepareCommand(cmd, connection, null, SQLString, cmdParms);
            DataSet ds = new DataSet();
            new SqlDataAdapter(cmd).Fill(ds, "ds");
            return ds;
        }
    }
}
