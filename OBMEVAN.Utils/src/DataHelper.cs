/*
 * Backs up and restores the configured database. DbBack writes a time-stamped copy into BakDBPath.
 * RestoreDataBase runs only when IsRestoreDB is "1", overwrites the database from RestoreDBPath
 * and then clears that setting. SQL Server uses BACKUP/RESTORE DATABASE through DbHelperSQL. Any
 * other DataType is treated as a file named by the connection string's Data Source and copied with
 * File.Copy.
 */
using System;
using System.IO;
using System.Data.Common;
using System.Data.SqlClient;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 数据库备份与还原：Access复制数据库文件，SQL Server用BACKUP/RESTORE DATABASE
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// 备份数据库到BakDBPath目录，文件名带日期时间；bShowMsg为true时提示结果
        /// </summary>
        public static void DbBack(bool bShowMsg)
        {
            try
            {
                string backPath = AppSite.Instance.GetNodeValueByName("BakDBPath");
                // With bShowMsg false, every failure in DbBack passes silently.
                if (!Directory.Exists(backPath))
                {
                    if (bShowMsg)
                        SysDialogs.Warning("SNotPath", backPath);
                    return;
                }
                string connStr = AppSite.Instance.GetNodeValueByName("ConnectionString");
                // The stamp has one-second resolution, so two backups in the same second share a
                // file name, and the file copy overwrites the earlier one.
                string stamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                string bakFile;
                if (AppSite.Instance.DataType == DataType.SqlServer)
                {
                    string dbName = new SqlConnectionStringBuilder(connStr).InitialCatalog;
                    bakFile = Path.Combine(backPath, dbName + "_" + stamp + ".bak");
                    // Only the file path goes in as a parameter; the database name is placed in
                    // the statement inside brackets.
                    DbHelperSQL.ExecuteSql("BACKUP DATABASE [" + dbName + "] TO DISK = @File", new SqlParameter("@File", bakFile));
                }
                else
                {
                    string dbFile = string.Empty;
                    GetAccessConnectStringInfo(connStr, ref dbFile);
                    if (!File.Exists(dbFile))
                    {
                        if (bShowMsg)
                            SysDialogs.Warning("SDBFileNotExist");
                        return;
                    }
                    // For example, data.mdb becomes data_<stamp>.mdb in backPath, keeping its
                    // extension.
                    bakFile = Path.Combine(backPath, Path.GetFileNameWithoutExtension(dbFile) + "_" + stamp + Path.GetExtension(dbFile));
                    File.Copy(dbFile, bakFile, true);
                }
                if (bShowMsg)
                    SysDialogs.Info("SBackPath", bakFile);
            }
            catch (Exception ex)
            {
                if (bShowMsg)
                    SysDialogs.Except(ex.Message);
            }
        }

        /// <summary>
        /// IsRestoreDB为"1"时用RestoreDBPath的文件还原数据库，然后清除还原请求。在数据插件加载前调用
        /// </summary>
        public static void RestoreDataBase()
        {
            if (AppSite.Instance.GetNodeValueByName("IsRestoreDB") != "1")
                return;
            string restoreFile = AppSite.Instance.GetNodeValueByName("RestoreDBPath");
            try
            {
                string connStr = AppSite.Instance.GetNodeValueByName("ConnectionString");
                if (!File.Exists(restoreFile))
                {
                    // A missing file is only reported; the request is still cleared below.
                    SysDialogs.Warning("SNotPath", restoreFile);
                }
                else if (AppSite.Instance.DataType == DataType.SqlServer)
                {
                    // The database cannot be in use while it is restored, so this runs on master.
                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connStr);
                    string dbName = builder.InitialCatalog;
                    builder.InitialCatalog = "master";
                    // After this, DbHelperSQL in this process points at master until its
                    // connection string is set again.
                    DbHelperSQL.ConnectionString = builder.ConnectionString;
                    DbHelperSQL.ExecuteSql("RESTORE DATABASE [" + dbName + "] FROM DISK = @File WITH REPLACE", new SqlParameter("@File", restoreFile));
                }
                else
                {
                    string dbFile = string.Empty;
                    GetAccessConnectStringInfo(connStr, ref dbFile);
                    // This overwrites the live file. If the file is held open, File.Copy throws
                    // and the catch below reports it.
                    File.Copy(restoreFile, dbFile, true);
                }
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
            // Runs after success, failure or exception alike, so a restore request is acted on
            // only once.
            AppSite.Instance.SetNodeValue("IsRestoreDB", "0");
            AppSite.Instance.Save();
        }

        /// <summary>
        /// 从Access连接字符串中取得数据库文件路径(Data Source)
        /// </summary>
        public static void GetAccessConnectStringInfo(string connStr, ref string dbFile)
        {
            // A generic builder parses the key=value pairs, with keys matched regardless of case.
            // Without a Data Source key, dbFile keeps the value passed in.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connStr;
            object value;
            if (builder.TryGetValue("Data Source", out value))
                dbFile = value.ToString();
        }
    }
}
