/*
 * Reads and writes GP_Task rows, which hold a route's start and finish as time-of-day text, an
 * OutOfDay flag and a Weeks string, and expands them into dated GP_Plan rows. AppendToPlan first
 * finds how far the route's style-2 plan rows reach up to the database's current time. It then
 * deletes the route's plan rows that start after that time and has AddPlan insert one row per
 * qualifying task and day up to now, in spans of at most 999 days. AppendBatchToPlan runs this per
 * route. Update and Delete run it before changing GP_Task, so past plan rows reflect the tasks as
 * they were. GetID, ContainsRecord and the two Min queries rebuild full datetimes from the
 * time-of-day columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Data.SqlClient;
using OBMEVAN.Data.DBUtility;//Please add references
using OBMEVAN.Data.GPIDAL;
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:GP_Task
	/// </summary>
	public class GP_Task:IGP_Task
	{
		public GP_Task()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获取ID，如果不存在，返回0
        /// </summary>
        public int GetID(OBMEVAN.Data.GPModel.GP_Task model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TaskID from GP_Task ");
            strSql.Append("where RouteID = @RouteID ");
            // Task times are joined to a given date. When OutOfDay is 1, abs(Cast) adds one day to
            // the finish. For example, a task from 22:00:00 to 06:00:00 with OutOfDay 1 matches
            // StartTime at 22:00 on day D and FinishTime at 06:00 on day D+1.
            strSql.Append("and Cast(@Date + ' ' + StartTime as Datetime) = @StartTime ");
            strSql.Append("and DateAdd(d,abs(Cast(OutOfDay as int)),Cast(@Date + ' ' + FinishTime as Datetime)) = @FinishTime ");
            SqlParameter[] parameters = {
					new SqlParameter("@RouteID", SqlDbType.Int),
                    new SqlParameter("@Date", SqlDbType.VarChar),
                    new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@FinishTime", SqlDbType.DateTime)};

            parameters[0].Value = model.RouteID;
            // The date is sent as current-culture short date text, which SQL Server must parse
            // back in the Cast, so both sides must agree on the date format.
            parameters[1].Value = model.StartTime.Date.ToShortDateString();
            parameters[2].Value = model.StartTime;
            parameters[3].Value = model.FinishTime;
            return DbHelperSQL.GetID(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取是否存在存在
        /// </summary>
        public bool ContainsRecord(int RouteID, DateTime dtStart, DateTime dtFinish, int iExtend)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TaskID from GP_Task ");
            strSql.Append("where RouteID = @RouteID ");
            // This is an overlap test: a task counts when its finish is at or after the widened
            // start and its start is at or before the widened finish.
            strSql.Append("and DateAdd(d,abs(Cast(OutOfDay as int)),Cast(@Date + ' ' + FinishTime as Datetime)) >= @StartTime ");
            strSql.Append("and Cast(@Date + ' ' + StartTime as Datetime) <= @FinishTime ");
            SqlParameter[] parameters = {
					new SqlParameter("@RouteID", SqlDbType.Int),
                    new SqlParameter("@Date", SqlDbType.VarChar),
                    new SqlParameter("@StartTime", SqlDbType.DateTime),
					new SqlParameter("@FinishTime", SqlDbType.DateTime)};

            parameters[0].Value = RouteID;
            // Task times are anchored only to dtStart's date.
            parameters[1].Value = dtStart.Date.ToShortDateString();
            parameters[2].Value = dtStart.AddMinutes(-iExtend);
            // iExtend widens both ends. For example, with 10 minutes a window of 08:00–09:00
            // becomes 07:50–09:10, so a same-day task from 09:05 to 09:30 is found.
            parameters[3].Value = dtFinish.AddMinutes(iExtend);
            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到数据库连接管理的一个最小时段长度
        /// </summary>
        /// <returns></returns>
        public int GetMinTaskLength(int RouteID)
        {
            StringBuilder strSql = new StringBuilder();
            // Both times are placed on today's date, with the finish moved one day when OutOfDay
            // is set. The result is the smallest duration in minutes among the route's tasks, for
            // example 480 for 22:00–06:00 with OutOfDay.
            strSql.Append("SELECT Min(abs(DATEDIFF(n,");
            strSql.Append("DateAdd(d,abs(Cast(OutOfDay as int)),Cast(Convert(varchar(10),getdate(),120) + ' ' + FinishTime as Datetime)),");
            strSql.Append("Cast(Convert(varchar(10),getdate(),120) + ' ' + StartTime as Datetime) ))) ");
            strSql.Append("From GP_Task Where RouteID = @RouteID");
            SqlParameter[] parameters = {	new SqlParameter("@RouteID", SqlDbType.Int,4)};
            parameters[0].Value = RouteID;
            return DbHelperSQL.GetID(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 得到数据库连接管理的时段间隔值
        /// </summary>
        /// <returns></returns>
        public int GetMinTaskIntervals(int RouteID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT Min(abs(DATEDIFF(n,");
            // Pairs each task's start with every other task's finish on the same route, all on
            // today's date, and takes the smallest absolute gap. For example, A 08:00–09:00 and B
            // 09:30–10:00 give 120 and 30, so the result is 30. With fewer than two tasks there
            // are no pairs.
            strSql.Append("Cast(Convert(varchar(10),getdate(),120) + ' ' + TS.StartTime as Datetime),TF.FinishTime))) ");
            strSql.Append("From GP_Task TS,(SELECT TaskID,DateAdd(d,abs(Cast(OutOfDay as int)),");
            strSql.Append("Cast(Convert(varchar(10),getdate(),120) + ' ' + FinishTime as Datetime)) AS FinishTime ");
            strSql.Append("From GP_Task Where RouteID = @RouteID) AS TF ");
            strSql.Append("Where TS.RouteID = @RouteID AND TS.TaskID <> TF.TaskID");
            SqlParameter[] parameters = {	new SqlParameter("@RouteID", SqlDbType.Int,4)};
            parameters[0].Value = RouteID;
            return DbHelperSQL.GetID(strSql.ToString(), parameters);
        }
        #endregion  BasicMethod

        /// <summary>
        /// 追加计划
        /// </summary>
        private bool AddPlan(int routeid, DateTime start, DateTime finish)
        {
            bool rtn = false;
            try
            {
                string strSql;
                // yyyyMMdd is a date format SQL Server reads the same way under any language
                // setting.
                string strStart = start.Date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                strSql = "Insert Into GP_Plan(PlanDate,StartTime,FinishTime,OutOfDay,RouteID,Pin2,Style) " +
                         "SELECT Convert(varchar(10),TD.TaskDate,120),TK.StartTime,TK.FinishTime,TK.OutOfDay,TK.RouteID,0 AS Pin2,2 AS Style " +
                         "FROM GP_Task as TK,";
                // Candidate dates are the start date plus each id in GP_IDENTITY, so one call can
                // only reach days offset by ids that table holds.
                strSql += string.Format("(SELECT DATEADD(d , id , '{0}') as TaskDate FROM GP_IDENTITY) as TD ", strStart);
                // An occurrence is kept only if it starts after the task was created, after start
                // and no later than finish.
                strSql += "Where Cast(TD.TaskDate + ' ' + TK.StartTime as DateTime) > TK.CreateTime ";
                strSql += string.Format("and TK.RouteID = {0} ", routeid);
                strSql += string.Format(CultureInfo.InvariantCulture, "and Cast(TD.TaskDate + ' ' + TK.StartTime as DateTime) > '{0:yyyy-MM-ddTHH:mm:ss.fff}' ", start);
                strSql += string.Format(CultureInfo.InvariantCulture, "and Cast(TD.TaskDate + ' ' + TK.StartTime as DateTime) <= '{0:yyyy-MM-ddTHH:mm:ss.fff}' ", finish);
                // The Weeks character at the DATEPART(weekday) position must be '1'. That position
                // depends on the server's DATEFIRST setting: with Sunday as day 1, "0111110"
                // selects Monday to Friday.
                strSql += "and Substring(TK.Weeks, Datepart(weekday, TD.TaskDate),1) = '1' and TD.TaskDate not in ";
                // Dates that already have a Style 1 plan row after the start date are skipped for
                // every task.
                strSql += string.Format("(SELECT PlanDate FROM GP_Plan Where Cast(Plandate  as DateTime) > '{0}' And Style = 1) ", strStart);
                // The inserted row count is not checked, so inserting nothing still returns true.
                // Any exception is swallowed and reported as false.
                DbHelperSQL.ExecuteSql(strSql);
                rtn = true;
            }
            catch { }
            return rtn;
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        private bool DelPlan(int routeid, DateTime time)
        {
            bool rtn = false;
            try
            {
                // Removes every plan row of the route that starts after the given time, whatever
                // its Style.
                string strSql = "Delete From GP_Plan " +
                                string.Format("Where RouteID = {0} ", routeid) +
                                string.Format(CultureInfo.InvariantCulture, "and Cast(PlanDate + ' ' + StartTime as Datetime) > '{0:yyyy-MM-ddTHH:mm:ss.fff}' ", time);
                DbHelperSQL.ExecuteSql(strSql);
                rtn = true;
            }
            catch { }
            return rtn;
        }

        /// <summary>
        /// 追加TAsk到计划
        /// </summary>
        private bool AppendToPlan(int routeid)
        {
            bool rtn = true;
            StringBuilder strSql = new StringBuilder();
            // MaxStart compares text, which matches time order because PlanDate is yyyy-mm-dd text
            // and StartTime is HH:mm:ss text. CurTime is the database clock, so later comparisons
            // use server time. An aggregate with no GROUP BY still returns one row, with NULLs
            // when nothing matches.
            strSql.Append("SELECT Max(P.PlanDate + ' ' + P.StartTime) AS MaxStart,Min(T.CreateTime) AS MinTime,Getdate() AS CurTime ");
            strSql.Append("FROM GP_Task T LEFT JOIN GP_Plan P ON (P.RouteID = T.RouteID and P.Style = 2 and (P.PlanDate  + ' ' + P.StartTime) <= Getdate()) ");
            strSql.Append(string.Format("WHERE T.RouteID = {0} ", routeid));
            DataSet ds = DbHelperSQL.Query(strSql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DateTime dtCurTime = DateTime.Parse(ds.Tables[0].Rows[0]["CurTime"].ToString());
                // Future rows are deleted first. MaxStart is the latest style-2 start at or before
                // now, so AddPlan's range from MaxStart, exclusive, to now adds only occurrences
                // not yet planned.
                rtn = DelPlan(routeid, dtCurTime);
                if (rtn)
                {
                    DateTime dtMaxStart;
                    if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MaxStart"].ToString()))
                    {
                        if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MinTime"].ToString()))
                        {
                            // No plan rows and no tasks: the start equals now, so nothing is
                            // added.
                            dtMaxStart = dtCurTime;
                        }
                        else
                        {
                            // One minute before the earliest creation keeps that task's first
                            // possible occurrence inside AddPlan's exclusive lower bound.
                            dtMaxStart = DateTime.Parse(ds.Tables[0].Rows[0]["MinTime"].ToString()).AddMinutes(-1);
                        }
                    }
                    else
                    {
                        dtMaxStart = DateTime.Parse(ds.Tables[0].Rows[0]["MaxStart"].ToString());
                    }
                    if (dtCurTime > dtMaxStart)
                    {
                        // For example, 2500 days gives spans of 999 days from MaxStart, leaving
                        // 1501 and then 502 days, and a final span ending at now. A failed span
                        // stops the loop.
                        int days = (dtCurTime.Date - dtMaxStart.Date).Days;
                        DateTime dtFinish;
                        while (days >= 1000) //SQLSERVER只支持1000行记录的插入
                        {
                            dtFinish = dtMaxStart.AddDays(999);
                            rtn = AddPlan(routeid, dtMaxStart, dtFinish);
                            if (rtn == false) break;
                            dtMaxStart = dtFinish;
                            days = days - 999;
                        }
                        if (rtn)
                        {
                            rtn = AddPlan(routeid, dtMaxStart, dtCurTime);
                        }
                    }
                }
            }
            // True also when nothing needed adding. Exceptions from the query or DateTime.Parse
            // are not caught here.
            return rtn;
        }

        /// <summary>
        /// 追加TAsk到计划
        /// </summary>
        public bool AppendBatchToPlan()
        {
            bool rtn = true;
            DataSet ds = DbHelperSQL.Query("SELECT RouteID From GP_Route ");
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Stops at the first route that fails and returns false.
                    rtn = AppendToPlan(int.Parse(ds.Tables[0].Rows[i]["RouteID"].ToString()));
                    if (rtn == false) break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// 批量增加数据
        /// </summary>
        public bool AddBatch(List<OBMEVAN.Data.GPModel.GP_Task> list)
        {
            List<string> strSqlList = new List<string>();
            string strSql = string.Empty;
            bool rtn = true;
            for (int i = 0; i < list.Count; i++)
            {
                // Times are written as invariant HH:mm:ss, so their date part is dropped. Single
                // quotes in Weeks are doubled, a null Weeks becomes empty, and CreateTime is the
                // server clock.
                strSql = "Insert Into GP_Task(RouteID,StartTime,FinishTime,OutOfDay,Weeks,Flag,CreateTime) " +
                         string.Format("Values ({0},", list[i].RouteID) +
                         string.Format("'{0}',", string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss}", list[i].StartTime)) +
                         string.Format("'{0}',", string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss}", list[i].FinishTime)) +
                         string.Format("{0},", list[i].OutOfDay ? 1 : 0) +
                         string.Format("'{0}',{1},Getdate())", (list[i].Weeks ?? string.Empty).Replace("'", "''"), list[i].Flag);
                strSqlList.Add(strSql);
            }
            if (list.Count > 0)
            {
                // All inserts run in one ExecuteTrans call. An empty list makes no database call
                // and returns true.
                rtn = DbHelperSQL.ExecuteTrans(strSqlList);
            }
            return rtn;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(OBMEVAN.Data.GPModel.GP_Task model)
        {
            // The plan is brought up to now with the old task settings before the change. If that
            // fails, nothing is updated.
            bool rtn = AppendToPlan(model.RouteID);
            if (rtn)
            {
                // Only Weeks and Flag change, and the route and times stay as stored.
                string strSql = "Update GP_Task set " +
                        "Weeks=@Weeks,Flag=@Flag " +
                        "Where TaskID = @TaskID ";
                SqlParameter[] parameters = {
                        new SqlParameter("@Weeks", SqlDbType.VarChar),
                        new SqlParameter("@Flag", SqlDbType.Int, 4),
                        new SqlParameter("@TaskID", SqlDbType.Int, 4)};
                parameters[0].Value = model.Weeks ?? string.Empty;
                parameters[1].Value = model.Flag;
                parameters[2].Value = model.TaskID;
                rtn = (DbHelperSQL.ExecuteSql(strSql, parameters) > 0);
            }
            return rtn;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int RouteID, int TaskID)
        {
            // RouteID is used only for the plan refresh, and the row is deleted by TaskID alone.
            bool rtn = AppendToPlan(RouteID);
            if (rtn)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from GP_Task ");
                strSql.Append("where TaskID=@TaskID");
                SqlParameter[] parameters = {	new SqlParameter("@TaskID", SqlDbType.Int,4)};
                parameters[0].Value = TaskID;
                rtn = (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0);
            }
            return rtn;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TaskID,RouteID,StartTime,FinishTime,OutOfDay,Weeks,Flag ");
            strSql.Append("FROM GP_Task ");
            if (strWhere.Trim() != "")
            {
                strSql.Append("Where " + strWhere + " ");
            }
            // StartTime is HH:mm:ss text, so text order equals time order.
            strSql.Append("ORDER BY StartTime,TaskID");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Task GetModel(string strWhere)
        {
            DataSet ds = GetList(strWhere);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Takes the first row in that order, or returns null when none match.
                return DataConvert(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将DataTable列转换为实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Task DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.GP_Task model = new OBMEVAN.Data.GPModel.GP_Task();
            if (dr["TaskID"] != null && dr["TaskID"].ToString() != "")
            {
                model.TaskID = int.Parse(dr["TaskID"].ToString());
            }
            if (dr["RouteID"] != null && dr["RouteID"].ToString() != "")
            {
                model.RouteID = int.Parse(dr["RouteID"].ToString());
            }
            if (dr["StartTime"] != null && dr["StartTime"].ToString() != "")
            {
                // A time-only string parses to today's date at that time.
                model.StartTime = DateTime.Parse(dr["StartTime"].ToString());
            }
            if (dr["FinishTime"] != null && dr["FinishTime"].ToString() != "")
            {
                model.FinishTime = DateTime.Parse(dr["FinishTime"].ToString());
            }
            if (dr["OutOfDay"] != null && dr["OutOfDay"].ToString() != "")
            {
                // A bit column's text is "True" or "False", which bool.Parse accepts.
                model.OutOfDay = bool.Parse(dr["OutOfDay"].ToString());
            }
            if (dr["Weeks"] != null && dr["Weeks"].ToString() != "")
            {
                model.Weeks = dr["Weeks"].ToString();
            }
            if (dr["Flag"] != null && dr["Flag"].ToString() != "")
            {
                model.Flag = int.Parse(dr["Flag"].ToString());
            }
            return model;
        }
	}
}
