/*
 * Writes one action_log row for the current operator, with the current time, the operation type,
 * the module and the content.
 */
using System;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Framework;

namespace OBMEVAN.Utils
{
    /// <summary>
    /// 操作日志：当前操作员的一次操作写成action_log的一行
    /// </summary>
    public static class OperationLog
    {
        /// <param name="content">操作内容</param>
        /// <param name="flag">操作类型(1添加 2删除 3修改 4设备操作 5系统)，整数、字节或枚举</param>
        /// <param name="table">模块或表名</param>
        public static void SaveOperationLog(string content, IConvertible flag, string table)
        {
            ActionLog model = new ActionLog();
            model.action_time = DateTime.Now;
            model.user_id = Operater.SysUserInfo.id;
            // ToInt32 with a null format provider converts an int, a byte or an enum member to its
            // number. For example, an enum value of 3 is stored as 3, meaning a modification.
            model.action_flag = flag.ToInt32(null);
            model.object_repr = table;
            model.change_message = content;
            // A new business object is created for each log entry, on the shared ServerApplication
            // instance.
            new ActionLogBll(ServerApplication.Instance).Add(model);
        }
    }
}
