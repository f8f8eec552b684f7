/*
 * Reads and writes patrol readings in GP_Record and builds report queries over them. The reports
 * join each reading to the versions of route, tag and person that were valid at the reading time.
 * Each versioned history table holds a StartTime–FinishTime span, where a null FinishTime means
 * the version is still current. UpdatePlanID links unassigned readings to plans by route and time
 * window, and GetPlanList then lists plans with their linked readings. AddListParameters turns
 * comma-separated ID lists into numbered SQL parameters for the list filters. DataConvert maps a
 * result row back to a GP_RecordLog model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:GP_RecordLog
	/// </summary>
	public class GP_RecordLog:OBMEVAN.Data.GPIDAL.IGP_RecordLog
	{
		public GP_RecordLog()
		{}
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from GP_Record ");
            // An empty or blank strWhere counts over the whole table; a null strWhere throws on
            // Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append("WHERE " + strWhere);
            }
            return DbHelperSQL.Exists(strSql.ToString());
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(OBMEVAN.Data.GPModel.GP_RecordLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from GP_Record ");
            // A reading is identified here by reader and exact reading time, not by ID;
            // Delete(model) uses the same key.
            strSql.Append("where ReaderID=@ReaderID ");
            strSql.Append("and ReadingTime=@ReadingTime ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReaderID", SqlDbType.Int,4),
					new SqlParameter("@ReadingTime", SqlDbType.DateTime)			};
            parameters[0].Value = model.ReaderID;
            parameters[1].Value = model.ReadingTime;

            return DbHelperSQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(OBMEVAN.Data.GPModel.GP_RecordLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into GP_Record(ReaderID,RouteID,TagID,Pin2,");
            strSql.Append("ReadingTime,Events,Remark,VSNeed,VSReal,PlanID,Flag) ");
            strSql.Append("values (@ReaderID,@RouteID,@TagID,@Pin2,@ReadingTime,");
            strSql.Append("@Events,@Remark,@VSNeed,@VSReal,@PlanID,@Flag) ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReaderID", SqlDbType.Int,4),
					new SqlParameter("@RouteID", SqlDbType.Int,4),
					new SqlParameter("@TagID", SqlDbType.Int,4),
					new SqlParameter("@Pin2", SqlDbType.Int,4),
					new SqlParameter("@ReadingTime", SqlDbType.DateTime),
					new SqlParameter("@Events", SqlDbType.VarChar,255),
					new SqlParameter("@Remark", SqlDbType.VarChar,1024),
					new SqlParameter("@VSNeed", SqlDbType.Int,4),
					new SqlParameter("@VSReal", SqlDbType.Int,4),
					new SqlParameter("@PlanID", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4)};
            parameters[0].Value = model.ReaderID;
            parameters[1].Value = model.RouteID;
            parameters[2].Value = model.TagID;
            parameters[3].Value = model.Pin2;
            parameters[4].Value = model.ReadingTime;
            parameters[5].Value = model.Events;
            parameters[6].Value = model.Remark;
            parameters[7].Value = model.VSNeed;
            parameters[8].Value = model.VSReal;
            parameters[9].Value = model.PlanID;
            parameters[10].Value = model.Flag;

            // ID is not inserted, and the method reports success when at least one row is written.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_RecordLog model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GP_Record set ");
			strSql.Append("ReaderID=@ReaderID,");
			strSql.Append("RouteID=@RouteID,");
			strSql.Append("TagID=@TagID,");
			strSql.Append("Pin2=@Pin2,");
			strSql.Append("ReadingTime=@ReadingTime,");
			strSql.Append("Events=@Events,");
			strSql.Append("Remark=@Remark,");
			strSql.Append("VSNeed=@VSNeed,");
			strSql.Append("VSReal=@VSReal,");
			strSql.Append("PlanID=@PlanID, ");
			strSql.Append("Flag=@Flag ");
			// The row is chosen by ID, and every other column is overwritten from the model.
			strSql.Append("where ID=@ID ");
			SqlParameter[] parameters = {					
					new SqlParameter("@ReaderID", SqlDbType.Int,4),						
					new SqlParameter("@RouteID", SqlDbType.Int,4),
					new SqlParameter("@TagID", SqlDbType.Int,4),
					new SqlParameter("@Pin2", SqlDbType.Int,4),
					new SqlParameter("@ReadingTime", SqlDbType.DateTime),
					new SqlParameter("@Events", SqlDbType.VarChar,255),
					new SqlParameter("@Remark", SqlDbType.VarChar,1024),
					new SqlParameter("@VSNeed", SqlDbType.Int,4),
					new SqlParameter("@VSReal", SqlDbType.Int,4),
					new SqlParameter("@PlanID", SqlDbType.Int,4),
					new SqlParameter("@Flag",SqlDbType.Int,4),
					new SqlParameter("@ID", SqlDbType.Int,4)};
			parameters[0].Value = model.ReaderID;
			parameters[1].Value = model.RouteID;
			parameters[2].Value = model.TagID;
			parameters[3].Value = model.Pin2;
			parameters[4].Value = model.ReadingTime;
			parameters[5].Value = model.Events;
			parameters[6].Value = model.Remark;
			parameters[7].Value = model.VSNeed;
			parameters[8].Value = model.VSReal;
			parameters[9].Value = model.PlanID;
			parameters[10].Value = model.Flag;
			parameters[11].Value = model.ID;

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(int ID, int PlanID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Record set ");
            // Both values are integers formatted into the statement text, and success needs at
            // least one row changed.
            strSql.Append(string.Format("PlanID={0} ", PlanID));
            strSql.Append(string.Format("where ID={0} ", ID));
            return DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 条件更新记录
        /// </summary>
        public bool Update(int PlanID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Record set ");
            strSql.Append(string.Format("PlanID={0} ", PlanID));
            // With a blank strWhere the new PlanID is applied to every row in GP_Record.
            if (strWhere.Trim() != "")
            {
                strSql.Append("WHERE " + strWhere);
            }
            return DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 更新计划
        /// 把巡更记录中的工号、巡更线路和时间与计划相匹配，更新其计划号
        /// </summary>
        public bool UpdatePlanID()
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // A reading qualifies only if it has no plan yet (PlanID 0), has Flag 0, and has a
                // route version that is valid at the reading time and is not a batch route. It
                // also needs a plan for the same route whose window contains the reading. The
                // window opens BeforeMin minutes before plan start. It closes AfterMin minutes
                // after plan finish, with the finish date moved forward by abs(OutOfDay) days.
                // Example: start 08:00, BeforeMin 10, finish 10:00, AfterMin 15, OutOfDay 0 gives
                // a window from 07:50 to 10:15.
                strSql.Append("Update GP_Record Set PlanID = P.PlanID ");
                strSql.Append("From GP_Record G, GP_Plan P, GP_HisRoute R ");
                strSql.Append("Where G.PlanID = 0 and G.Flag = 0 ");
                strSql.Append("and G.RouteID = R.RouteID and R.IsBatch = 0 ");
                strSql.Append("and G.ReadingTime >= R.StartTime and (G.ReadingTime < R.FinishTime or R.FinishTime is null) ");
                strSql.Append("and G.RouteID = P.RouteID ");
                strSql.Append("and G.ReadingTime >= DateAdd(n, -R.BeforeMin, P.PlanDate + ' ' + P.StartTime) ");
                strSql.Append("and G.ReadingTime <= DateAdd(n, R.AfterMin, DateAdd(d, abs(Cast(P.OutOfDay as int)), P.PlanDate) + ' ' + P.FinishTime) ");
                // ">= 0" counts a run that matches no readings as success; only an exception gives
                // false.
                return DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;

            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(OBMEVAN.Data.GPModel.GP_RecordLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Record ");
            // Removes every row with this reader and exact reading time.
            strSql.Append("where ReaderID=@ReaderID and ReadingTime=@ReadingTime ");
            SqlParameter[] parameters = {
					new SqlParameter("@ReaderID", SqlDbType.Int,4),
					new SqlParameter("@ReadingTime", SqlDbType.DateTime)			};
            parameters[0].Value = model.ReaderID;
            parameters[1].Value = model.ReadingTime;

            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Record ");
            if (strWhere.Trim() != "")
            {
                // A blank strWhere deletes all rows.
                strSql.Append(" WHERE " + strWhere);
            }
            return DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool Delete(DateTime SinceTime, DateTime TillTime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Record ");
            // Both ends of the range are inclusive.
            strSql.Append("where ReadingTime >= @SinceTime ");
            strSql.Append("and ReadingTime <= @TillTime ");
            SqlParameter[] parameters = {
					new SqlParameter("@SinceTime", SqlDbType.DateTime),
					new SqlParameter("@TillTime", SqlDbType.DateTime)			};
            parameters[0].Value = SinceTime;
            parameters[1].Value = TillTime;
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 删除全部数据
        /// </summary>
        public bool DeleteAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("truncate table GP_Record");
            // Success is tested as a return of -1, not a row count, because truncate does not
            // report affected rows through the usual count.
            return DbHelperSQL.ExecuteSql(strSql.ToString()) == -1;
        }

        #endregion
        #region ExtensionMethod
        /// <summary>
        /// 获取标签名称
        /// </summary>
        public DataSet GetHisList(DateTime Time, string Tags)
        {
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append("SELECT TagID,TagName FROM GP_HisTag ");
            // Tag names come from the tag version valid at Time. The tag IDs are bound as @T0,
            // @T1, … and @Time is added after them. The parameters are named, so their order in
            // the list does not matter.
            strSql.Append(string.Format("Where TagID in ({0}) ", AddListParameters(Tags, "T", parameters)));
            strSql.Append("AND @Time >= StartTime ");
            strSql.Append("AND (@Time < FinishTime or FinishTime is null) ");
            strSql.Append("ORDER BY TagID ");
            SqlParameter time = new SqlParameter("@Time", SqlDbType.DateTime);
            time.Value = Time;
            parameters.Add(time);
            return DbHelperSQL.Query(strSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 将逗号分隔的编号列表转换为参数
        /// </summary>
        private static string AddListParameters(string list, string prefix, List<SqlParameter> parameters)
        {
            // Items are trimmed and empty ones are skipped. Each remaining item must parse as an
            // int, or int.Parse throws. Names are numbered by names.Count, so skipped items leave
            // no gaps. Example: "3, ,7" with prefix "T" adds @T0=3 and @T1=7 and returns
            // "@T0,@T1"; a null list adds nothing and returns "". Callers use different prefixes
            // so that lists sharing one command get distinct names.
            List<string> names = new List<string>();
            if (list != null)
            {
                foreach (string item in list.Split(','))
                {
                    string value = item.Trim();
                    if (value == "")
                    {
                        continue;
                    }
                    string name = "@" + prefix + names.Count.ToString();
                    SqlParameter p = new SqlParameter(name, SqlDbType.Int);
                    p.Value = int.Parse(value);
                    parameters.Add(p);
                    names.Add(name);
                }
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// 标签状态统计
        /// </summary>
        public DataSet GetHisTagList(DateTime dtStart, DateTime dtFinish)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TagID,TagName,StartTime,FinishTime,Getdate() as CurTime FROM GP_HisTag ");
            // Picks every tag version whose span overlaps the period from dtStart to dtFinish,
            // including versions that are still open. Getdate() adds the server's current time to
            // each row.
            strSql.Append("Where StartTime <= @Finish AND (FinishTime > @Start or FinishTime is null) ");
            strSql.Append("ORDER BY TagID,StartTime ");
            SqlParameter[] parameters = {
                new SqlParameter("@Finish", SqlDbType.DateTime),
                new SqlParameter("@Start", SqlDbType.DateTime)};
            parameters[0].Value = dtFinish;
            parameters[1].Value = dtStart;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 系统自定义事件统计
        /// </summary>
        public DataSet GetHisEventList(DateTime dtStart, DateTime dtFinish, string IDList = null)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EventID,EventName,StartTime,FinishTime,Getdate() as CurTime FROM GP_HisEvent ");
            // Same overlap test as GetHisTagList, applied to event versions.
            strSql.Append("WHERE StartTime <= @Finish and (FinishTime > @Start or FinishTime is null) ");
            List<SqlParameter> parameters = new List<SqlParameter> {
                new SqlParameter("@Finish", SqlDbType.DateTime),
                new SqlParameter("@Start", SqlDbType.DateTime) };
            parameters[0].Value = dtFinish;
            parameters[1].Value = dtStart;
            if (!string.IsNullOrEmpty(IDList))
            {
                // Event IDs are bound as @ID0, @ID1, …; with a null or empty IDList all events in
                // the period are returned.
                strSql.Append(string.Format("and EventID in ({0})", AddListParameters(IDList, "ID", parameters)));
            }
            strSql.Append("ORDER BY EventID,StartTime ");
            return DbHelperSQL.Query(strSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 获取异常巡更任务信息
        /// </summary>
        public DataSet GetExceptTask(DateTime time, int PlanID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT G.TagID,T.TagName,G.ReadingTime,G.VSNeed,G.VSReal,P.Pin2,P.Name,P.LastName ");
            strSql.Append("FROM GP_Record G, GP_HisTag T, GP_HisPersonnel P ");
            strSql.Append("WHERE G.PlanID = @PlanID AND G.TagID = T.TagID ");
            // Tag and person versions are chosen by the given time, not by each reading's time.
            // The joins are inner, so a reading whose tag or person has no version valid at that
            // time is left out.
            strSql.Append("AND @Time >= T.StartTime AND (@Time < T.FinishTime or T.FinishTime is null) ");
            strSql.Append("AND P.Pin2 = G.Pin2 and @Time >= P.StartTime AND (@Time < P.FinishTime or P.FinishTime is null) ");
            strSql.Append("ORDER BY G.ReadingTime ");
            SqlParameter[] parameters = {
                new SqlParameter("@PlanID", SqlDbType.Int),
                new SqlParameter("@Time", SqlDbType.DateTime)};
            parameters[0].Value = PlanID;
            parameters[1].Value = time;
            return DbHelperSQL.Query(strSql.ToString(), parameters);
        }

        //当数据量很大时，Identity的种子来不及自动增加
        //所以需要给定一个较大的初值
        private void AddToIDENTITY(int iRecords)
        {
            if (iRecords > 1000)
            {
                // Each pass copies every existing id shifted by n, and then n doubles until it
                // reaches iRecords. If the table holds ids 1…n, each pass makes it 1…2n. For
                // example, with n starting at 1000 and iRecords 5000, the passes run at n = 1000,
                // 2000 and 4000 and stop at 8000. Counts of 1000 or fewer do nothing.
                for (int n = DbHelperSQL.GetMaxID("id", "GP_IDENTITY"); iRecords > n ; n *= 2)
                {
                    StringBuilder strSql = new StringBuilder();                  
                    strSql.Append("INSERT INTO GP_IDENTITY(id) SELECT " + n.ToString() + " + id FROM GP_IDENTITY ");
                    DbHelperSQL.ExecuteSql(strSql.ToString());
                }
            }
        }


        /// <summary>
        /// 获取计划保存的巡更记录
        /// </summary>
        public DataSet GetPlanList(StatParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT P.PlanDate,P.PlanID,P.StartTime,P.FinishTime,P.OutOfDay,P.RouteID,");
            strSql.Append("R.RouteName,R.Tags,R.Events,R.Intervals,R.Errors,R.Style,");
            strSql.Append("R.RoundMin,R.BeforeMin,R.AfterMin,R.IsBatch,R.IsGroup,");
            strSql.Append("G.ReaderID,G.ReadingTime,G.VSNeed,G.VSReal,");
            strSql.Append("G.Pin2 AS RecordPin2,GU.Name as RecordName,GU.LastName as RecordLastName,G.TagID,T.TagName ");
            strSql.Append("From GP_Plan P ");
            // The route version is the one valid at the plan's start, built from PlanDate and
            // StartTime joined as text.
            strSql.Append("INNER JOIN GP_HisRoute R ON (P.RouteID = R.RouteID ");
            strSql.Append("and P.PlanDate + ' ' + P.StartTime >= R.StartTime ");
            strSql.Append("and (P.PlanDate + ' ' + P.StartTime < R.FinishTime or R.FinishTime is null)) ");
            // Left joins keep plans that have no readings, with null reading, person and tag
            // columns. Only readings with Flag 0 that UpdatePlanID or an update has linked to the
            // plan are joined.
            strSql.Append("LEFT JOIN GP_Record G ON (G.Flag = 0 AND G.PlanID = P.PlanID) ");
            strSql.Append("LEFT JOIN GP_HisPersonnel GU ON (GU.Pin2 = G.Pin2 and G.ReadingTime >= GU.StartTime ");
            strSql.Append("and (G.ReadingTime < GU.FinishTime or GU.FinishTime is null)) ");
            strSql.Append("LEFT JOIN GP_HisTag T ON (G.TagID = T.TagID and G.ReadingTime >= T.StartTime ");
            strSql.Append("and (G.ReadingTime < T.FinishTime or T.FinishTime is null)) ");
            // A plan is included only if its whole window lies inside the range. Its end is the
            // finish time on PlanDate moved forward by abs(OutOfDay) days.
            strSql.Append("Where P.PlanDate + ' ' + P.StartTime >= @StartTime ");
            strSql.Append("and DateAdd(d,abs(Cast(P.OutOfDay as int)),P.PlanDate) + ' ' + P.FinishTime <= @FinishTime ");
            List<SqlParameter> parameters = new List<SqlParameter> { 
                    new SqlParameter("@StartTime", SqlDbType.DateTime),
                    new SqlParameter("@FinishTime", SqlDbType.DateTime)};
            parameters[0].Value = model.StartTime;
            parameters[1].Value = model.FinishTime;
             
            if (!string.IsNullOrEmpty(model.Routes))
            {
                // Route IDs are bound as @R0, @R1, …; with no Routes every route is included.
                strSql.Append("and P.RouteID in (" + AddListParameters(model.Routes, "R", parameters) + ") ");
            }
            strSql.Append("ORDER BY P.RouteID,P.PlanDate,P.StartTime,G.ReadingTime ");
            return DbHelperSQL.Query(strSql.ToString(), parameters.ToArray());
        }

        /// <summary>
        /// 获取巡更记录列表
        /// </summary>
        public DataSet GetList(OBMEVAN.Data.GPModel.StatParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT R.RouteID, R.RouteName, R.Tags,");
            strSql.Append("T.TagID, T.TagName, T.Style, T.TagSN as CardNumber,");
            strSql.Append("H.Pin2, H.Name, H.LastName,");
            strSql.Append("G.ReadingTime, G.Events, G.Remark ");
            strSql.Append("FROM (((GP_Record AS G ");
            strSql.Append("INNER JOIN GP_HisRoute AS R ON (G.RouteID = R.RouteID ");
            // Route, person and tag are each taken from the version valid at the reading time.
            // Routes use an inner join, so a reading with no matching route version is dropped,
            // while a missing person or tag only leaves nulls.
            strSql.Append("and G.ReadingTime >= R.StartTime and (G.ReadingTime < R.FinishTime or R.FinishTime is null))) ");
            strSql.Append("LEFT JOIN GP_HisPersonnel AS H ON (G.Pin2 = H.Pin2 ");
            strSql.Append("and G.ReadingTime >= H.StartTime and (G.ReadingTime < H.FinishTime or H.FinishTime is null))) ");
            strSql.Append("LEFT JOIN GP_HisTag AS T ON (G.TagID = T.TagID ");
            strSql.Append("and G.ReadingTime >= T.StartTime and (G.ReadingTime < T.FinishTime or T.FinishTime is null))) ");
            // Only readings with Flag 0 are listed, and both ends of the time range are inclusive.
            strSql.Append("WHERE G.Flag = 0 and G.ReadingTime >= @StartTime and G.ReadingTime <= @FinishTime ");
                
            List<SqlParameter> filterParams = new List<SqlParameter>();
            if(!string.IsNullOrEmpty(model.Routes))
            {
                // Routes use prefix R and people use prefix P, so both lists can share
                // filterParams without name clashes.
                strSql.Append(string.Format("and R.RouteID in ({0}) ", AddListParameters(model.Routes, "R", filterParams)));    
            }

            if (!string.IsNullOrEmpty(model.Pin2s))
            {
                strSql.Append(string.Format("and H.Pin2 in ({0}) ", AddListParameters(model.Pin2s, "P", filterParams)));
            }

            if (!string.IsNullOrEmpty(model.Events))
            {
                // Event tokens are bound as @E0, @E1, … without trimming. Each token must match a
                // whole element of the comma-separated Events column: the full value, the first
                // item, a middle item or the last item. Example: token "5" matches "5", "5,9",
                // "1,5,9" and "1,5", but not "15".
                string[] Es = model.Events.Split(',');
                for (int i = 0; i < Es.Length; i++)
                {
                    SqlParameter p = new SqlParameter("@E" + i.ToString(), SqlDbType.VarChar, 255);
                    p.Value = Es[i];
                    filterParams.Add(p);
                }
                // The conditions for @E0 are split around the loop: the first two come here and
                // the last two are closed after it. All of them sit inside one parenthesised OR
                // group.
                strSql.Append("and (G.Events = @E0 or G.Events like @E0 + ',%' ");
                for (int i = 1; i < Es.Length; i++)
                {
                    strSql.Append(string.Format("or G.Events = @E{0} or G.Events like @E{0} + ',%' ", i));
                    strSql.Append(string.Format("or G.Events like '%,' + @E{0} + ',%' or G.Events like '%,' + @E{0} ", i));
                }
                strSql.Append("or G.Events like '%,' + @E0 + ',%' or G.Events like '%,' + @E0) ");
            }

            // Style 120 writes the time as yyyy-mm-dd hh:mi:ss, so readings in the same second on
            // a route are grouped and then ordered by person before full time.
            strSql.Append("ORDER BY G.RouteID,Convert(varchar(20),G.ReadingTime,120),H.Pin2,G.ReadingTime ");
            
            List<SqlParameter> parameters = new List<SqlParameter> { 
                    new SqlParameter("@StartTime", SqlDbType.DateTime),
                    new SqlParameter("@FinishTime", SqlDbType.DateTime)};
            parameters[0].Value = model.StartTime;
            parameters[1].Value = model.FinishTime;
            // The two time parameters are created after the filter parameters but bound by name,
            // so building the filter first does no harm.
            parameters.AddRange(filterParams);
            return DbHelperSQL.Query(strSql.ToString(), parameters.ToArray());
        }


        /// <summary>
        /// 数据行转换成实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_RecordLog DataConvert(DataRow dr)
        {
            // The row must contain every column read here, because DataRow's indexer throws for a
            // missing column. DBNull values turn into empty strings and leave the model's
            // defaults, and the numeric and date text is parsed and throws if it is malformed.
            OBMEVAN.Data.GPModel.GP_RecordLog Rec = new OBMEVAN.Data.GPModel.GP_RecordLog();
            if (dr["RouteID"] != null && dr["RouteID"].ToString() != "")
            {
                Rec.RouteID = int.Parse(dr["RouteID"].ToString());
            }
            if (dr["TagID"] != null && dr["TagID"].ToString() != "")
            {
                Rec.TagID = int.Parse(dr["TagID"].ToString());
            }
            if (dr["Pin2"] != null && dr["Pin2"].ToString() != "")
            {
                Rec.Pin2 = int.Parse(dr["Pin2"].ToString());
            }
            if (dr["ReadingTime"] != null && dr["ReadingTime"].ToString() != "")
            {
                Rec.ReadingTime = DateTime.Parse(dr["ReadingTime"].ToString());
            }
            if (dr["CardNumber"] != null && dr["CardNumber"].ToString() != "")
            {
                Rec.CardNumber = dr["CardNumber"].ToString();
            }
            if (dr["Events"] != null && dr["Events"].ToString() != "")
            {
                Rec.Events = dr["Events"].ToString();
            }
            if (dr["Remark"] != null && dr["Remark"].ToString() != "")
            {
                Rec.Remark = dr["Remark"].ToString();
            }
            if (dr["VSNeed"] != null && dr["VSNeed"].ToString() != "")
            {
                Rec.VSNeed = int.Parse(dr["VSNeed"].ToString());
            }
            if (dr["VSReal"] != null && dr["VSReal"].ToString() != "")
            {
                Rec.VSReal = int.Parse(dr["VSReal"].ToString());
            }
            if (dr["PatrolDate"] != null && dr["PatrolDate"].ToString() != "")
            {
                Rec.PatrolDate = DateTime.Parse(dr["PatrolDate"].ToString());
            }
            if (dr["StartTime"] != null && dr["StartTime"].ToString() != "")
            {
                Rec.StartTime = DateTime.Parse(dr["StartTime"].ToString());
            }
            if (dr["FinishTime"] != null && dr["FinishTime"].ToString() != "")
            {
                Rec.FinishTime = DateTime.Parse(dr["FinishTime"].ToString());
            }
            return Rec;
        }

        #endregion
    }
}
