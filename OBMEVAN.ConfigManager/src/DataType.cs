/*
 * Names the supported database kinds; alias spellings share their values.
 */
namespace OBMEVAN.ConfigManager
{
    public enum DataType
    {
        Access,
        SqlServer,
        MySql,
        Oracle,
        MSACCESS = Access, MsSql = SqlServer, MSSQLSERVER = SqlServer, SQLSERVER = SqlServer
    }
}
