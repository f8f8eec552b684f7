using System;
using System.Collections.Generic;
using System.Data;
using OBMEVAN.ConfigManager;
using OBMEVAN.Data.GPBLL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Utils;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 日志记录: the operations a module saved through OperationLog.SaveOperationLog, newest first.
    /// </summary>
    public partial class LogsInfoForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// The map and personnel screens open the log under names of their own; their operations are
        /// saved under these tables. Any other module is its own table.
        /// </summary>
        private static readonly Dictionary<string, string[]> m_Tables = new Dictionary<string, string[]>
        {
            { "AccMap", new string[] { "AccMap", "GP_MapTag", "GP_MapLine" } },
            { "UserInfo", new string[] { "GP_Personnel" } }
        };

        /// <summary>
        /// action_flag 1 add, 2 delete, 3 modify; device and system operations (4, 5) show as 操作.
        /// </summary>
        private static readonly string[] m_Actions = { "SOperating", "SAddData", "SDelData", "SEditData" };

        public LogsInfoForm(string module)
        {
            InitializeComponent();
            try
            {
                initLang.LocaleForm(this, this.Name);
                string[] tables;
                if (!m_Tables.TryGetValue(module, out tables))
                {
                    tables = new string[] { module };
                }
                Dictionary<int, string> users = new Dictionary<int, string>();
                foreach (AuthUser user in new AuthUserBll(MainForm._ia).GetModelList(""))
                {
                    users[user.id] = user.username;
                }

                DataTable dt = new DataTable();
                dt.Columns.Add("Time");
                dt.Columns.Add("User");
                dt.Columns.Add("Action");
                dt.Columns.Add("Content");
                foreach (ActionLog log in new ActionLogBll(MainForm._ia).GetModelList(""))
                {
                    if (Array.IndexOf(tables, log.object_repr) >= 0)
                    {
                        string name;
                        users.TryGetValue(log.user_id, out name);
                        int flag = log.action_flag < m_Actions.Length ? log.action_flag : 0;
                        dt.Rows.Add(log.action_time.ToString("yyyy-MM-dd HH:mm:ss"), name, SysDialogs.GetText(m_Actions[flag], ""), log.change_message);
                    }
                }
                grd_Log.DataSource = dt;
            }
            catch (Exception ex)
            {
                SysDialogs.Except(ex.Message);
            }
        }
    }
}
