/*
 * Reads and writes patrol-system configuration in SQL Server through the static DbHelperSQL
 * helper: device rows in GP_Device, table resets, grouped deletes, counts of rows that still
 * reference an ID, and snapshots of personnel, routes, events and tags into the GP_His* history
 * tables. The snapshot path starts in GetSyncPersonnelList or GetSyncRouteList. Each one queries
 * the current rows left-joined to their open history rows, ordered by key and then StartTime. It
 * feeds every row to GetUpdateSql, which builds up SQL text in one shared list and tracks the
 * current key (BakID) and pending deletions (DelList) through ref parameters. ExcuteUpdateSql then
 * adds the last deletion and sends the whole list in one ExecuteTrans call. Route syncing also
 * gathers the event and tag IDs of its routes and adds their history statements to the same list
 * before that call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;//Please add references
namespace OBMEVAN.Data.GPSqlDbDAL
{
    /// <summary>
    /// 数据访问类:GP_Config
    /// </summary>
    public class GP_Config : IGP_Config
    {
        public GP_Config()
        { }
        #region  BasicMethod

        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns></returns>
        public string GetCurrentDateTime()
        {
            // GetDate() runs on the database server, so the result is the server's clock, not the
            // clock of the machine running this code.
            string strSql = "SELECT GetDate() AS curTime";
            DataSet ds = DbHelperSQL.Query(strSql);
            // A missing DataSet, table, row or value, or one whose text is empty, all lead to the
            // null branch below.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["curTime"] != null && ds.Tables[0].Rows[0]["curTime"].ToString() != "")
            {
                // The value comes back as text from DataRow ToString, so its format follows the
                // culture of the running process, not SQL Server's.
                return ds.Tables[0].Rows[0]["curTime"].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据表名称初始化数据
        /// </summary>
        /// <param name="strTable"></param>
        /// <returns></returns>
        public bool IniDataBase(string strTable)
        {
            // All statements for the table go into one list so that they reach
            // DbHelperSQL.ExecuteTrans in a single call.
            List<string> llist = new List<string>();
            
            // The table name is joined into the statement text as given, so it must be a bare,
            // valid table name.
            llist.Add("truncate table " + strTable);
            //删除下次班次为一次性时班次的ID
            if (strTable.Equals("GP_Task"))
            {
                // Clearing GP_Task also sets PlanID to -1 on every GP_Record row, so those rows no
                // longer point at tasks that were removed.
                llist.Add("Update GP_Record SET PlanID = -1 ");
            }
            return DbHelperSQL.ExecuteTrans(llist);
        }

        /// <summary>
        /// 根据表名初始化
        /// </summary>
        /// <param name="arrTable">表数组</param>
        /// <returns>true/false</returns>
        public bool IniDataBase(string[] arrTable)
        {
            // Truncates the given tables one by one, each in its own ExecuteSql call, so tables
            // emptied before a failure stay empty.
            string strSQL = string.Empty;
            // Stays false for an empty array, so passing no tables returns false.
            bool blnRet = false;
            for (int i = 0; i < arrTable.Length; i++)
            {
                strSQL = "truncate table " + arrTable[i];
                // Success is taken to be an ExecuteSql result of -1, the row count returned for a
                // statement such as TRUNCATE. Any other value ends the loop.
                blnRet = DbHelperSQL.ExecuteSql(strSQL) == -1 ? true : false;
                if (!blnRet)
                {
                    break;
                }
            }
            return blnRet;
        }

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID()
        {
            // Delegates to DbHelperSQL.GetMaxID with the ReaderID column of GP_Device.
            return DbHelperSQL.GetMaxID("ReaderID", "GP_Device");
        }

        /// <summary>
        /// Looks up the device by serial number and returns the first route from its Routes text,
        /// or 0 when there is no device or the first entry is not a whole number.
        /// </summary>
        public int GetRouteID(string SerialNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Routes as RouteID from GP_Device ");
            strSql.Append("where SerialNumber=@SerialNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNumber", SqlDbType.VarChar)};
            parameters[0].Value = SerialNumber;

            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the text before the first comma is parsed: "12,15" gives 12 and a null or
                // empty Routes gives 0. "7;9" also gives 0, because ';' is not a split point here
                // and "7;9" does not parse.
                return int.TryParse(ds.Tables[0].Rows[0]["RouteID"].ToString().Split(',')[0], out int RouteID) ? RouteID : 0;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 获得设备列表
        /// </summary>
        public DataSet GetDeviceList(string strWhere)
        {
            // strWhere must not be null, because Trim is called on it. Whitespace-only text
            // returns every device.
            StringBuilder strSql = new StringBuilder();
            // These eight columns are the ones DataConvert reads, so rows from this query can be
            // passed straight to it.
            strSql.Append("SELECT ReaderID,SerialNumber,IsOnlyRFMachine,Routes,DateFmt,VSMode,VSSite,IdleMinute ");
            strSql.Append("FROM GP_Device ");
            if (strWhere.Trim() != "")
            {
                // strWhere is joined into the SQL as raw text after WHERE, so it must be a
                // complete condition written in SQL syntax.
                strSql.Append("WHERE " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }


        /// <summary>
        /// 根据序列号返回对应的阅读器编号
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public int GetReaderID(string SerialNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ReaderID from GP_Device ");
            strSql.Append("where SerialNumber=@SerialNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNumber", SqlDbType.VarChar)};
            parameters[0].Value = SerialNumber;

            // Delegates to DbHelperSQL.GetID with the parameterised query that selects ReaderID by
            // SerialNumber.
            return DbHelperSQL.GetID(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool DeviceExists(int ReaderID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from GP_Device ");
            strSql.Append("where ReaderID=@ReaderID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReaderID", SqlDbType.Int,4)			};
            parameters[0].Value = ReaderID;

            // Delegates to DbHelperSQL.Exists with a count(1) query on ReaderID.
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool DeviceExists(string SerialNumber)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from GP_Device ");
            strSql.Append("where SerialNumber=@SerialNumber ");
            SqlParameter[] parameters = {
					new SqlParameter("@SerialNumber", SqlDbType.VarChar)			};
            parameters[0].Value = SerialNumber;

            // Same check as the ReaderID overload, keyed on SerialNumber instead.
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool DeviceAdd(OBMEVAN.Data.GPModel.GP_Config model)
        {
            // ReaderID is inserted as the model gives it; this method does not generate it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into GP_Device(ReaderID,SerialNumber,IsOnlyRFMachine,Routes,DateFmt,VSMode,VSSite,IdleMinute) ");
            strSql.Append("values (@ReaderID,@SerialNumber,@IsOnlyRFMachine,@Routes,@DateFmt,@VSMode,@VSSite,@IdleMinute) ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReaderID", SqlDbType.Int,4),
					new SqlParameter("@SerialNumber", SqlDbType.VarChar),
					new SqlParameter("@IsOnlyRFMachine", SqlDbType.Int,4),
					new SqlParameter("@Routes", SqlDbType.VarChar),
					new SqlParameter("@DateFmt", SqlDbType.Int,4),
					new SqlParameter("@VSMode", SqlDbType.Int,4),
					new SqlParameter("@VSSite", SqlDbType.Bit),
                    new SqlParameter("@IdleMinute", SqlDbType.VarChar)};
            parameters[0].Value = model.ReaderID;
            parameters[1].Value = model.SerialNumber;
            parameters[2].Value = model.IsOnlyRFMachine;
            parameters[3].Value = model.Routes;
            parameters[4].Value = model.DateFmt;
            parameters[5].Value = model.VSMode;
            parameters[6].Value = model.VSSite;
            parameters[7].Value = model.IdleMinute;
            // True when at least one row is reported inserted.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool DeviceUpdate(OBMEVAN.Data.GPModel.GP_Config model, int iUpdate, bool bReadID)
        {
            // Builds the update from two choices: iUpdate picks which columns are set and bReadID
            // picks the key in the WHERE clause.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Device set ");

            string strSet = string.Empty;
            // 0 sets Routes and the four display settings, 1 sets only Routes, and 2 sets only the
            // display settings.
            switch (iUpdate)
            {
                case 0:
                    // Only Routes goes through a parameter. DateFmt, VSMode, VSSite and IdleMinute
                    // are formatted straight into the text, with VSSite written as 1 or 0.
                    strSet = "Routes=@Routes,"
                      + string.Format("DateFmt={0},VSMode={1},", model.DateFmt, model.VSMode)
                      + string.Format("VSSite={0},IdleMinute={1} ", model.VSSite ? 1 : 0, model.IdleMinute);
                    break;
                case 1:
                    strSet = "Routes=@Routes ";
                    break;
                case 2:
                    strSet = string.Format("DateFmt={0},VSMode={1},", model.DateFmt, model.VSMode)
                      + string.Format("VSSite={0},IdleMinute={1} ", model.VSSite ? 1 : 0, model.IdleMinute);
                    break;
                default:
                    break;
            }

            // Each SET fragment ends in a space, so the WHERE clause appended next is kept apart
            // from it.
            strSql.Append(strSet);

            // Example: iUpdate 1, bReadID true and ReaderID 5 give "update GP_Device set
            // Routes=@Routes where ReaderID=5 ".
            if (bReadID)
            {
                strSet = string.Format("where ReaderID={0} ", model.ReaderID);
            }
            else
            {
                strSet = "where SerialNumber=@SerialNumber ";
            }

            strSql.Append(strSet);
            // Both parameters are always passed, even when the SQL text uses only one of them.
            SqlParameter[] parameters = {
					new SqlParameter("@Routes", SqlDbType.VarChar),
					new SqlParameter("@SerialNumber", SqlDbType.VarChar)};
            // Null Routes or SerialNumber are sent as empty strings, so no DBNull reaches the
            // parameters.
            parameters[0].Value = model.Routes ?? string.Empty;
            parameters[1].Value = model.SerialNumber ?? string.Empty;
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DeviceDelete(int ReaderID)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Device ");
            strSql.Append("where ReaderID=@ReaderID ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReaderID", SqlDbType.Int,4)			};
            parameters[0].Value = ReaderID;

            // True when at least one row is reported deleted; a ReaderID with no match returns
            // false.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 根据表ID删除数据
        /// </summary>
        public bool DeleteList(string strTable, string strField, List<string> IDlist, string strWhere)
        {
            // Comparisons use lower-cased names, so "UserInfo" and "USERINFO" take the same route.
            // Both user tables use DeleteUser, and strField is ignored on these special paths.
            if (strTable.ToLower() == "userinfo")
            {
                return DeleteUser(IDlist, strWhere);
            }

            if (strTable.ToLower() == "gp_personnel")
            {
                return DeleteUser(IDlist, strWhere);
            }

            if (strTable.ToLower() == "gp_task")
            {
                return DeleteTask(IDlist, strWhere);
            }

            if (strTable.ToLower() == "gp_route")
            {
                return DeletePlan(IDlist, strWhere);
            }

            // Generic path: each IDlist entry is a comma-separated group of IDs and becomes one
            // delete statement.
            StringBuilder strSql = new StringBuilder();
            List<string> lstSql = new List<string>();
            for (int i = 0; i < IDlist.Count; i++)
            {
                strSql.Append("delete from " + strTable + " ");
                // Example: strTable "GP_Tag", strField "TagID", IDlist ["1,2","3"] and an empty
                // strWhere give "delete from GP_Tag where TagID in (1,2)" and "delete from GP_Tag
                // where TagID in (3)".
                strSql.Append("where " + strField + " in (" + IDlist[i] + ")");

                if (strWhere.Trim() != "")
                {
                    strSql.Append(" and " + strWhere);
                }
                lstSql.Add(strSql.ToString());
                // Resets the builder so the next group starts a new statement instead of adding to
                // the old one.
                strSql.Length = 0;
            }

            // All group statements are sent in one ExecuteTrans call.
            return DbHelperSQL.ExecuteTrans(lstSql);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private bool DeleteUser(List<string> IDlist, string strWhere)
        {
            // Each ID group yields four deletes: card issues, TEMPLATE rows, USERINFO rows, then
            // GP_Personnel rows.
            StringBuilder strSql = new StringBuilder();
            List<string> lstSql = new List<string>();
            for (int i = 0; i < IDlist.Count; i++)
            {
                // The condition is on GP_Personnel, so the other tables lose only the Pin2s it keeps.
                string pins = IDlist[i];
                if (strWhere.Trim() != "")
                {
                    pins = "select Pin2 from GP_Personnel Where Pin2 in (" + IDlist[i] + ") and " + strWhere;
                }
                // These rows are found through USERINFO's UserID, so they must be deleted before
                // the USERINFO rows themselves.
                lstSql.Add("delete from personnel_issuecard Where UserID_id in (select UserID from UserInfo Where  Convert(Int,Badgenumber) in (" + pins + "))");
                lstSql.Add("delete from TEMPLATE Where UserID in (select UserID from UserInfo Where Convert(Int,Badgenumber) in (" + pins + "))");
                // Badgenumber is converted to int before comparing with Pin2, so badge numbers
                // that are not numeric make the statement fail.
                lstSql.Add("delete from USERINFO Where Convert(Int,Badgenumber) in (" + pins + ")");
                
                // GP_Personnel is deleted last, because the filtered pins subquery above reads
                // GP_Personnel and would find nothing once those rows were gone.
                strSql.Append("delete from GP_Personnel Where Pin2 in (" + IDlist[i] + ")");
                if (strWhere.Trim() != "")
                {
                    strSql.Append(" and " + strWhere);
                }
                lstSql.Add(strSql.ToString());
                strSql.Length = 0;
            }
            return DbHelperSQL.ExecuteTrans(lstSql);
        }

        /// <summary>
        /// 删除班次
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private bool DeleteTask(List<string> IDlist, string strWhere)
        {
            // The " and " prefix is added once before the loop, so every group's statement carries
            // the same extra condition.
            List<string> lstSql = new List<string>();
            // strWhere must not be null, because Trim is called on it.
            if (strWhere.Trim() != "")
            {
                strWhere = " and " + strWhere;
            }

            for (int i = 0; i < IDlist.Count; i++)
            {
                // One statement per ID group, all sent together in one ExecuteTrans call.
                lstSql.Add("delete from GP_Task Where TaskID in (" + IDlist[i] + ")" + strWhere);
            }
            return DbHelperSQL.ExecuteTrans(lstSql);
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="IDlist"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private bool DeletePlan(List<string> IDlist, string strWhere)
        {
            // Each route group gives two statements: its future plans are deleted, then the routes
            // themselves.
            List<string> lstSql = new List<string>();
            if (strWhere.Trim() != "")
            {
                strWhere = " and " + strWhere;
            }
            for (int i = 0; i < IDlist.Count; i++)
            {
                // Only plans whose PlanDate and StartTime, joined with a space and cast to
                // datetime, fall after the server's current time are removed. Plans already past
                // stay in GP_Plan.
                string strPlan = "Delete From GP_Plan "
                    + string.Format("Where RouteID in ({0}) ", IDlist[i])
                    + "and Cast(PlanDate + ' ' + StartTime as Datetime) > Getdate() ";

                // The same strWhere is appended to both the GP_Plan and the GP_Route delete, so
                // any column it names must exist in both tables.
                lstSql.Add(strPlan + strWhere);
                lstSql.Add("delete from GP_Route Where RouteID in (" + IDlist[i] + ")" + strWhere);
            }
            return DbHelperSQL.ExecuteTrans(lstSql);
        }
        /// <summary>
        /// 得到该表有多少条记录
        /// </summary>
        public int GetExistsCount(string strTable, int ID, string strWhere)
        {
            // Tables not listed below return 0.
            int iCnt = 0;

            // Tag and event IDs are looked up inside the list-valued Tags or Events column of
            // GP_Route.
            if (strTable == "GP_Tag" || strTable == "GP_Event")
            {
                string strRel = "GP_Route";
                string strRelField = "Tags";
                if (strTable == "GP_Event")
                {
                    strRelField = "Events";
                }
                iCnt = GetLikeCount(strRel, strRelField, ID, strWhere);
            }
            else if (strTable == "GP_Route")
            {
                string strRel = "GP_Task";
                string strRelField = "RouteID";
                iCnt = GetTaskCount(strRel, strRelField, ID, strWhere);
            }
            else if (strTable == "auth_group")
            {
                string strRel = "auth_user";
                string strRelField = "RoleID";
                iCnt = GetEqualCount(strRel, strRelField, ID, strWhere);
            }

            return iCnt;
        }

        /// <summary>
        /// 获取班次记录数
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strField"></param>
        /// <param name="ID"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private int GetTaskCount(string strTable, string strField, int ID, string strWhere)
        {
            // Selects TaskID, so strTable must have that column. The count comes from how many
            // rows are fetched, not from COUNT(*).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TaskID FROM " + strTable + " ");
            strSql.Append(string.Format("WHERE {0} = {1} ", strField, ID));
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            // GetRecordCnt turns a missing result into 0.
            return GetRecordCnt(DbHelperSQL.Query(strSql.ToString()));
        }

        /// <summary>
        /// 获取相关表记录数
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strField"></param>
        /// <param name="ID"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private int GetEqualCount(string strTable, string strField, int ID, string strWhere)
        {
            // The ID is formatted into the text as a number, and strWhere, when given, is added
            // with " and ".
            StringBuilder strSql = new StringBuilder();
            strSql.Append(string.Format("SELECT {0} FROM {1} ", strField, strTable));
            strSql.Append(string.Format("WHERE {0} = {1} ", strField, ID));
            if (strWhere.Trim() != "")
            {
                strSql.Append(" and " + strWhere);
            }
            return GetRecordCnt(DbHelperSQL.Query(strSql.ToString()));
        }

        /// <summary>
        /// 获取逗号分隔字段中包含该ID的相关表记录数
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strField"></param>
        /// <param name="ID"></param>
        /// <param name="strWhere"></param>
        /// <returns>记录数</returns>
        private int GetLikeCount(string strTable, string strField, int ID, string strWhere)
        {
            // Each side of the field is padded with a comma so that the first and last entries
            // match the same patterns as entries in the middle.
            StringBuilder strSql = new StringBuilder();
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
            return GetRecordCnt(DbHelperSQL.Query(strSql.ToString()));
        }
        
        /// <summary>
        /// 获取数据集记录数
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <returns>记录数</returns>
        private int GetRecordCnt(DataSet ds)
        {
            // A null DataSet or one with no tables counts as 0 rows.
            int iRet = 0;
            if (ds != null && ds.Tables.Count > 0)
            {
                iRet = ds.Tables[0].Rows.Count;
            }
            return iRet;
        }
        /// <summary>
        /// 将设备表数据行转换为实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Config DataConvert(DataRow dr)
        {
            // Each column is copied only when its text is not empty. DBNull turns into "", so null
            // columns keep the model's defaults.
            OBMEVAN.Data.GPModel.GP_Config model = new OBMEVAN.Data.GPModel.GP_Config();

            // The row must have all eight columns that GetDeviceList selects, or the DataRow
            // indexer throws.
            if (dr["ReaderID"] != null && dr["ReaderID"].ToString() != "")
            {
                // int.Parse throws on any non-empty text that is not an integer.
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
                // bool.Parse expects "True" or "False", which is what a bit column's value gives
                // from ToString.
                model.VSSite = bool.Parse(dr["VSSite"].ToString());
            }
            if (dr["IdleMinute"] != null && dr["IdleMinute"].ToString() != "")
            {
                model.IdleMinute = int.Parse(dr["IdleMinute"].ToString());
            }
            return model;
        }

        /// <summary>
        /// 添加到历史记录
        /// </summary>
        private string AppendHistoryRecord(DataRow row, string sTable)
        {
            // Picks the insert builder by history table name. Any other name gives an empty
            // string.
            string strSQL = string.Empty;
            switch (sTable)
            {
                case "GP_HisPersonnel":
                    strSQL = AddHisPersonnel(row);
                    break;

                case "GP_HisRoute":
                    strSQL = AddHisRoute(row);
                    break;

                case "GP_HisEvent":
                    strSQL = AddHisEvent(row);
                    break;
                case "GP_HisTag":
                    strSQL = AddHisTag(row);
                    break;
                default:
                    break;
            }
            return strSQL;
        }

        /// <summary>
        /// 修改历史记录完成时间
        /// </summary>
        private string EditHistoryFinishTime(int RecID, string value, string sTable)
        {
            // value is joined in as raw SQL, so callers pass an expression such as "null" or
            // "GetDate()" rather than a quoted literal.
            return string.Format("Update {0} set FinishTime = {1} where ID = {2} ", sTable, value, RecID);
        }

        /// <summary>
        /// 删除历史记录
        /// </summary>
        private string DeleteHistoryRecord(string RecIDList, string sTable)
        {
            // RecIDList is a comma-separated list of history IDs, for example "52,57".
            return string.Format("Delete From {0} where ID in ({1})", sTable, RecIDList);
        }

        /// <summary>
        /// 获取要执行的SQL字符串
        /// </summary>
        private void GetUpdateSql(DataRow row, string sTable, bool IsSame,
            int KeyID, ref int BakID, ref string DelList, ref List<string> SQLList)
        {
            // Rows with no history match have a DBNull RecID, which turns into "" and leaves RecID
            // at 0.
            int RecID = 0;
            if (!string.IsNullOrEmpty(row["RecID"].ToString()))
            {
                RecID = int.Parse(row["RecID"].ToString());
            }
            // Rows arrive sorted by key and then StartTime, so the first row of each key holds its
            // earliest open history record. Later rows with the same key only queue their RecIDs
            // for deletion.
            if (KeyID != BakID)
            {
                // Moving to a new key first writes out the deletions queued for the previous key.
                BakID = KeyID;
                if (!string.IsNullOrEmpty(DelList))
                {
                    SQLList.Add(DeleteHistoryRecord(DelList, sTable));
                    DelList = string.Empty;
                }

                // IsSame means the current values equal this earliest open snapshot, so no new
                // snapshot is needed.
                if (IsSame)
                {
                    // A matching snapshot that has a future FinishTime is reopened by setting
                    // FinishTime to null.
                    if (!string.IsNullOrEmpty(row["FinishTime"].ToString()))
                    {
                        SQLList.Add(EditHistoryFinishTime(RecID, "null", sTable));
                    }
                }
                else
                {
                    // RecID 0 means no open snapshot exists, so there is nothing to close before
                    // inserting.
                    if (RecID > 0)
                    {
                        //如果存在结束时间为空的记录，要修改数据结束时间
                        SQLList.Add(EditHistoryFinishTime(RecID, "GetDate()", sTable));
                    }
                    // Example: Pin2 7 whose name has changed, with open records 40 and 52, gives
                    // "Update GP_HisPersonnel set FinishTime = GetDate() where ID = 40 " plus an
                    // insert. The second row then queues 52.
                    SQLList.Add(AppendHistoryRecord(row, sTable));
                }
            }
            else
            {
                // Duplicate open records of the same key build a list such as "52" and then
                // "52,57".
                if (string.IsNullOrEmpty(DelList))
                {
                    DelList = RecID.ToString();
                }
                else
                {
                    DelList += "," + RecID.ToString();
                }
            }
        }

        /// <summary>
        /// 执行历史记录加载SQL
        /// </summary>
        private bool ExcuteUpdateSql(string sTable, string DelList, List<string> SQLList)
        {
            // Completes a sync: adds the deletion still pending for the last key, then runs the
            // whole list.
            bool blnRet = false;
            if (!string.IsNullOrEmpty(DelList))
            {
                // This adds to the caller's SQLList.
                SQLList.Add(DeleteHistoryRecord(DelList, sTable));
                DelList = string.Empty;
            }

            // An empty list returns true without contacting the database.
            if (SQLList.Count > 0)
            {
                blnRet = DbHelperSQL.ExecuteTrans(SQLList);
            }
            else
            {
                blnRet = true;
            }
            return blnRet;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private string SqlText(object value)
        {
            // Doubles each single quote so the value can go inside a '...' SQL literal: O'Neil
            // becomes O''Neil. A C# null gives an empty string; DBNull gives "" through ToString.
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Brings GP_HisPersonnel up to date for personnel of UserType 1, then returns their
        /// current list. strWhere must not be null and is added with "and", so it may refer to the
        /// aliases U, P and H.
        /// </summary>
        public DataSet GetSyncPersonnelList(string strWhere)
        {
            bool blnRet = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID, U.Badgenumber AS Pin2, U.Name, U.LastName, U.CardNo,");
            strSql.Append("U.privilege, U.PASSWORD, U.CardNo, U.AccGroup, U.TimeZones,");
            strSql.Append("H.ID AS RecID,H.Pin2 AS HisPin2,H.Name AS HisName,H.LastName AS HisLastName,");
            strSql.Append("H.UserCard as HisCardNo,H.FinishTime ");
            strSql.Append("FROM (GP_Personnel P ");
            strSql.Append("INNER JOIN USERINFO U ON P.Pin2 = Convert(int,U.Badgenumber)) ");
            strSql.Append("LEFT JOIN GP_HisPersonnel H ON (H.Pin2 = Convert(int,U.Badgenumber) ");
            // Only open history rows join here: those with no FinishTime or one still in the
            // future.
            strSql.Append("and (GetDate() < H.FinishTime or H.FinishTime is null)) ");
            strSql.Append("WHERE P.UserType = 1 ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("and " + strWhere);
            }
            // Sorting by numeric badge and then StartTime gives GetUpdateSql its grouping by key
            // and its earliest-first order.
            strSql.Append(" ORDER BY Convert(int,U.Badgenumber),H.StartTime");
            
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            // With no rows, blnRet stays false and the empty joined DataSet is returned as it is.
            if (ds.Tables.Count>0 && ds.Tables[0].Rows.Count > 0)
            {
                string DelList = string.Empty;
                int BakID = 0;
                List<string> SQLList = new List<string>();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int KeyID = int.Parse(ds.Tables[0].Rows[i]["Pin2"].ToString());
                    // A person counts as unchanged only when Pin2, Name, LastName and CardNo all
                    // equal the history row's values. A missing history row compares as "" and so
                    // counts as changed for any non-empty field.
                    bool IsSame = ds.Tables[0].Rows[i]["Pin2"].ToString() == ds.Tables[0].Rows[i]["HisPin2"].ToString()
                        && ds.Tables[0].Rows[i]["Name"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                        && ds.Tables[0].Rows[i]["LastName"].ToString() == ds.Tables[0].Rows[i]["HisLastName"].ToString()
                        && ds.Tables[0].Rows[i]["CardNo"].ToString() == ds.Tables[0].Rows[i]["HisCardNo"].ToString();
                    
                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisPersonnel", 
                        IsSame, KeyID, ref BakID, ref DelList, ref SQLList);
                }
                blnRet = ExcuteUpdateSql("GP_HisPersonnel", DelList, SQLList);
            }
            // After a successful sync the caller gets a new query without the history columns. A
            // failed ExecuteTrans returns the joined DataSet instead.
            if (blnRet)
            {
                ds = GetPatrolPersonnel(strWhere);
            }

            return ds;
        }

        private string AddHisPersonnel(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into GP_HisPersonnel");
            strSql.Append("(Pin2,Name,UserCard,LastName,StartTime) ");
            // Pin2 is written without quotes as a number. The text fields are escaped with
            // SqlText, and StartTime is the server's GetDate().
            strSql.AppendFormat("Values({0},'{1}','{2}',",
                    row["Pin2"], 
                    SqlText(row["Name"]), 
                    SqlText(row["CardNo"]));
            strSql.AppendFormat("'{0}',GetDate())", SqlText(row["LastName"]));
            return strSql.ToString();
        }

        /// <summary>
        /// 获取巡更人员
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private DataSet GetPatrolPersonnel(string strWhere)
        {
            // Uses the same UserType 1 filter, badge-to-Pin2 join and order as the sync query,
            // without the history join.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID, U.Badgenumber AS Pin2, U.Name, U.LastName,");
            strSql.Append("U.privilege,U.PASSWORD,U.CardNo,U.AccGroup,U.TimeZones ");
            strSql.Append("FROM (GP_Personnel P ");
            strSql.Append("INNER JOIN USERINFO U ON P.Pin2 = Convert(Int,U.Badgenumber)) ");
            strSql.Append("WHERE P.UserType = 1 ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("and " + strWhere);
            }
            strSql.Append(" ORDER BY Convert(Int,U.Badgenumber)");
            return DbHelperSQL.Query(strSql.ToString());
        }
        public DataSet GetSyncTemplateList(string strWhere)
        {
            // Returns TEMPLATE rows only for users whose badge number matches a GP_Personnel Pin2.
            // Unlike the personnel lists, UserType is not filtered, and strWhere follows WHERE
            // directly.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID, U.Badgenumber AS Pin2,");
            strSql.Append("T.FingerID,T.Valid,T.Template3,T.Template4 ");
            strSql.Append("FROM (Template T ");
            strSql.Append("INNER JOIN USERINFO U ON T.UserID = U.USERID) ");
            strSql.Append("INNER JOIN GP_Personnel P ON Convert(int,U.Badgenumber) = P.Pin2 ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("WHERE " + strWhere);
            }
            strSql.Append(" ORDER BY Convert(int,U.Badgenumber)");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 保存巡更历史数据
        /// </summary>
        /// <param name="Routes"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public bool GetSyncRouteList(string Routes, string strWhere)
        {
            // Brings history up to date for the listed routes and for the events and tags they
            // use, all in one batch, and returns whether the batch succeeded. Routes is a
            // comma-separated ID list joined into the IN clause.
            bool blnRet = false;
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT R.RouteID,R.RouteName,R.Tags,R.Events,R.Style,R.Intervals,R.Errors,");
            strSql.Append("R.RoundMin,R.BeforeMin,R.AfterMin,R.IsBatch,R.IsGroup,");
            strSql.Append("H.ID AS RecID,H.RouteName AS HisName,H.Tags AS HisTags,H.Events AS HisEvents,");
            strSql.Append("H.Style AS HisStyle,H.Intervals AS HisIntervals,H.Errors AS HisErrors,");
            strSql.Append("H.RoundMin AS HisRoundMin,H.BeforeMin AS HisBeforeMin,H.AfterMin AS HisAfterMin,");
            strSql.Append("H.IsBatch AS HisBatch,H.IsGroup AS HisGroup,H.FinishTime ");
            strSql.Append("FROM GP_Route R ");
            strSql.Append("LEFT JOIN GP_HisRoute H ON (R.RouteID = H.RouteID ");
            strSql.Append("and (GetDate() < H.FinishTime or H.FinishTime is null)) ");
            strSql.Append("WHERE R.RouteID in (" + Routes + ") ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append("and " + strWhere);
            }
            strSql.Append(" Order by R.RouteID,H.StartTime");
            
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            // With no matching routes nothing is written and false is returned.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string strEvents = string.Empty; //Events
                string strTags = string.Empty;   //Tags
                string DelList = string.Empty;
                int BakID = 0;
                List<string> SQLList = new List<string>();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int KeyID = int.Parse(ds.Tables[0].Rows[i]["RouteID"].ToString());

                    // Events and Tags are read only from each route's first row, so extra history
                    // rows for the same route add nothing twice.
                    if (KeyID != BakID)
                    {
                        // Example: route 1 has Events "" and Tags "2;3", route 2 has Events "5"
                        // and Tags "4". This gives strEvents "5" and strTags "2;3,4".
                        if (string.IsNullOrEmpty(strEvents))
                        {
                            strEvents = ds.Tables[0].Rows[i]["Events"].ToString();
                            strTags = string.IsNullOrEmpty(strTags) ? ds.Tables[0].Rows[i]["Tags"].ToString() : strTags + "," + ds.Tables[0].Rows[i]["Tags"].ToString();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[i]["Events"].ToString()))
                            {
                                strEvents = strEvents + "," + ds.Tables[0].Rows[i]["Events"].ToString();
                            }
                            strTags = strTags + "," + ds.Tables[0].Rows[i]["Tags"].ToString();
                        }
                    }
                    // All eleven route settings must equal the open snapshot's values for the
                    // route to count as unchanged.
                    bool IsSame = ds.Tables[0].Rows[i]["RouteName"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                        && ds.Tables[0].Rows[i]["Tags"].ToString() == ds.Tables[0].Rows[i]["HisTags"].ToString()
                        && ds.Tables[0].Rows[i]["Events"].ToString() == ds.Tables[0].Rows[i]["HisEvents"].ToString()
                        && ds.Tables[0].Rows[i]["Style"].ToString() == ds.Tables[0].Rows[i]["HisStyle"].ToString()
                        && ds.Tables[0].Rows[i]["Intervals"].ToString() == ds.Tables[0].Rows[i]["HisIntervals"].ToString()
                        && ds.Tables[0].Rows[i]["Errors"].ToString() == ds.Tables[0].Rows[i]["HisErrors"].ToString()
                        && ds.Tables[0].Rows[i]["RoundMin"].ToString() == ds.Tables[0].Rows[i]["HisRoundMin"].ToString()
                        && ds.Tables[0].Rows[i]["BeforeMin"].ToString() == ds.Tables[0].Rows[i]["HisBeforeMin"].ToString()
                        && ds.Tables[0].Rows[i]["AfterMin"].ToString() == ds.Tables[0].Rows[i]["HisAfterMin"].ToString()
                        && ds.Tables[0].Rows[i]["IsBatch"].ToString() == ds.Tables[0].Rows[i]["HisBatch"].ToString()
                        && ds.Tables[0].Rows[i]["IsGroup"].ToString() == ds.Tables[0].Rows[i]["HisGroup"].ToString();
                    
                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisRoute",
                        IsSame, KeyID, ref BakID, ref DelList, ref SQLList);
                }

                //当Events不为空时，添加巡检点基本信息
                if (!string.IsNullOrEmpty(strEvents))
                {
                    // Event and tag statements are added to the same SQLList, so they run in the
                    // same ExecuteTrans call as the route statements.
                    GetSyncEventList(strEvents, "", ref SQLList);
                }
                
                //添加防区信息
                GetSyncTagList(strTags, "", ref SQLList);

                // Passing GP_HisRoute writes out only the route deletions. The event and tag
                // helpers write out their own before returning.
                blnRet = ExcuteUpdateSql("GP_HisRoute", DelList, SQLList);
            }

            return blnRet;
        }

        private string AddHisRoute(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into GP_HisRoute");
            strSql.Append("(RouteID,RouteName,Tags,Events,Intervals,Errors,");
            strSql.Append("RoundMin,BeforeMin,AfterMin,Style,IsBatch,IsGroup,StartTime) ");
            // RouteID, RoundMin, BeforeMin, AfterMin and Style go in unquoted as numbers. Names
            // and list columns are quoted and escaped.
            strSql.AppendFormat("Values({0},'{1}',",
                    row["RouteID"],
                    SqlText(row["RouteName"]));
            strSql.AppendFormat("'{0}','{1}',",
                    SqlText(row["Tags"]),
                    SqlText(row["Events"]));
            strSql.AppendFormat("'{0}','{1}',",
                    SqlText(row["Intervals"]),
                    SqlText(row["Errors"]));
            strSql.AppendFormat("{0},{1},",
                    row["RoundMin"],
                    row["BeforeMin"]);
            strSql.AppendFormat("{0},{1},",
                    row["AfterMin"],
                    row["Style"]);
            // IsBatch and IsGroup read as "True" or "False" and are written as 1 or 0.
            strSql.AppendFormat("{0},{1},GetDate())",
                    BoolStrToInt(row["IsBatch"].ToString()),
                    BoolStrToInt(row["IsGroup"].ToString()));
            return strSql.ToString();
        }

        private int BoolStrToInt(string str)
        {
            int iRet = 0;
            // bool.Parse accepts "True" or "False" in any case. An empty string, which a null
            // column gives, throws FormatException.
            if (bool.Parse(str))
            {
                iRet = 1;
            }
            return iRet;
        }

        /// <summary>
        /// 获取巡检点信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private void GetSyncEventList(string Events, string strWhere, ref List<string> SQLList)
        {
            // Events is a comma-separated list of event IDs collected from the routes. strWhere
            // must not be null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT E.EventID,E.EventName,E.EventCard,H.ID AS RecID,");
            strSql.Append("H.EventName AS HisName,H.EventCard as HisCardNo,H.FinishTime ");
            strSql.Append("FROM GP_Event E ");
            strSql.Append("LEFT JOIN GP_HisEvent H ON (E.EventID = H.EventID ");
            strSql.Append("and (GetDate() < H.FinishTime or H.FinishTime is null)) ");
            strSql.Append("WHERE E.EventID in (" + Events + ")");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" and " + strWhere);
            }
            strSql.Append(" ORDER BY E.EventID,H.StartTime");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            // BakID and DelList are local here, so event keys are grouped separately from the
            // routes that called this.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string DelList = string.Empty;
                int BakID = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int KeyID = int.Parse(ds.Tables[0].Rows[i]["EventID"].ToString());
                    bool IsSame = ds.Tables[0].Rows[i]["EventName"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                        && ds.Tables[0].Rows[i]["EventCard"].ToString() == ds.Tables[0].Rows[i]["HisCardNo"].ToString();
                    
                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisEvent", 
                        IsSame, KeyID, ref BakID, ref DelList, ref SQLList);
                }

                //存在其他项的删除
                if (!string.IsNullOrEmpty(DelList))
                {
                    // Writes out the deletions still queued for the last event key, because
                    // ExcuteUpdateSql only does this for GP_HisRoute.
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
            strSql.AppendFormat("Values({0},'{1}','{2}',GetDate())",
                    row["EventID"],
                    SqlText(row["EventName"]),
                    SqlText(row["EventCard"]));
            return strSql.ToString();
        }

        /// <summary>
        /// 获取防区信息
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        private void GetSyncTagList(string Tags, string strWhere, ref List<string> SQLList)
        {
            // Route tag lists use ';' between groups; changing it to ',' makes the text usable
            // inside IN (...).
            Tags = Tags.Replace(";", ",");
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT T.TagID,T.TagName,T.TagSN,T.Style,");
            strSql.Append("H.ID AS RecID,H.TagName AS HisName,H.TagSN AS HisSN,");
            strSql.Append("H.Style AS HisStyle,H.FinishTime ");
            strSql.Append("FROM GP_Tag T ");
            strSql.Append("LEFT JOIN GP_HisTag H ON (T.TagID = H.TagID ");
            strSql.Append("and (GetDate() < H.FinishTime or H.FinishTime is null)) ");
            // Only active tags get history snapshots.
            strSql.Append("WHERE T.Active = 1 and T.TagID in (" + Tags + ")");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                strSql.Append(" and " + strWhere);
            }
            strSql.Append(" ORDER BY T.TagID,H.StartTime");
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                string DelList = string.Empty;
                int BakID = 0;
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    int KeyID = int.Parse(ds.Tables[0].Rows[i]["TagID"].ToString());
                    bool IsSame = ds.Tables[0].Rows[i]["TagName"].ToString() == ds.Tables[0].Rows[i]["HisName"].ToString()
                        && ds.Tables[0].Rows[i]["TagSN"].ToString() == ds.Tables[0].Rows[i]["HisSN"].ToString()
                        && ds.Tables[0].Rows[i]["Style"].ToString() == ds.Tables[0].Rows[i]["HisStyle"].ToString();

                    GetUpdateSql(ds.Tables[0].Rows[i], "GP_HisTag", 
                        IsSame, KeyID, ref BakID, ref DelList, ref SQLList);
                }

                //存在其他项的删除
                if (!string.IsNullOrEmpty(DelList))
                {
                    // Same final write-out of queued deletions as for events, here for GP_HisTag.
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
            // TagID and Style are written unquoted as numbers. TagName and TagSN are escaped and
            // quoted.
            strSql.AppendFormat("Values({0},'{1}','{2}',",
                    row["TagID"],
                    SqlText(row["TagName"]),
                    SqlText(row["TagSN"]));
            strSql.AppendFormat("{0},GetDate())",
                    row["Style"]);
            return strSql.ToString();
        }

        /// <summary>
        /// 获取历史记录数据集
        /// </summary>
        public DataSet GetHisData(int iTab)
        {
            // Any iTab other than 1–4 returns this empty DataSet, which has no tables.
            DataSet ds = new DataSet();
            switch (iTab)
            {
                case 1: //人员
                    ds = GetHisUserData();
                    break;
                case 2: //路线
                    ds = GetHisRouteData();
                    break;
                case 3: //防区
                    ds = GetHisTagData();
                    break;
                case 4: //巡检点
                    ds = GetHisEventData();
                    break;
                default:
                    break;
            }
            return ds;
        }

        /// <summary>
        /// 获取历史人员记录
        /// </summary>
        private DataSet GetHisUserData()
        {
            StringBuilder strSql = new StringBuilder();
            // UserCard is renamed CardNo and a constant UserType of 1 is added.
            strSql.Append("SELECT Pin2,Name,LastName,UserCard as CardNo,1 as UserType,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisPersonnel ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        private DataSet GetHisRouteData()
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every GP_HisRoute row, closed and open, with only some of the route columns.
            strSql.Append("SELECT RouteID,RouteName,Tags,Events,RoundMin,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisRoute ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        private DataSet GetHisTagData()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TagID,TagName,TagSN,DoorNo,Style,");
            // Area columns and Active are fixed values here, not read from GP_HisTag.
            strSql.Append("0 as AreaID,'0' as AreaName,0 as Active,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisTag ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        private DataSet GetHisEventData()
        {
            StringBuilder strSql = new StringBuilder();
            // Remark is always an empty string in this result.
            strSql.Append("SELECT EventID,EventName,EventCard,'' as Remark,StartTime,FinishTime ");
            strSql.Append("FROM GP_HisEvent ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion

        public DataSet GetRecordData(string strSql)
        {
            // Runs the caller's SQL text as given and returns its result.
            return DbHelperSQL.Query(strSql);
        }
        
        private struct HisParams
        {
            public string SValue;
            public string FField;
            public string FValue;
        };
    }
}
