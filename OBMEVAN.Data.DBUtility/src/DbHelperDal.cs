/*
 * Routes each database call either to the OLE DB helpers for Access or to the SqlClient helpers
 * for SQL Server, reading AppSite.Instance.DataType on every call. Overloads without provider
 * parameters switch on that setting. Overloads taking OleDbParameter or SqlParameter arrays go
 * straight to the matching helper whatever the setting. For a DataType that is neither Access nor
 * MsSql, most methods return 0, false or null without touching a database, but ConnectionString
 * falls back to the OLE DB helper. Open, Close and the Ex methods route to DbHelperOleDbEx and
 * DbHelperSqlDbEx instead.
 */
using System.Data;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using OBMEVAN.ConfigManager;

namespace OBMEVAN.Data.DBUtility
{
    /// <summary>
    /// Declared abstract with only static members, so it cannot be instantiated directly, only used
    /// through its static methods or subclassed.
    /// </summary>
    public abstract class DbHelperDal
    {
        public DbHelperDal()
        {
        }

        /// <summary>
        /// Reads and writes the selected helper's static connection string, so setting it changes
        /// the string for every caller of that helper. Unlike the other switches here, both
        /// accessors fall back to the OLE DB helper for an unrecognised DataType.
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
                        return DbHelperSQL.ConnectionString;
                    default:
                        return DbHelperOleDb.ConnectionString;
                }
            }
            set
            {
                switch (AppSite.Instance.DataType)
                {
                    case DataType.Access:
                        DbHelperOleDb.ConnectionString = value;
                        break;
                    case DataType.MsSql:
                        DbHelperSQL.ConnectionString = value;
                        break;
                    default:
                        DbHelperOleDb.ConnectionString = value;
                        break;
                }
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static int GetID(string strSql)
        {
            // Any DataType other than Access or MsSql returns 0 without running the statement.
            var obj = 0;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    obj = DbHelperOleDb.GetID(strSql);
                    break;
                case DataType.MsSql:
                    obj = DbHelperSQL.GetID(strSql);
                    break;
            }

            return obj;
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static int GetID(string strSql, params OleDbParameter[] cmdParms)
        {
            // Always goes to the OLE DB helper, even when DataType is MsSql; the compiler picks
            // between this and the SqlParameter overload from the argument types. A call with only
            // a string binds to the one-argument GetID, since C# prefers a method that needs no
            // params expansion.
            return DbHelperOleDb.GetID(strSql, cmdParms);
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static int GetID(string strSql, params SqlParameter[] cmdParms)
        {
            // Always goes to the SQL Server helper, whatever DataType says.
            return DbHelperSQL.GetID(strSql, cmdParms);
        }


        /// <summary>
        /// 除增加记录当前可以使用此方法外，其他不要使用.
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public static int GetMaxID(string FieldName, string TableName)
        {
            // Returns 0 for any DataType other than Access or MsSql.
            int obj = 0;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    obj = DbHelperOleDb.GetMaxID(FieldName, TableName);
                    break;
                case DataType.MsSql:
                    obj = DbHelperSQL.GetMaxID(FieldName, TableName);
                    break;
            }

            return obj;
        }
        /// <summary>
        /// 执行SQL语句，返回影响的行数（是否存在）。
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>影响的行数</returns>
        public static bool Exists(string strSql)
        {
            // Returns false for an unrecognised DataType, with no query run.
            var bRet = false;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDb.Exists(strSql);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSQL.Exists(strSql);
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            // Bypasses the DataType switch and always runs through the OLE DB helper.
            return DbHelperOleDb.Exists(strSql, cmdParms);
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static bool Exists(string strSql, params SqlParameter[] cmdParms)
        {
            // Bypasses the DataType switch and always runs through the SQL Server helper.
            return DbHelperSQL.Exists(strSql, cmdParms);
        }
        /// <summary>
        /// 检查指定数据库是否有存在
        /// </summary>
        /// <param name="dbName">数据库名</param>
        /// <returns></returns>
        public static bool DBExists(string dbName)
        {
            // Only MsSql is handled, so for Access or any other DataType the result is always
            // false.
            bool bRet = false;

            switch (AppSite.Instance.DataType)
            {

                case DataType.MsSql:
                    bRet = DbHelperSQL.DBExists(dbName);
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// 检查表、数据表和视图是否有存在
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns></returns>
        public static bool TabExists(string TableName)
        {
            // Returns false for a DataType other than Access or MsSql.
            bool bRet = false;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDb.TabExists(TableName);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSQL.TabExists(TableName);
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// 检查列是否有存在
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columnName">列名</param>
        /// <returns></returns>
        public static bool ColumnExists(string tableName, string columnName)
        {
            // Returns false for a DataType other than Access or MsSql.
            bool bRet = false;

            switch (AppSite.Instance.DataType)
            {
                case DataType.Access:
                    bRet = DbHelperOleDb.ColumnExists(tableName, columnName);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSQL.ColumnExists(tableName, columnName);
                    break;
            }

            return bRet;
        }
        /// <summary>
        /// 执行SQL语句，返回影响的行数。
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteSql(string SQLString)
        {
            // Returns 0 rows for an unrecognised DataType without executing anything.
            int bRet = 0;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDb.ExecuteSql(SQLString);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSQL.ExecuteSql(SQLString);
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString)
        {
            // Yields null for an unrecognised DataType, which callers cannot tell apart from a
            // query that returned a null value.
            object obj = null;

            switch (AppSite.Instance.DataType)
            {
                case DataType.Access:
                    obj = DbHelperOleDb.GetSingle(SQLString);
                    break;
                case DataType.MsSql:
                    obj = DbHelperSQL.GetSingle(SQLString);
                    break;
            }

            return obj;
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString)
        {
            // Returns a null DataSet for an unrecognised DataType, so callers that index Tables[0]
            // must check for null first.
            DataSet obj = null;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    obj = DbHelperOleDb.Query(SQLString);
                    break;
                case DataType.MsSql:
                    obj = DbHelperSQL.Query(SQLString);
                    break;
            }

            return obj;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数。
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteSql(string SQLString, params OleDbParameter[] cmdParms)
        {
            // Always runs through the OLE DB helper, whatever DataType says.
            return DbHelperOleDb.ExecuteSql(SQLString, cmdParms);
        }

        /// <summary>
        /// 执行SQL语句，返回影响的行数。
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的行数</returns>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            // Always runs through the SQL Server helper, whatever DataType says.
            return DbHelperSQL.ExecuteSql(SQLString, cmdParms);
        }



        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString, params OleDbParameter[] cmdParms)
        {
            // Always runs through the OLE DB helper, whatever DataType says.
            return DbHelperOleDb.GetSingle(SQLString, cmdParms);
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="strSql">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            // Always runs through the SQL Server helper, whatever DataType says.
            return DbHelperSQL.GetSingle(SQLString, cmdParms);
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            // Always runs through the OLE DB helper, whatever DataType says.
            return DbHelperOleDb.Query(SQLString, cmdParms);
        }

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            // Always runs through the SQL Server helper, whatever DataType says.
            return DbHelperSQL.Query(SQLString, cmdParms);
        }

        /// <summary>
        /// 准备执行一个命令
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <param name="conn">SqlConnection</param>
        /// <param name="trans">SqlTransaction</param>
        /// <param name="cmdText">Command text, T-SQL语句 e.g. Select * from Products</param>
        /// <param name="cmdParms">返回带参数的命令</param>
        public static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, string cmdText, OleDbParameter[] cmdParms)
        {
            // Passes every argument unchanged to the OLE DB helper, so the setup rules are those
            // of DbHelperOleDb.
            DbHelperOleDb.PrepareCommand(cmd, conn, trans, cmdText, cmdParms);
        }

        /// <summary>
        /// 准备执行一个命令
        /// </summary>
        /// <param name="cmd">SqlCommand</param>
        /// <param name="conn">SqlConnection</param>
        /// <param name="trans">SqlTransaction</param>
        /// <param name="cmdText">Command text, T-SQL语句 e.g. Select * from Products</param>
        /// <param name="cmdParms">返回带参数的命令</param>
        public static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            // Passes every argument unchanged to the SQL Server helper, so the setup rules are
            // those of DbHelperSQL.
            DbHelperSQL.PrepareCommand(cmd, conn, trans, cmdText, cmdParms);
        }
        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static bool ExecuteTrans(List<string> sqllist)
        {
            // Returns false for an unrecognised DataType without running any statement in the
            // list.
            bool bRet = false;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDb.ExecuteTrans(sqllist);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSQL.ExecuteTrans(sqllist);
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="strField"></param>
        /// <param name="strTable"></param>
        /// <returns></returns>
        public static int ExecuteTrans(string strSql, string strField, string strTable)
        {
            // Returns 0 for an unrecognised DataType; for Access and MsSql, the helper's integer
            // result is passed back unchanged.
            int bRet = 0;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDb.ExecuteTrans(strSql, strField, strTable);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSQL.ExecuteTrans(strSql, strField, strTable);
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// 压缩Access数据库
        /// </summary>
        /// <param name="BackupBeforCompact">是否需要在压缩前先进行备份</param>
        /// <returns></returns>
        public static bool CompactAccessDB(bool BackupBeforCompact = false)
        {
            // Always calls the OLE DB helper whatever DataType says, and the backup flag is passed
            // through as given.
            return DbHelperOleDb.CompactAccessDB(BackupBeforCompact);
        }

        public static bool Open()
        {
            // Routes to the Ex helpers rather than the plain ones; returns false for an
            // unrecognised DataType.
            var bRet = false;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDbEx.Open();
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSqlDbEx.Open();
                    break;
            }

            return bRet;
        }

        public static bool Close()
        {
            // Returns false for an unrecognised DataType without calling either Ex helper.
            var bRet = false;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDbEx.Close();
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSqlDbEx.Close();
                    break;
            }

            return bRet;
        }

        public static int ExecuteSqlEx(string SQLString)
        {
            // Runs through the Ex helpers rather than DbHelperOleDb or DbHelperSQL; returns 0 for
            // an unrecognised DataType.
            var bRet = 0;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDbEx.ExecuteSql(SQLString);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSqlDbEx.ExecuteSql(SQLString);
                    break;
            }

            return bRet;
        }

        public static int ExecuteSqlEx(string SQLString, params OleDbParameter[] cmdParms)
        {
            // Always uses the OLE DB Ex helper, whatever DataType says.
            return DbHelperOleDbEx.ExecuteSql(SQLString, cmdParms);
        }

        public static int ExecuteSqlEx(string SQLString, params SqlParameter[] cmdParms)
        {
            // Always uses the SQL Server Ex helper, whatever DataType says.
            return DbHelperSqlDbEx.ExecuteSql(SQLString, cmdParms);
        }

        public static DataSet QueryEx(string SQLString)
        {
            // Runs through the Ex helpers and returns a null DataSet for an unrecognised DataType.
            DataSet bRet = null;

            switch (AppSite.Instance.DataType)
            {

                case DataType.Access:
                    bRet = DbHelperOleDbEx.Query(SQLString);
                    break;
                case DataType.MsSql:
                    bRet = DbHelperSqlDbEx.Query(SQLString);
                    break;
            }

            return bRet;
        }

        public static DataSet QueryEx(string SQLString, params OleDbParameter[] cmdParms)
        {
            // Always uses the OLE DB Ex helper, whatever DataType says.
            return DbHelperOleDbEx.Query(SQLString, cmdParms);
        }

        public static DataSet QueryEx(string SQLString, params SqlParameter[] cmdParms)
        {
            // Always uses the SQL Server Ex helper, whatever DataType says.
            return DbHelperSqlDbEx.Query(SQLString, cmdParms);
        }
    }
}
