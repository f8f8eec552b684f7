/*
 * Reads and writes patrol readings in GP_Record and builds the report queries over them. Inserts
 * and full updates work on one row, updates are keyed by ID, and deletes are keyed by ReaderID
 * plus ReadingTime, by a free WHERE clause or by a time range. Reports join each record to the
 * GP_HisRoute, GP_HisPersonnel and GP_HisTag version whose StartTime to FinishTime interval
 * contains the reading time; a null FinishTime means the version is still current. UpdatePlanID
 * links unassigned records to the GP_Plan whose window, widened by the route's BeforeMin and
 * AfterMin, contains them, and GetPlanList and GetExceptTask read records through that PlanID.
 * ToIdList turns comma lists of numbers into IN-clause text.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 数据访问类:GP_Record
	/// </summary>
	public class GP_RecordLog : IGP_RecordLog
	{
		public GP_RecordLog()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Record ");
			// An empty or blank strWhere counts every row, so any record at all makes this true; a
			// null strWhere throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append("WHERE " + strWhere);
			}
			return DbHelperOleDb.Exists(strSql.ToString());
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(OBMEVAN.Data.GPModel.GP_RecordLog model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Record ");
			strSql.Append("where ReaderID=@ReaderID ");
			strSql.Append("and ReadingTime=@ReadingTime ");
			// ReaderID together with ReadingTime is the key used here and in Delete(model).
			OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4),
					new OleDbParameter("@ReadingTime", OleDbType.Date)};
			parameters[0].Value = model.ReaderID;
			parameters[1].Value = model.ReadingTime;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_RecordLog model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GP_Record(ReaderID,RouteID,TagID,Pin2,");
            strSql.Append("ReadingTime,Events,Remark,VSNeed,VSReal,PlanID,Flag) ");
			strSql.Append("values (@ReaderID,@RouteID,@TagID,@Pin2,@ReadingTime,");
            strSql.Append("@Events,@Remark,@VSNeed,@VSReal,@PlanID,@Flag) ");
			// The array order matches the column list because OLE DB binds by position. A new
			// column has to go in the same place in the column list, the values list and this
			// array.
			OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4),
					new OleDbParameter("@RouteID", OleDbType.Integer,4),
					new OleDbParameter("@TagID", OleDbType.Integer,4),
					new OleDbParameter("@Pin2", OleDbType.Integer,4),
					new OleDbParameter("@ReadingTime", OleDbType.Date),
					new OleDbParameter("@Events", OleDbType.VarChar,255),
					new OleDbParameter("@Remark", OleDbType.VarChar,1024),
 					new OleDbParameter("@VSNeed", OleDbType.Integer,4),
					new OleDbParameter("@VSReal", OleDbType.Integer,4),
                    new OleDbParameter("@PlanID", OleDbType.Integer,4),
                    new OleDbParameter("@Flag", OleDbType.Integer,4)};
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

			int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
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
			strSql.Append("where ID=@ID ");
			// @ID comes last because the WHERE follows all the SET columns. Every listed column is
			// overwritten with the model's value, including any the caller left at its default.
			OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4),
					new OleDbParameter("@RouteID", OleDbType.Integer,4),
					new OleDbParameter("@TagID", OleDbType.Integer,4),
					new OleDbParameter("@Pin2", OleDbType.Integer,4),
					new OleDbParameter("@ReadingTime", OleDbType.Date),
					new OleDbParameter("@Events", OleDbType.VarChar,255),
					new OleDbParameter("@Remark", OleDbType.VarChar,1024),
					new OleDbParameter("@VSNeed", OleDbType.Integer,4),
					new OleDbParameter("@VSReal", OleDbType.Integer,4),
                    new OleDbParameter("@PlanID", OleDbType.Integer,4),
                    new OleDbParameter("@Flag", OleDbType.Integer,4),
					new OleDbParameter("@ID", OleDbType.Integer,4)};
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

			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// Sets PlanID on the single record with this ID; the result is false when no such ID
        /// exists.
        /// </summary>
        public bool Update(int ID, int PlanID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Record set ");
            strSql.Append(string.Format("PlanID={0} ", PlanID));
            strSql.Append(string.Format("where ID={0} ", ID));

            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Sets PlanID on every row matching strWhere; a blank strWhere updates the whole table.
        /// </summary>
        public bool Update(int PlanID, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Record set ");
            strSql.Append(string.Format("PlanID={0} ", PlanID));
            if (strWhere.Trim() != "")
            {
                strSql.Append("WHERE " + strWhere);
            }

            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdatePlanID()
        {
            try
            {
                StringBuilder strSql = new StringBuilder();
                // This is an Access multi-table UPDATE. Only records with PlanID 0 and Flag 0 are
                // touched, and only when the route version covering the reading time has IsBatch
                // 0.
                strSql.Append("Update GP_Record G, GP_Plan P, GP_HisRoute R ");
                strSql.Append("Set G.PlanID = P.PlanID ");
                strSql.Append("Where G.PlanID = 0 and G.Flag = 0 ");
                strSql.Append("and G.RouteID = R.RouteID and R.IsBatch = 0 ");
                strSql.Append("and G.ReadingTime >= R.StartTime and (G.ReadingTime < R.FinishTime or R.FinishTime is null) ");
                strSql.Append("and G.RouteID = P.RouteID ");
                // A plan's window runs from its start minus BeforeMin minutes to its finish plus
                // AfterMin minutes. When OutOfDay is set, the finish moves a day later, because
                // abs turns Access's true (-1) into 1. Example: a plan from 08:00 to 10:00 with
                // BeforeMin 5, AfterMin 10 and OutOfDay false gives 07:55 to 10:10 on PlanDate.
                strSql.Append("and G.ReadingTime >= DateAdd('n', -R.BeforeMin, CDate(P.PlanDate + ' ' + P.StartTime)) ");
                strSql.Append("and G.ReadingTime <= DateAdd('n', R.AfterMin, ");
                strSql.Append("DateAdd('d', abs(P.OutOfDay), CDate(P.PlanDate + ' ' + P.FinishTime))) ");
                int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
                // Zero matched rows still counts as success; only an exception from the statement
                // returns false.
                return rows >= 0;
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Record ");
			// Every record sharing this ReaderID and ReadingTime is deleted, not only one.
			strSql.Append("where ReaderID=@ReaderID and ReadingTime=@ReadingTime ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@ReaderID", OleDbType.Integer,4),
					new OleDbParameter("@ReadingTime", OleDbType.Date)};
			parameters[0].Value = model.ReaderID;
			parameters[1].Value = model.ReadingTime;

			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
        /// <summary>
        /// 删除符合条件的数据
        /// </summary>
        public bool Delete(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Record ");
            // A blank strWhere deletes every row in GP_Record.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" WHERE " + strWhere);
            }
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 删除时间段内的数据
        /// </summary>
        public bool Delete(DateTime SinceTime, DateTime TillTime)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Record ");
            // Both ends are inclusive, so a reading exactly at SinceTime or TillTime is removed.
            strSql.Append("Where ReadingTime >= @SinceTime ");
            strSql.Append("and ReadingTime <= @TillTime ");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@SinceTime", OleDbType.Date),
                    new OleDbParameter("@TillTime", OleDbType.Date)};
            parameters[0].Value = SinceTime;
            parameters[1].Value = TillTime;
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when the table was already empty, because zero rows were affected.
        /// </summary>
        public bool DeleteAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Delete from GP_Record");
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
            return (rows > 0);
        }

        public DataSet GetHisTagList(DateTime dtStart, DateTime dtFinish)
        {
            StringBuilder strSql = new StringBuilder();
            // A version qualifies when its interval overlaps the requested range: it starts no
            // later than dtFinish and either ends after dtStart or is still open. Now() adds the
            // database clock, which can serve as the end of rows whose FinishTime is null.
            strSql.Append("SELECT TagID,TagName,StartTime,FinishTime,Now() as CurTime FROM GP_HisTag ");
            strSql.Append("Where StartTime <= @FinishTime ");
            strSql.Append("AND (FinishTime > @StartTime or FinishTime is null) ");
            strSql.Append("ORDER BY TagID,StartTime ");
            // @FinishTime appears first in the SQL, so dtFinish fills the first position here.
            OleDbParameter[] parameters = {
					new OleDbParameter("@FinishTime", OleDbType.Date),
					new OleDbParameter("@StartTime", OleDbType.Date)};
            parameters[0].Value = dtFinish;
            parameters[1].Value = dtStart;
            return DbHelperOleDb.Query(strSql.ToString(), parameters);
        }

        public DataSet GetHisEventList(DateTime dtStart, DateTime dtFinish, string IDList = null)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EventID,EventName,StartTime,FinishTime,Now() as CurTime FROM GP_HisEvent ");
            strSql.Append("Where StartTime <= @FinishTime ");
            strSql.Append("AND (FinishTime > @StartTime or FinishTime is null) ");
            // IDList goes through ToIdList, so non-numeric items are dropped, and a list with none
            // left becomes IN (NULL), which matches no event.
            if (!string.IsNullOrEmpty(IDList))
            {
                strSql.Append(string.Format("and EventID in ({0})", ToIdList(IDList)));
            }
            strSql.Append("ORDER BY EventID,StartTime ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@FinishTime", OleDbType.Date),
					new OleDbParameter("@StartTime", OleDbType.Date)};
            parameters[0].Value = dtFinish;
            parameters[1].Value = dtStart;
            return DbHelperOleDb.Query(strSql.ToString(), parameters);
        }

        public DataSet GetExceptTask(DateTime time, int PlanID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT G.TagID,T.TagName,G.ReadingTime,G.VSNeed,G.VSReal,P.Pin2,P.Name,P.LastName ");
            // The comma joins act as inner joins. A record appears only if both its tag and its
            // Pin2 have versions valid at the given time, which is the time passed in, not the
            // reading time.
            strSql.Append("FROM GP_Record G, GP_HisTag T, GP_HisPersonnel P ");
            strSql.Append("WHERE G.PlanID = @PlanID AND G.TagID = T.TagID ");
            strSql.Append("AND T.StartTime <= @Time AND (T.FinishTime > @Time or T.FinishTime is null) ");
            strSql.Append("AND P.Pin2 = G.Pin2 and P.StartTime <= @Time AND (P.FinishTime > @Time or P.FinishTime is null) ");
            strSql.Append("ORDER BY G.ReadingTime ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@PlanID", OleDbType.Integer),
					new OleDbParameter("@Time", OleDbType.Date)};
            parameters[0].Value = PlanID;
            parameters[1].Value = time;
            return DbHelperOleDb.Query(strSql.ToString(), parameters);
        }

        private void AddToIDENTITY(int iRecords)
        {
            if (iRecords > 1000)
            {
                int iOld = DbHelperOleDb.GetMaxID("id", "GP_IDENTITY");
                while (iRecords > iOld)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO GP_IDENTITY(id) SELECT " + iOld.ToString() + " + id FROM GP_IDENTITY ");
                    DbHelperOleDb.ExecuteSql(strSql.ToString());
                    iOld = iOld * 2;
                }
            }
        }

        /// <summary>
        /// Keeps only the items that parse as int after trimming and rejoins them with commas; for
        /// example, " 3, x,7" becomes 3,7. If nothing parses, it returns NULL, so IN (NULL) selects
        /// no rows and the parentheses are never empty.
        /// </summary>
        private static string ToIdList(string list)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string s in list.Split(','))
            {
                int id;
                if (int.TryParse(s.Trim(), out id))
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(id);
                }
            }
            return sb.Length > 0 ? sb.ToString() : "NULL";
        }

        public DataSet GetPlanList(StatParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT P.PlanDate,P.PlanID,P.StartTime,P.FinishTime,P.OutOfDay,P.RouteID,");
            strSql.Append("R.RouteName,R.Tags,R.Events,R.Intervals,R.Errors,R.Style,");
            strSql.Append("R.RoundMin,R.BeforeMin,R.AfterMin,R.IsBatch,R.IsGroup,");
            strSql.Append("G.ReaderID,G.ReadingTime,G.VSNeed,G.VSReal,");
            strSql.Append("G.Pin2 AS RecordPin2,GU.Name as RecordName,GU.LastName as RecordLastName,G.TagID,T.TagName ");
            // Plans drive this query. The left joins give one row per Flag 0 record assigned to
            // the plan, or a single row with null record columns for a plan without records. The
            // route version used is the one active at the plan's start.
            strSql.Append("FROM (((GP_Plan P ");
            strSql.Append("INNER JOIN GP_HisRoute R ON (P.RouteID = R.RouteID ");
            strSql.Append("and CDate(P.PlanDate + ' ' + P.StartTime) >= R.StartTime ");
            strSql.Append("and (CDate(P.PlanDate + ' ' + P.StartTime) < R.FinishTime or R.FinishTime is null))) ");
            strSql.Append("LEFT JOIN GP_Record G ON (G.Flag = 0 AND G.PlanID = P.PlanID)) ");
            strSql.Append("LEFT JOIN GP_HisPersonnel GU ON (GU.Pin2 = G.Pin2 and G.ReadingTime >= GU.StartTime ");
            strSql.Append("and (G.ReadingTime < GU.FinishTime or GU.FinishTime is null))) ");
            strSql.Append("LEFT JOIN GP_HisTag T ON (G.TagID = T.TagID and G.ReadingTime >= T.StartTime ");
            strSql.Append("and (G.ReadingTime < T.FinishTime or T.FinishTime is null)) ");
            // Only plans lying wholly inside the range are returned. A plan must start at or after
            // StartTime and end at or before FinishTime, where its end is PlanDate plus
            // abs(OutOfDay) days at FinishTime. PlanDate is combined as text, which is why CStr
            // wraps DATEADD.
            strSql.Append("Where CDate(P.PlanDate + ' ' + P.StartTime) >= @StartTime ");
            strSql.Append("and CDate(CStr(DATEADD('d',abs(P.OutOfDay),P.PlanDate)) + ' ' + P.FinishTime) <= @FinishTime ");
            if (!string.IsNullOrEmpty(model.Routes))
            {
                // model.Routes passes through ToIdList before it is concatenated into the SQL.
                strSql.Append("and P.RouteID in (" + ToIdList(model.Routes) + ") ");
            }
            strSql.Append("ORDER BY P.RouteID,CDate(P.PlanDate),P.StartTime,G.ReadingTime ");
            OleDbParameter[] parameters = { 
                    new OleDbParameter("@StartTime", OleDbType.Date), 
                    new OleDbParameter("@FinishTime", OleDbType.Date) };
            parameters[0].Value = model.StartTime;
            parameters[1].Value = model.FinishTime;
            return DbHelperOleDb.Query(strSql.ToString(), parameters);
        }
        ///<summary>
        ///获取在指定时间内的数据
        ///</summary>
        ///<param name="model">查询参数：开始时间、结束时间（必须）；线路、人员、事件（可选，多个可用逗号分隔）</param>
        ///<returns>数据集</returns>
        ///<remarks>
        /// 记录表 与 巡更点表 一对一 关联
        /// 记录表 与 巡更人表 一对一 关联
        /// </remarks>
		public DataSet GetList(StatParam model)
		{
            StringBuilder strSql = new StringBuilder();
			strSql.Append("SELECT R.RouteID, R.RouteName, R.Tags,");
            strSql.Append("T.TagID, T.TagName, T.Style, T.TagSN as CardNumber,");
            strSql.Append("H.Pin2, H.Name, H.LastName,");
            strSql.Append("G.ReadingTime, G.Events, G.Remark ");
            strSql.Append("FROM (((GP_Record AS G ");
            strSql.Append("INNER JOIN GP_HisRoute AS R ON (G.RouteID = R.RouteID ");
            strSql.Append("and G.ReadingTime >= R.StartTime and (G.ReadingTime < R.FinishTime or R.FinishTime is null))) ");
            strSql.Append("LEFT JOIN GP_HisPersonnel AS H ON (G.Pin2 = H.Pin2 ");
            strSql.Append("and G.ReadingTime >= H.StartTime and (G.ReadingTime < H.FinishTime or H.FinishTime is null))) ");
            strSql.Append("LEFT JOIN GP_HisTag AS T ON (G.TagID = T.TagID ");
            strSql.Append("and G.ReadingTime >= T.StartTime and (G.ReadingTime < T.FinishTime or T.FinishTime is null))) ");
            // Only Flag 0 records inside the inclusive range are listed. The route join is inner,
            // so a record whose reading time falls in no route version is dropped, while a missing
            // personnel or tag version only leaves nulls.
            strSql.Append("WHERE G.Flag = 0 and G.ReadingTime >= @StartTime and G.ReadingTime <= @FinishTime ");
            if (!string.IsNullOrEmpty(model.Routes))
            {
                strSql.Append(string.Format("and R.RouteID in ({0}) ", ToIdList(model.Routes)));
            }
            if (!string.IsNullOrEmpty(model.Pin2s))
            {
                // This filter is on H, the personnel version, so once Pin2s is given, records
                // without a matching personnel version are excluded.
                strSql.Append(string.Format("and H.Pin2 in ({0}) ", ToIdList(model.Pin2s)));
            }
            if (!string.IsNullOrEmpty(model.Events))
            {
                // Events holds comma-separated codes, and each selected code is matched as a whole
                // item: equal to the field, or at its start, middle or end. For codes A,B the
                // clause is (Events='A' or like 'A,%' or the four B patterns or like '%,A,%' or
                // like '%,A'). The middle and end tests for A come last so the parenthesis closes
                // after them. Quotes are doubled, and items are not trimmed.
                string[] arrayE = model.Events.Replace("'", "''").Split(',');
                strSql.Append(string.Format("and (G.Events = '{0}' or G.Events like '{0},%' ", arrayE[0]));
                for( int i = 1; i < arrayE.Length; i++ )
                {
                    strSql.Append(string.Format("or G.Events = '{0}' or G.Events like '{0},%' ", arrayE[i]));
                    strSql.Append(string.Format("or G.Events like '%,{0},%' or G.Events like '%,{0}' ", arrayE[i]));
                }
                strSql.Append(string.Format("or G.Events like '%,{0},%' or G.Events like '%,{0}') ", arrayE[0]));
            }
            // Formatting to yyyy-mm-dd groups rows by calendar day within a route, before ordering
            // by person and then by time.
            strSql.Append("ORDER BY G.RouteID,Format(G.ReadingTime,'yyyy-mm-dd'),H.Pin2,G.ReadingTime ");
			OleDbParameter[] parameters = { 
                    new OleDbParameter("@StartTime", OleDbType.Date), 
                    new OleDbParameter("@FinishTime", OleDbType.Date) };
            parameters[0].Value = model.StartTime;
            parameters[1].Value = model.FinishTime;

            return DbHelperOleDb.Query(strSql.ToString(), parameters);
		}


        ///<summary>
        ///转换为进度报告需要的数据结构
        ///</summary>
        ///<param name="dr">输入参数：从数据集转换出来的DataRow</param>
        ///<returns>返回 1 个 GP_RecordLog 对象</returns>
        /// <example><code>
        ///本示例演示了怎样将数据集转换为下面数据结构模型
        ///GP_RecordLog model = DataConvert(dr)
        /// </code></example>
        public OBMEVAN.Data.GPModel.GP_RecordLog DataConvert(DataRow dr)
        {
            // Every column read here must exist in the row, because the DataRow indexer throws for
            // an unknown column name. DBNull.ToString() is empty, so the empty-string tests leave
            // database nulls at the model's defaults.
            OBMEVAN.Data.GPModel.GP_RecordLog model = new OBMEVAN.Data.GPModel.GP_RecordLog();
            if (dr["RouteID"] != null && dr["RouteID"].ToString() != "")
            {
                model.RouteID = int.Parse(dr["RouteID"].ToString());
            }
            if (dr["TagID"] != null && dr["TagID"].ToString() != "")
            {
                model.TagID = int.Parse(dr["TagID"].ToString());
            }
            if (dr["Pin2"] != null && dr["Pin2"].ToString() != "")
            {
                model.Pin2 = int.Parse(dr["Pin2"].ToString());
            }
            if (dr["ReadingTime"] != null && dr["ReadingTime"].ToString() != "")
            {
                model.ReadingTime = DateTime.Parse(dr["ReadingTime"].ToString());
            }
            if (dr["CardNumber"] != null && dr["CardNumber"].ToString() != "")
            {
                model.CardNumber = dr["CardNumber"].ToString();
            }
            if (dr["Events"] != null && dr["Events"].ToString() != "")
            {
                model.Events = dr["Events"].ToString();
            }
            if (dr["Remark"] != null && dr["Remark"].ToString() != "")
            {
                model.Remark = dr["Remark"].ToString();
            }
            if (dr["VSNeed"] != null && dr["VSNeed"].ToString() != "")
            {
                model.VSNeed = int.Parse(dr["VSNeed"].ToString());
            }
            if (dr["VSReal"] != null && dr["VSReal"].ToString() != "")
            {
                model.VSReal = int.Parse(dr["VSReal"].ToString());
            }
            if (dr["PatrolDate"] != null && dr["PatrolDate"].ToString() != "")
            {
                model.PatrolDate = DateTime.Parse(dr["PatrolDate"].ToString());
            }
            if (dr["StartTime"] != null && dr["StartTime"].ToString() != "")
            {
                model.StartTime = DateTime.Parse(dr["StartTime"].ToString());
            }
            if (dr["FinishTime"] != null && dr["FinishTime"].ToString() != "")
            {
                model.FinishTime = DateTime.Parse(dr["FinishTime"].ToString());
            }
            return model;
        }
		#endregion  BasicMethod
	}
}
