/*
 * Runs the patrol system's configuration and sync SQL against an Access database through
 * DbHelperOleDb. It empties tables and resets their autonumber columns, manages GP_Device rows,
 * deletes rows with cascades into related tables, and counts references to a tag, event, route or
 * role. The sync methods join each live table (personnel, routes, events, tags) to its still-open
 * history rows, compare them field by field and collect statements that close or reopen history
 * rows, insert new ones and delete extra open ones; GetUpdateSql carries the per-key state for
 * that walk and ExcuteUpdateSql runs the list. The last region reads history tables and arbitrary
 * queries back out.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using System.Data.OleDb;

namespace OBMEVAN.Data.GPOleDbDAL
{
    /// <summary>
    /// 数据访问类:GP_Config
    /// </summary>
    public class GP_Config : OBMEVAN.Data.GPIDAL.IGP_Config
    {
        public GP_Config()
        { }

        #region Common

        /// <summary>
        /// 获取当前系统时间
        /// </summary>
        /// <returns></returns>
        public string GetCurrentDateTime()
        {
            string CurrentDateTime = null;
            // The time comes from the database's Now(), not the local clock, and is returned as
            // the value's ToString text, or null when the query yields no non-empty value.
            string cmdText = "SELECT Now() AS curTime";
            DataSet ds = DbHelperOleDb.Query(cmdText);
            if (((ds != null) && (ds.Tables.Count > 0)) && (ds.Tables[0].Rows.Count > 0)
                && (ds.Tables[0].Rows[0]["curTime"] != null) && (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["curTime"].ToString())))
            {
                CurrentDateTime = ds.Tables[0].Rows[0]["curTime"].ToString();
            }
            return CurrentDateTime;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        private static string SqlQuote(object value)
        {
            // Fits a value inside a '...' literal by doubling each single quote; null, and DBNull
            // whose text is empty, both end up as '' in the SQL. Example: O'Hara is written
            // 'O''Hara'.
            if (value == null)
                return string.Empty;
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 根据表名获取对应自动表字段名
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <returns></returns>
        private string GetTableColumn(string strTable)
        {
            // Maps a table name to the autonumber column IniDataBase resets. The match is
            // case-sensitive; GP_Device, GP_Personnel and any unlisted name give an empty string,
            // meaning the table is only emptied.
            string strColumn = string.Empty;

            switch (strTable)
            {
                case "GP_Device":
                    strColumn = "";
                    break;
                case "GP_Event":
                    strColumn = "EventID";
                    break;
                case "GP_HisEvent":
                    strColumn = "ID";
                    break;
                case "GP_HisPersonnel":
                    strColumn = "ID";
                    break;
                case "GP_HisRoute":
                    strColumn = "ID";
                    break;
                case "GP_HisTag":
                    strColumn = "ID";
                    break;
                case "GP_Plan":
                    strColumn = "PlanID";
                    break;
                case "GP_Personnel":
                    strColumn = "";
                    break;
                case "GP_Record":
                    strColumn = "ID";
                    break;
                case "GP_Route":
                    strColumn = "RouteID";
                    break;
                case "GP_Tag":
                    strColumn = "TagID";
                    break;
                case "GP_Task":
                    strColumn = "TaskID";
                    break;
                case "GP_MapLine":
                    strColumn = "ID";
                    break;
                case "GP_MapTag":
                    strColumn = "ID";
                    break;
                case "acc_map":
                    strColumn = "id";
                    break;
                case "auth_group":
                    strColumn = "ID";
                    break;
                case "auth_user":
                    strColumn = "ID";
                    break;
                case "action_log":
                    strColumn = "ID";
                    break;
                case "DEPARTMENTS":
                    strColumn = "DEPTID";
                    break;
                case "personnel_issuecard":
                    strColumn = "ID";
                    break;
                case "USERINFO":
                    strColumn = "USERID";
                    break;
                case "TEMPLATE":
                    strColumn = "TEMPLATEID";
                    break;
                default:
                    strColumn = "";
                    break;
            }
            return strColumn;
        }

        /// <summary>
        /// 数据库初始化
        /// </summary>
        /// <param name="strTable"></param>
        /// <returns></returns>
        public bool IniDataBase(string strTable)
        {
            var strSql = new List<string>();
            strSql.Add("delete from " + strTable);

            string strColumn = GetTableColumn(strTable);
            // Clearing GP_Task also sets PlanID to -1 on every GP_Record row, in the same
            // statement list as the delete.
            if (strTable.Equals("GP_Task"))
            {
                strSql.Add("Update GP_Record SET PlanID = -1 ");
            }

            if (!string.IsNullOrEmpty(strColumn))
            {
                // COUNTER (1, 1) redefines the column as an autonumber with seed 1 and step 1, so
                // the next inserted row is numbered 1 again; it is queued after the delete.
                // Example: IniDataBase("GP_Tag") sends delete from GP_Tag, then ALTER TABLE GP_Tag
                // ALTER COLUMN TagID COUNTER (1, 1).
                strSql.Add("ALTER TABLE " + strTable
                            + " ALTER COLUMN " + strColumn + " COUNTER (1, 1) ");
            }

            return DbHelperOleDb.ExecuteTrans(strSql);
        }

        public bool IniDataBase(string[] arrTable)
        {
            // Queues the same delete-and-reset pair for each name in array order and runs them in
            // one ExecuteTrans call; unlike the single-table overload it adds no GP_Record update
            // when GP_Task is in the array.
            var strSql = new List<string>();
            int k = arrTable.Length;
            for (int i = 0; i < k; i++)
            {
                strSql.Add("delete from " + arrTable[i]);

                string strColumn = GetTableColumn(arrTable[i]);
                if (!string.IsNullOrEmpty(strColumn))
                {
                    strSql.Add("ALTER TABLE " + arrTable[i]
                                + " ALTER COLUMN " + strColumn + " COUNTER (1, 1) ");
                }
            }
            return DbHelperOleDb.ExecuteTrans(strSql);
        }

        #endregion Common

        #region 设备管理

        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <returns></returns>
        public int GetMaxID()
        {
            return DbHelperOleDb.GetMaxID("ReaderID", "GP_Device");
        }

        /// <summary>
        /// 获取设备路线号
        /// </summary>
        /// <param name="SerialNumber">射频机序列号</param>
        /// <returns></returns>
        public int GetRouteID(string SerialNumber)
        {
            StringBuilder strSql = new StringBuilder();
            // Routes holds a comma-separated route list and comes back under the name RouteID;
            // only its first entry is used.
            strSql.Append("select Routes as RouteID from GP_Device ");
            strSql.Append("where SerialNumber=@SerialNumber ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@SerialNumber", OleDbType.VarChar)
            };
            parameters[0].Value = SerialNumber;
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Example: Routes "3,7" gives 3; an empty or non-numeric first entry gives 0, as
                // does a serial number with no device row.
                return int.TryParse(ds.Tables[0].Rows[0]["RouteID"].ToString().Split(',')[0], out int RouteID) ? RouteID : 0;
            }
            return 0;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetDeviceList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT ReaderID,SerialNumber,IsOnlyRFMachine,Routes,DateFmt,VSMode,VSSite,IdleMinute ");
            strSql.Append("FROM GP_Device ");
            // strWhere follows WHERE verbatim, so it must be a full condition on GP_Device
            // columns; a blank string lists every device and a null one throws at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append("WHERE " + strWhere);
            }
            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取串口机通讯号
        /// </summary>
        /// <param name="SerialNumber">射频机序列号</param>
        /// <returns></returns>
        public int GetReaderID(string SerialNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ReaderID from GP_Device ");
            strSql.Append("where SerialNumber=@SerialNumber ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@SerialNumber", OleDbType.VarChar)
            };
            parameters[0].Value = SerialNumber;
            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 通信号是否已经存在
        /// </summary>
        /// <param name="ReaderID">通信号</param>
        /// <returns></returns>
        public bool DeviceExists(int ReaderID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from GP_Device ");
            strSql.Append("where ReaderID=@ReaderID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4)
            };
            parameters[0].Value = ReaderID;
            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在此序列号的记录
        /// </summary>
        /// <param name="SerialNumber">射频机序列号</param>
        /// <returns></returns>
        public bool DeviceExists(string SerialNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from GP_Device ");
            strSql.Append("where SerialNumber=@SerialNumber ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@SerialNumber", OleDbType.VarChar)
            };
            parameters[0].Value = SerialNumber;
            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool DeviceAdd(OBMEVAN.Data.GPModel.GP_Config model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into GP_Device(ReaderID,SerialNumber,IsOnlyRFMachine,Routes,DateFmt,VSMode,VSSite,IdleMinute) ");
            strSql.Append("values (@ReaderID,@SerialNumber,@IsOnlyRFMachine,@Routes,@DateFmt,@VSMode,@VSSite,@IdleMinute) ");
            // OleDb binds by position, so this array must follow the column list. ReaderID is
            // taken from the model, not generated; GetTableColumn lists no autonumber for
            // GP_Device.
            OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4),
					new OleDbParameter("@SerialNumber", OleDbType.VarChar),
					new OleDbParameter("@IsOnlyRFMachine", OleDbType.Integer,4),
					new OleDbParameter("@Routes", OleDbType.VarChar),
					new OleDbParameter("@DateFmt", OleDbType.Integer,4),
					new OleDbParameter("@VSMode", OleDbType.Integer,4),
					new OleDbParameter("@VSSite", OleDbType.Boolean),
					new OleDbParameter("@IdleMinute", OleDbType.Integer,4)};
            parameters[0].Value = model.ReaderID;
            parameters[1].Value = model.SerialNumber;
            parameters[2].Value = model.IsOnlyRFMachine;
            parameters[3].Value = model.Routes;
            parameters[4].Value = model.DateFmt;
            parameters[5].Value = model.VSMode;
            parameters[6].Value = model.VSSite;
            parameters[7].Value = model.IdleMinute;

            // True when the insert affected at least one row.
            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool DeviceUpdate(OBMEVAN.Data.GPModel.GP_Config model, int iUpdate, bool bReadID)
        {
            // The statement is built as plain text rather than with parameters: strings pass
            // through SqlQuote, numbers are formatted directly and VSSite is written as 1 or 0.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Device set ");

            string strSet = string.Empty;

            // iUpdate selects the columns: 0 writes Routes and the four device settings, 1 only
            // Routes, 2 only DateFmt, VSMode, VSSite and IdleMinute; any other value adds no
            // column to the SET list.
            switch (iUpdate)
            {
                case 0:
                    strSet = string.Format("Routes='{0}',", SqlQuote(model.Routes))
                            + string.Format("DateFmt={0},VSMode={1},", model.DateFmt, model.VSMode)
                            + string.Format("VSSite={0},IdleMinute={1} ", (model.VSSite ? 1 : 0), model.IdleMinute);
                    break;
                case 1:
                    strSet = string.Format("Routes='{0}' ", SqlQuote(model.Routes));
                    break;
                case 2:
                    strSet = string.Format("DateFmt={0},VSMode={1},", model.DateFmt, model.VSMode)
                            + string.Format("VSSite={0},IdleMinute={1} ", (model.VSSite ? 1 : 0), model.IdleMinute);
                    break;
            }
            strSql.Append(strSet);         

            // bReadID picks the key column, so the same model can update a device found by
            // ReaderID or by SerialNumber. Example: ReaderID 5, Routes "3,7", iUpdate 1 and
            // bReadID true give update GP_Device set Routes='3,7' where ReaderID=5.
            if (bReadID)
            {
                 strSet = string.Format("where ReaderID={0} ", model.ReaderID);
            }
            else
            {
                 strSet = string.Format("where SerialNumber='{0}' ", SqlQuote(model.SerialNumber));
            }
            strSql.Append(strSet);

            // True when at least one device row matched the key.
            return DbHelperOleDb.ExecuteSql(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 根据通信号删除一条数据
        /// </summary>
        /// <param name="ReaderID">通信串口</param>
        /// <returns></returns>
        public bool DeviceDelete(int ReaderID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Device ");
            strSql.Append("where ReaderID=@ReaderID ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4)};
            parameters[0].Value = ReaderID;

            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        #endregion 设备管理

        #region 基础更新

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="strField">字段名</param>
        /// <param name="IDlist">ID字符串</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public bool DeleteList(string strTable, string strField, List<string> IDlist, string strWhere)
        {
            // Four table names, compared in lower case, go to cascading deletes: userinfo and
            // gp_personnel to DeleteUser, gp_task to DeleteTask, gp_route to DeletePlan. Every
            // other table gets the plain delete on strField below.
            if (strTable.ToLower() == "userinfo")
            {
                return DeleteUser(IDlist, strWhere);
            }
            else if (strTable.ToLower() == "gp_personnel")
            {
                return DeleteUser(IDlist, strWhere);
            }
            else if (strTable.ToLower() == "gp_task")
            {
                return DeleteTask(IDlist, strWhere);
            }
            else if (strTable.ToLower() == "gp_route")
            {
                return DeletePlan(IDlist, strWhere);
            }

            StringBuilder strSql = new StringBuilder();
            List<string> strSqlList = new List<string>();

            int k = IDlist.Count;
            // Each IDlist entry is itself a comma-separated id list and becomes one delete
            // statement, all sent to ExecuteTrans together. Example: table GP_Tag, field TagID,
            // entries "1,2" and "5" and a blank strWhere give delete from GP_Tag where TagID in
            // (1,2) and delete from GP_Tag where TagID in (5).
            for (int i = 0; i < k; i++)
            {
                strSql.Append("delete from " + strTable + " ");
                strSql.Append("where " + strField + " in (" + IDlist[i] + ")");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" and " + strWhere);
                }
                strSqlList.Add(strSql.ToString());
                // Setting Length to 0 empties the builder so the next entry starts a fresh
                // statement.
                strSql.Length = 0;
            }
            return DbHelperOleDb.ExecuteTrans(strSqlList);
        }

        /// <summary>
        /// 删除人员数据，传入UserInfo和GP_Personnel
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private bool DeleteUser(List<string> IDlist, string strWhere)
        {
            // For each id group, deletes in this order: the issued cards and templates of the
            // matching USERINFO users, then those USERINFO rows, then the GP_Personnel rows. The
            // first two look users up in USERINFO, so they must run before it is emptied, and the
            // pin subquery reads GP_Personnel, so its delete comes last.
            StringBuilder strSql = new StringBuilder();
            List<string> strSqlList = new List<string>();
            int k = IDlist.Count;
            for (int i = 0; i < k; i++)
            {
                // The condition is on GP_Personnel, so the other tables lose only the Pin2s it keeps.
                string pins = IDlist[i];
                if (strWhere.Trim() != "")
                {
                    // Example: entry "12,15" with strWhere "UserType = 1" gives pins = select Pin2
                    // from GP_Personnel Where Pin2 in (12,15) and UserType = 1.
                    pins = "select Pin2 from GP_Personnel Where Pin2 in (" + IDlist[i] + ") and " + strWhere;
                }
                // Int() turns Badgenumber into a whole number before it is compared with the Pin2
                // values.
                strSqlList.Add("delete from personnel_issuecard Where UserID_id in (select UserID from UserInfo Where Int(Badgenumber) in (" + pins + "))");
                strSqlList.Add("delete from TEMPLATE Where UserID in (select UserID from UserInfo Where Int(Badgenumber) in (" + pins + "))");
                strSqlList.Add("delete from USERINFO Where Int(Badgenumber) in (" + pins + ")");
                strSql.Append("delete from GP_Personnel Where Pin2 in (" + IDlist[i] + ")");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" and " + strWhere);
                }
                strSqlList.Add(strSql.ToString());
                strSql.Length = 0;
            }
            return DbHelperOleDb.ExecuteTrans(strSqlList);
        }

        /// <summary>
        /// 删除任务，传入GP_Task
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private bool DeleteTask(List<string> IDlist, string strWhere)
        {
            List<string> strSqlList = new List<string>();

            // The condition becomes an " and ..." suffix once and is then added to each statement.
            if (strWhere.Trim() != "")
            {
                strWhere = " and " + strWhere;
            }

            int k = IDlist.Count;
            for (int i = 0; i < k; i++)
            {
                strSqlList.Add("delete from GP_Task Where TaskID in (" + IDlist[i] + ")" + strWhere);
            }
            return DbHelperOleDb.ExecuteTrans(strSqlList);
        }

        /// <summary>
        /// 删除计划，传入GP_Route,GP_Plan
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private bool DeletePlan(List<string> IDlist, string strWhere)
        {
            List<string> strSqlList = new List<string>();

            if (strWhere.Trim() != "")
            {
                strWhere = " and " + strWhere;
            }

            int k = IDlist.Count;
            for (int i = 0; i < k; i++)
            {
                // Only plans of these routes whose date and start time, joined with a space and
                // read by CDate, lie after Now() are removed; past plans stay. For each group the
                // plan delete is queued before the route delete.
                string strDel = "Delete From GP_Plan " 
                                + string.Format("Where RouteID in ({0}) ", IDlist[i])
                                + "and CDate(PlanDate + ' ' + StartTime) > now() ";

                // strWhere is added to both the plan and the route statement, so it must use
                // column names found in both GP_Plan and GP_Route.
                strSqlList.Add(strDel + strWhere);
                strSqlList.Add("delete from GP_Route Where RouteID in (" + IDlist[i] + ")" + strWhere);
            }
            return DbHelperOleDb.ExecuteTrans(strSqlList);
        }

        /// <summary>
        /// 返回指定ID，在表中出现的次数
        /// </summary>
        /// <param name="strTable">表名</param>
        /// <param name="ID">ID</param>
        /// <returns></returns>
        public int GetExistsCount(string strTable, int ID, string strWhere)
        {
            int iCount = 0;

            // Chooses where references are counted: a tag or event in GP_Route's Tags or Events
            // list, a route in GP_Task.RouteID, a role in auth_user.RoleID; any other table name
            // returns 0. Example: ("GP_Event", 9, "") counts GP_Route rows whose Events list holds
            // 9.
            if (strTable == "GP_Tag" || strTable == "GP_Event")
            {
                string strTable1 = "GP_Route";
                string strField = "Tags";
                if (strTable == "GP_Event")
                    strField = "Events";
                iCount = GetLikeCount(strTable1, strField, ID, strWhere);
            }
            else if (strTable == "GP_Route")
            {
                string strTable1 = "GP_Task";
                string strField = "RouteID";
                iCount = GetTaskCount(strTable1, strField, ID, strWhere);
            }
            else if (strTable == "auth_group")
            {
                string strTable1 = "auth_user";
                string strField = "RoleID";
                iCount = GetEqualCount(strTable1, strField, ID, strWhere);
            }

            return iCount;
        }

        private int GetTaskCount(string strTable, string strField, int ID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            // Counts by fetching the matching rows and taking their number in GetRecordCnt, as
            // GetEqualCount and GetLikeCount also do.
            strSql.Append("SELECT TaskID FROM " + strTable + " ");
            strSql.Append(string.Format("WHERE {0} = {1} ", strField, ID));

            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }

            return GetRecordCnt(DbHelperOleDb.Query(strSql.ToString()));
        }

        private int GetEqualCount(string strTable, string strField, int ID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append(string.Format("SELECT {0} FROM {1} ", strField, strTable));
            strSql.Append(string.Format("WHERE {0} = {1} ", strField, ID));

            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }

            return GetRecordCnt(DbHelperOleDb.Query(strSql.ToString()));
        }

        private int GetLikeCount(string strTable, string strField, int ID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();

            // The column is wrapped in commas so its first and last entries also have a separator
            // on both sides. Example: ID 5 and Tags "3,5;8" give ",3,5;8,", which matches '%,5;%';
            // Tags "15,25" gives ",15,25," and matches none of the four patterns, so 5 is not
            // found inside 15 or 25.
            strSql.Append(string.Format("SELECT {0} FROM {1} ", strField, strTable));
            // Groups are joined by ';', so an id may sit between ',' and ';' or alone in the list.
            strSql.Append(string.Format("WHERE (',' + {0} + ',' like '%,{1},%' ", strField, ID));
            strSql.Append(string.Format("or ',' + {0} + ',' like '%;{1},%' ", strField, ID));
            strSql.Append(string.Format("or ',' + {0} + ',' like '%,{1};%' ", strField, ID));
            strSql.Append(string.Format("or ',' + {0} + ',' like '%;{1};%') ", strField, ID));

            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }

            return GetRecordCnt(DbHelperOleDb.Query(strSql.ToString()));
        }

        private int GetRecordCnt(DataSet ds)
        {
            // Returns 0 when the query gives no DataSet or no table, otherwise the number of rows.
            int iCount = 0;
            if (ds != null && ds.Tables.Count > 0)
            {
                iCount = ds.Tables[0].Rows.Count;
            }

            return iCount;
        }

        public OBMEVAN.Data.GPModel.GP_Config DataConvert(DataRow dr)
        {
            // Reads a GP_Device row into the model, skipping empty and null columns; VSSite goes
            // through bool.Parse, which accepts the True or False text of a Boolean column, and
            // the integer columns through int.Parse.
            OBMEVAN.Data.GPModel.GP_Config model = new OBMEVAN.Data.GPModel.GP_Config();
            if (dr["ReaderID"] != null && dr["ReaderID"].ToString() != "")
            {
                model.ReaderID = int.Parse(dr["ReaderID"].ToString());
            }
            if (dr["SerialNumber"] != null && dr["SerialNumber"].ToString() != "")
            {
                model.SerialNumber = dr["SerialNumber"].ToString();
            }
            if (dr["IsOnlyRFMachine"] != null && dr["IsOnlyRFMachine"].ToString() != "")
            {
                model.IsOnlyRFMachine = int.Parse(dr["IsOnlyRFMachine"].ToString());
            }
            if (dr["Routes"] != null && dr["Routes"].ToString() != "")
            {
                model.Routes = dr["Routes"].ToString();
            }
            if (dr["DateFmt"] != null && dr["DateFmt"].ToString() != "")
            {
                model.DateFmt = int.Parse(dr["DateFmt"].ToString());
            }
            if (dr["VSMode"] != null && dr["VSMode"].ToString() != "")
            {
                model.VSMode = int.Parse(dr["VSMode"].ToString());
            }
            if (dr["VSSite"] != null && dr["VSSite"].ToString() != "")
            {
                model.VSSite = bool.Parse(dr["VSSite"].ToString());
            }
            if (dr["IdleMinute"] != null && dr["IdleMinute"].ToString() != "")
            {
                model.IdleMinute = int.Parse(dr["IdleMinute"].ToString());
            }
            return model;
        }        
        #endregion

        #region 需要更新的数据

        /// <summary>
        /// 附加全部数据到历史表sql
        /// </summary>
        /// <param name="row"></param>
        /// <param name="sTable"></param>
        /// <returns></returns>
        private string AppendHistoryRecord(DataRow row, string sTable)
        {
            // Picks the insert builder for the given history table; any other name gives an empty
            // string.
            string strSql = string.Empty;
            switch (sTable)
            {
                case "GP_HisPersonnel":
                    strSql = AddHisPersonnel(row);
                    break;
                case "GP_HisRoute":
                    strSql = AddHisRoute(row);
                    break;
                case "GP_HisEvent":
                    strSql = AddHisEvent(row);
                    break;
                case "GP_HisTag":
                    strSql = AddHisTag(row);
                    break;
            }
            return strSql;
        }

        /// <summary>
        /// 更新需要更新的数据sql
        /// </summary>
        /// <param name="RecID"></param>
        /// <param name="sTable"></param>
        /// <returns></returns>
        private string EditHistoryFinishTime(int RecID, string value, string sTable)
        {
            // value goes into the SQL unquoted, so callers pass the words null or Now(), not a
            // date literal. Example: (30, "Now()", "GP_HisTag") gives Update GP_HisTag set
            // FinishTime = Now() where ID = 30.
            return string.Format("Update {0} set FinishTime = {1} where ID = {2} ", 
                sTable, value, RecID);
        }

        /// <summary>
        /// 删除不需要更新的数据sql
        /// </summary>
        /// <param name="RecIDList"></param>
        /// <param name="sTable"></param>
        /// <returns></returns>
        private string DeleteHistoryRecord(string RecIDList, string sTable)
        {
            // RecIDList is an already joined list of history ids, such as "31,32".
            return string.Format("Delete From {0} where ID in ({1})",
                sTable, RecIDList);
        }

        /// <summary>
        /// Handles one row of a live-to-history join, which must arrive sorted by key and then by
        /// history StartTime: the first row of each key carries its earliest open history row and
        /// any later rows of that key are extra open rows. BakID holds the last key seen, DelList
        /// the ids to delete and SQLList the statements; callers keep all three across rows and
        /// start BakID at 0, so keys are expected to be non-zero.
        /// </summary>
        private void GetUpdateSql(DataRow row, string sTable, bool IsSame, int KeyID
                                , ref int BakID, ref string DelList, ref List<string> SQLList)
        {
            int HisRecID = 0;
            // RecID is empty when the left join found no open history row; HisRecID then stays 0
            // and no close statement is written.
            if (!string.IsNullOrEmpty(row["RecID"].ToString()))
                HisRecID = int.Parse(row["RecID"].ToString());

            // First row of a new key: the previous key's extra rows are flushed as one delete
            // before this key is handled.
            if (KeyID != BakID)
            {
                BakID = KeyID;
                if (!string.IsNullOrEmpty(DelList))
                {
                    SQLList.Add(DeleteHistoryRecord(DelList, sTable));
                    DelList = string.Empty;
                }

                if (IsSame)
                {
                    // Values unchanged: the open row is kept, and a FinishTime, which the join
                    // only lets through when it is later than now, is cleared to null.
                    if (!string.IsNullOrEmpty(row["FinishTime"].ToString()))
                        SQLList.Add(EditHistoryFinishTime(HisRecID, "null", sTable));
                }
                else
                {
                    // Values changed: the open history row, if any, is closed at Now() and a row
                    // with the live values is inserted. Example: Pin2 7 with open rows 30 and 31
                    // and a new name gives a close of 30 and an insert here, then 31 joins DelList
                    // on the next row and is deleted when the key changes or at the end.
                    if (HisRecID > 0)
                        SQLList.Add(EditHistoryFinishTime(HisRecID, "Now()", sTable));

                    SQLList.Add(AppendHistoryRecord(row, sTable));
                }
            }
            else
            {
                // Same key again: this history row is an extra open one, so its id is queued for
                // deletion.
                if (string.IsNullOrEmpty(DelList))
                {
                    DelList = HisRecID.ToString();
                }
                else
                {
                    DelList = DelList + "," + HisRecID.ToString();
                }
            }
        }

        private bool ExcuteUpdateSql(string sTable, string DelList, List<string> SQLList)
        {
            bool bReturn = false;
            // Flushes the ids of the last key, which GetUpdateSql only flushes on a key change,
            // then runs every collected statement in one ExecuteTrans call; an empty list counts
            // as success.
            if (!string.IsNullOrEmpty(DelList))
            {
                SQLList.Add(DeleteHistoryRecord(DelList, sTable));
                DelList = string.Empty;
            }

            if (SQLList.Count > 0)
                bReturn = DbHelperOleDb.ExecuteTrans(SQLList);
            else
                bReturn = true;

            return bReturn;
        }

        /// <summary>
        /// 获取需要下传的人员记录
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public DataSet GetSyncPersonnelList(string strWhere)
        {
            // Brings GP_HisPersonnel up to date for users with UserType 1, then returns their
            // plain list from GetPatrolPersonnel.
            bool bReturn = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID, U.Badgenumber AS Pin2, U.Name, U.LastName,");
            strSql.Append("U.privilege,U.PASSWORD,U.CardNo,U.AccGroup,U.TimeZones,");
            strSql.Append("H.ID AS RecID,H.Pin2 AS HisPin2,H.Name AS HisName,H.LastName AS HisLastName,");
            strSql.Append("H.UserCard as HisCardNo,H.FinishTime ");
            strSql.Append("FROM (GP_Personnel P ");
            strSql.Append("INNER JOIN USERINFO U ON P.Pin2 = Int(U.Badgenumber)) ");
            // The left join keeps only history rows still open, with no FinishTime or one later
            // than now, so a user appears once per open history row, or once with empty history
            // columns when none is open.
            strSql.Append("LEFT JOIN GP_HisPersonnel H ON (H.Pin2 = Int(U.Badgenumber) ");
            strSql.Append("and (Now() < H.FinishTime or H.FinishTime is null)) ");
            strSql.Append("WHERE P.UserType = 1 ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("and " + strWhere);
            }
            // This order is what GetUpdateSql needs: each user's rows come together, with the
            // earliest open history row first.
            strSql.Append(" ORDER BY Int(U.Badgenumber),H.StartTime");

            DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string DelList = string.Empty;
                int BakID = 0;
                List<string> SQLList = new List<string>();
                int k = ds.Tables[0].Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    int Pin2 = int.Parse(ds.Tables[0].Rows[i]["Pin2"].ToString());
                    // Compared as strings; with no history row HisPin2 is empty while Pin2 was
                    // just parsed as a number, so the user counts as changed and gets an insert.
                    bool bEqual = (ds.Tables[0].Rows[i]["Pin2"].ToString() == ds.Tables[0].Rows[i]["HisPin2"].ToString()
                                    && ds.Tables[0].Rows[i]["Name"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                                    && ds.Tables[0].Rows[i]["LastName"].ToString() == ds.Tables[0].Rows[i]["HisLastName"].ToString()
                                    && ds.Tables[0].Rows[i]["CardNo"].ToString() == ds.Tables[0].Rows[i]["HisCardNo"].ToString());

                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisPersonnel", bEqual, Pin2, ref BakID, ref DelList, ref SQLList);
                }

                bReturn = ExcuteUpdateSql("GP_HisPersonnel", DelList, SQLList);
            }

            // Only a successful history update replaces ds with the list from GetPatrolPersonnel;
            // with no rows or a failed update, the joined result of the query above, with its
            // history columns, is returned.
            if (bReturn)
                ds = GetPatrolPersonnel(strWhere);

            return ds;
        }

        private string AddHisPersonnel(DataRow row)
        {
            // Inserts the row's live values with StartTime Now() and no FinishTime; Pin2 is
            // written unquoted as a number and the text values go through SqlQuote.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into GP_HisPersonnel");
            strSql.Append("(Pin2,Name,UserCard,LastName,StartTime) ");
            strSql.AppendFormat("Values({0},'{1}','{2}',", row["Pin2"], SqlQuote(row["Name"]), SqlQuote(row["CardNo"]));
            strSql.AppendFormat("'{0}',Now())", SqlQuote(row["LastName"]));

            return strSql.ToString();
        }

        /// <summary>
        /// 获取需要下传的人员记录
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        private DataSet GetPatrolPersonnel(string strWhere)
        {
            // Same filter and order as the sync query in GetSyncPersonnelList but without the
            // history join, so no history columns appear.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID, U.Badgenumber AS Pin2, U.Name, U.LastName,");
            strSql.Append("U.privilege,U.PASSWORD,U.CardNo,U.AccGroup,U.TimeZones ");
            strSql.Append("FROM (GP_Personnel P ");
            strSql.Append("INNER JOIN USERINFO U ON P.Pin2 = Int(U.Badgenumber)) ");
            strSql.Append("WHERE P.UserType = 1 ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("and " + strWhere);
            }
            strSql.Append(" ORDER BY Int(U.Badgenumber)");

            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取需要下传的指纹模版
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public DataSet GetSyncTemplateList(string strWhere)
        {
            // Lists template rows of users that also exist in GP_Personnel, matched through
            // Int(Badgenumber). There is no base condition, so strWhere follows WHERE itself, and
            // unlike the personnel sync no UserType filter or history update applies.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID, U.Badgenumber AS Pin2,");
            strSql.Append("T.FingerID,T.Valid,T.Template3,T.Template4 ");
            strSql.Append("FROM (Template T ");
            strSql.Append("INNER JOIN USERINFO U ON T.UserID = U.USERID) ");
            strSql.Append("INNER JOIN GP_Personnel P ON Int(U.Badgenumber) = P.Pin2 ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("WHERE " + strWhere);
            }
            strSql.Append(" ORDER BY Int(U.Badgenumber)");

            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取需要下传的计划
        /// </summary>
        /// <param name="Routes">设备计划</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        public bool GetSyncRouteList(string Routes, string strWhere)
        {
            // Brings GP_HisRoute up to date for the listed routes and, in the same statement list,
            // the history of each event and tag those routes use; returns whether that list ran,
            // and false when no route matched.
            bool bReturn = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT R.RouteID,R.RouteName,R.Tags,R.Events,R.Style,R.Intervals,R.Errors,");
            strSql.Append("R.RoundMin,R.BeforeMin,R.AfterMin,R.IsBatch,R.IsGroup,");
            strSql.Append("H.ID AS RecID,H.RouteName AS HisName,H.Tags AS HisTags,H.Events AS HisEvents,");
            strSql.Append("H.Style AS HisStyle,H.Intervals AS HisIntervals,H.Errors AS HisErrors,");
            strSql.Append("H.RoundMin AS HisRoundMin,H.BeforeMin AS HisBeforeMin,H.AfterMin AS HisAfterMin,");
            strSql.Append("H.IsBatch AS HisBatch,H.IsGroup AS HisGroup,H.StartTime,H.FinishTime ");
            strSql.Append("FROM GP_Route R ");
            strSql.Append("LEFT JOIN GP_HisRoute H ON (R.RouteID = H.RouteID ");
            strSql.Append("and (Now() < H.FinishTime or H.FinishTime is null)) ");
            // Routes is inlined as an IN list such as "3,7", so it must be a non-empty
            // comma-separated list of route ids.
            strSql.Append("WHERE R.RouteID in (" + Routes + ") ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("and " + strWhere);
            }
            strSql.Append(" Order by R.RouteID,H.StartTime");

            DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string Events = string.Empty;
                string Tags = string.Empty;
                string DelList = string.Empty;
                int BakID = 0;
                List<string> SQLList = new List<string>();

                int k = ds.Tables[0].Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    int RouteID = int.Parse(ds.Tables[0].Rows[i]["RouteID"].ToString());
                    // On the first row of each route, its Events and Tags are added to running
                    // lists so one event query and one tag query cover all routes; this runs
                    // before GetUpdateSql moves BakID to the current route. Example: route 3 with
                    // Tags "1,2" and no events, then route 7 with Tags "2;4" and Events "9", give
                    // Tags "1,2,2;4" and Events "9".
                    if (RouteID != BakID)
                    {
                        if (string.IsNullOrEmpty(Events))
                        {
                            Events = ds.Tables[0].Rows[i]["Events"].ToString();
                            Tags = string.IsNullOrEmpty(Tags) ? ds.Tables[0].Rows[i]["Tags"].ToString() : Tags + "," + ds.Tables[0].Rows[i]["Tags"].ToString();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[i]["Events"].ToString()))
                                Events = Events + "," + ds.Tables[0].Rows[i]["Events"].ToString();

                            Tags = Tags + "," + ds.Tables[0].Rows[i]["Tags"].ToString();
                        }
                    }
                    
                    bool bEqual = (ds.Tables[0].Rows[i]["RouteName"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                                    && ds.Tables[0].Rows[i]["Tags"].ToString() == ds.Tables[0].Rows[i]["HisTags"].ToString()
                                    && ds.Tables[0].Rows[i]["Events"].ToString() == ds.Tables[0].Rows[i]["HisEvents"].ToString()
                                    && ds.Tables[0].Rows[i]["Style"].ToString() == ds.Tables[0].Rows[i]["HisStyle"].ToString()
                                    && ds.Tables[0].Rows[i]["Intervals"].ToString() == ds.Tables[0].Rows[i]["HisIntervals"].ToString()
                                    && ds.Tables[0].Rows[i]["Errors"].ToString() == ds.Tables[0].Rows[i]["HisErrors"].ToString()
                                    && ds.Tables[0].Rows[i]["RoundMin"].ToString() == ds.Tables[0].Rows[i]["HisRoundMin"].ToString()
                                    && ds.Tables[0].Rows[i]["BeforeMin"].ToString() == ds.Tables[0].Rows[i]["HisBeforeMin"].ToString()
                                    && ds.Tables[0].Rows[i]["AfterMin"].ToString() == ds.Tables[0].Rows[i]["HisAfterMin"].ToString()
                                    && ds.Tables[0].Rows[i]["IsBatch"].ToString() == ds.Tables[0].Rows[i]["HisBatch"].ToString()
                                    && ds.Tables[0].Rows[i]["IsGroup"].ToString() == ds.Tables[0].Rows[i]["HisGroup"].ToString());

                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisRoute", bEqual, RouteID, ref BakID, ref DelList, ref SQLList);
                }

                // The event pass is skipped when no route has events, while the tag pass always
                // runs; both add their statements to SQLList instead of running them.
                if (!string.IsNullOrEmpty(Events))
                   GetSyncEventList(Events, "", ref SQLList);
                GetSyncTagList(Tags, "", ref SQLList);

                // Route, event and tag statements run together, after the route table's pending
                // deletes are added.
                bReturn = ExcuteUpdateSql("GP_HisRoute", DelList, SQLList);
            }
            return bReturn;
        }

        private string AddHisRoute(DataRow row)
        {
            // Text columns go through SqlQuote; numeric and Boolean columns are written unquoted
            // from the row's text, so each needs a value for the statement to be complete.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into GP_HisRoute");
            strSql.Append("(RouteID,RouteName,Tags,Events,Intervals,Errors,");
            strSql.Append("RoundMin,BeforeMin,AfterMin,Style,IsBatch,IsGroup,StartTime) ");
            strSql.AppendFormat("Values({0},'{1}',", row["RouteID"], SqlQuote(row["RouteName"]));
            strSql.AppendFormat("'{0}','{1}',", SqlQuote(row["Tags"]), SqlQuote(row["Events"]));
            strSql.AppendFormat("'{0}','{1}',", SqlQuote(row["Intervals"]), SqlQuote(row["Errors"]));
            strSql.AppendFormat("{0},{1},", row["RoundMin"], row["BeforeMin"]);
            strSql.AppendFormat("{0},{1},", row["AfterMin"], row["Style"]);
            strSql.AppendFormat("{0},{1},Now())", row["IsBatch"], row["IsGroup"]);

            return strSql.ToString();
        }

        /// <summary>
        /// 获取需要下传的事件
        /// </summary>
        /// <param name="Events">事件id</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        private void GetSyncEventList(string Events, string strWhere, ref List<string> SQLList)
        {
            // Adds GP_HisEvent statements to the caller's list instead of running them, so they go
            // out with the route update; it flushes its own DelList at the end because
            // ExcuteUpdateSql only flushes the one it is given.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT E.EventID,E.EventName,E.EventCard,H.ID AS RecID,");
            strSql.Append("H.EventName AS HisName,H.EventCard as HisCardNo,H.FinishTime ");
            strSql.Append("FROM GP_Event E ");
            strSql.Append("LEFT JOIN GP_HisEvent H ON (E.EventID = H.EventID ");
            strSql.Append("and (Now() < H.FinishTime or H.FinishTime is null)) ");
            strSql.Append("WHERE E.EventID in (" + Events + ")");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" and " + strWhere);
            }
            strSql.Append(" ORDER BY E.EventID,H.StartTime");

            DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string DelList = string.Empty;
                int BakID = 0;
                
                int k = ds.Tables[0].Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    int EventID = int.Parse(ds.Tables[0].Rows[i]["EventID"].ToString());
                    bool bEqual = (ds.Tables[0].Rows[i]["EventName"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                                    && ds.Tables[0].Rows[i]["EventCard"].ToString() == ds.Tables[0].Rows[i]["HisCardNo"].ToString());

                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisEvent", bEqual, EventID, ref BakID, ref DelList, ref SQLList);
                }

                if (!string.IsNullOrEmpty(DelList))
                {
                    SQLList.Add(DeleteHistoryRecord(DelList, "GP_HisEvent"));
                    DelList = string.Empty;
                }
            }
        }

        private string AddHisEvent(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into GP_HisEvent");
            strSql.Append("(EventID,EventName,EventCard,StartTime) ");
            strSql.AppendFormat("Values({0},'{1}','{2}',Now())", row["EventID"], SqlQuote(row["EventName"]), SqlQuote(row["EventCard"]));

            return strSql.ToString();
        }

        /// <summary>
        /// 获取需要下传的地点
        /// </summary>
        /// <param name="Tags">地点id</param>
        /// <param name="strWhere">查询条件</param>
        /// <returns></returns>
        private void GetSyncTagList(string Tags, string strWhere, ref List<string> SQLList)
        {
            // Tag lists join groups with ';', so those become ',' to form an IN list. Example:
            // "1,2,2;4" becomes "1,2,2,4", and the repeated 2 is harmless inside IN.
            Tags = Tags.Replace(";", ",");
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT T.TagID,T.TagName,T.TagSN,T.Style,");
            strSql.Append("H.ID AS RecID,H.TagName AS HisName,H.TagSN AS HisSN,");
            strSql.Append("H.Style AS HisStyle,H.FinishTime ");
            strSql.Append("FROM GP_Tag T ");
            strSql.Append("LEFT JOIN GP_HisTag H ON (T.TagID = H.TagID ");
            strSql.Append("and (Now() < H.FinishTime or H.FinishTime is null)) ");
            // Only tags with Active = -1, the value Access stores for True, get history rows.
            strSql.Append("WHERE T.Active = -1 and T.TagID in (" + Tags + ")");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" and " + strWhere);
            }
            strSql.Append(" ORDER BY T.TagID,H.StartTime");

            DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string DelList = string.Empty;
                int BakID = 0;

                int k = ds.Tables[0].Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    int TagID = int.Parse(ds.Tables[0].Rows[i]["TagID"].ToString());
                    bool bEqual = (ds.Tables[0].Rows[i]["TagName"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                                    && ds.Tables[0].Rows[i]["TagSN"].ToString() == ds.Tables[0].Rows[i]["HisSN"].ToString()
                                    && ds.Tables[0].Rows[i]["Style"].ToString() == ds.Tables[0].Rows[i]["HisStyle"].ToString());

                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisTag", bEqual, TagID, ref BakID, ref DelList, ref SQLList);
                }

                // Same flush as in GetSyncEventList: the last tag's extra open rows are deleted
                // here.
                if (!string.IsNullOrEmpty(DelList))
                {
                    SQLList.Add(DeleteHistoryRecord(DelList, "GP_HisTag"));
                    DelList = string.Empty;
                }
            }
        }

        private string AddHisTag(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into GP_HisTag");
            strSql.Append("(TagID,TagName,TagSN,Style,StartTime) ");
            strSql.AppendFormat("Values({0},'{1}','{2}',", row["TagID"], SqlQuote(row["TagName"]), SqlQuote(row["TagSN"]));
            strSql.AppendFormat("{0},Now())", row["Style"]);

            return strSql.ToString();
        }
        #endregion

        #region 导出数据
        private struct HisParams
        {
            public string SValue;
            public string FField;
            public string FValue;
        }

        public DataSet GetHisData(int iTab)
        {
            // iTab picks the history table: 1 personnel, 2 routes, 3 tags, 4 events; any other
            // value returns an empty DataSet with no tables.
            DataSet ds = new DataSet();
            switch (iTab)
            {
                case 1:
                    ds = GetHisUserData();
                    break;
                case 2:
                    ds = GetHisRouteData();
                    break;
                case 3:
                    ds = GetHisTagData();
                    break;
                case 4:
                    ds = GetHisEventData();
                    break;
            }
            return ds;
        }

        private DataSet GetHisUserData()
        {
            StringBuilder strSql = new StringBuilder();
            // Columns the history tables lack are filled with constants: UserType 1 here, AreaID
            // 0, AreaName '0' and Active 0 for tags, and an empty Remark for events.
            strSql.Append("SELECT Pin2,Name,LastName,UserCard as CardNo,1 as UserType,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisPersonnel ");

            return DbHelperOleDb.Query(strSql.ToString());
        }

        private DataSet GetHisRouteData()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT RouteID,RouteName,Tags,Events,RoundMin,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisRoute ");

            return DbHelperOleDb.Query(strSql.ToString());
        }

        private DataSet GetHisTagData()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TagID,TagName,TagSN,DoorNo,Style,");
            strSql.Append("0 as AreaID,'0' as AreaName,0 as Active,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisTag ");

            return DbHelperOleDb.Query(strSql.ToString());
        }

        private DataSet GetHisEventData()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT EventID,EventName,EventCard,'' as Remark,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisEvent ");

            return DbHelperOleDb.Query(strSql.ToString());
        }

        public DataSet GetRecordData(string strSql)
        {
            // Runs the given SQL text as it is and returns the resulting DataSet.
            return DbHelperOleDb.Query(strSql);
        }
        #endregion
    }
}
