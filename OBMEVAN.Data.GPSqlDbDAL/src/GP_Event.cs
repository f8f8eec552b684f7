/*
 * Data-access layer for the GP_Event table. Each method builds a SQL statement, binds its values
 * as SqlParameters where it uses them, and hands both to DbHelperSQL. Query results come back as a
 * DataSet, and DataConvert maps one row onto a GP_Event model. GetModel chains GetList and
 * DataConvert to read a single row. TimeDataConvert adds StartTime and FinishTime only when the
 * row carries those columns. No state is held between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using OBMEVAN.Data.DBUtility;//Please add references
using OBMEVAN.Data.GPIDAL;
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:GP_Event
	/// </summary>
	public class GP_Event:IGP_Event
	{
		public GP_Event()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int EventID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Event ");
			strSql.Append("where EventID=@EventID");
			SqlParameter[] parameters = {
					new SqlParameter("@EventID", SqlDbType.Int,4)			};
			parameters[0].Value = EventID;

			// The boolean result comes straight from DbHelperSQL.Exists on the count query for
			// this one EventID.
			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 获取ID
        /// </summary>
        public int GetID(string Field,string Value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EventID from GP_Event ");
            // The column name cannot be a parameter, so it is bracket-quoted with every "]"
            // doubled: a Field of "a]b" becomes "[a]]b]".
            strSql.Append(string.Format("where [{0}]=@Value", Field.Replace("]", "]]")));
            // The value is always bound as VarChar, whatever the real type of the column named by
            // Field.
            SqlParameter[] parameters = { new SqlParameter("@Value", SqlDbType.VarChar) };
            parameters[0].Value = Value;
            return DbHelperSQL.GetID(strSql.ToString(),parameters);
        }
        #endregion  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(OBMEVAN.Data.GPModel.GP_Event model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into GP_Event(");
            // EventID is not in the insert list, so its value comes from the database rather than
            // from the model.
            strSql.Append("EventName,EventCard,Remark)");
            strSql.Append(" values (");
            strSql.Append("@EventName,@EventCard,@Remark)");
            SqlParameter[] parameters = {
					new SqlParameter("@EventName", SqlDbType.VarChar,50),
					new SqlParameter("@EventCard", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,255)};
            parameters[0].Value = model.EventName;
            parameters[1].Value = model.EventCard;
            parameters[2].Value = model.Remark;
            // True when the insert affects at least one row.
            return (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(OBMEVAN.Data.GPModel.GP_Event model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update GP_Event set ");
            strSql.Append("EventName=@EventName,");
            strSql.Append("EventCard=@EventCard,");
            strSql.Append("Remark=@Remark");
            // Only the row whose EventID matches the model's is changed, so a model with an
            // unknown EventID makes the method return false.
            strSql.Append(" where EventID=@EventID");
            SqlParameter[] parameters = {
					new SqlParameter("@EventName", SqlDbType.VarChar,50),
					new SqlParameter("@EventCard", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.VarChar,255),
					new SqlParameter("@EventID", SqlDbType.Int,4)};
            parameters[0].Value = model.EventName;
            parameters[1].Value = model.EventCard;
            parameters[2].Value = model.Remark;
            parameters[3].Value = model.EventID;
            return (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int EventID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Event ");
            strSql.Append("where EventID=@EventID");
            SqlParameter[] parameters = {
					new SqlParameter("@EventID", SqlDbType.Int,4)			};
            parameters[0].Value = EventID;
            return (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string Event_IDlist)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Event ");
            // Empty pieces are dropped: "3, 7,,9" yields "3", " 7" and "9", and the spaces are
            // trimmed below.
            string[] ids = Event_IDlist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (ids.Length == 0)
            {
                // An empty list, or one holding only commas, returns false without any database
                // call.
                return false;
            }
            string[] names = new string[ids.Length];
            SqlParameter[] parameters = new SqlParameter[ids.Length];
            for (int i = 0; i < ids.Length; i++)
            {
                // Each id gets its own numbered parameter, so the three ids above become
                // @EventID0, @EventID1 and @EventID2.
                names[i] = "@EventID" + i.ToString();
                parameters[i] = new SqlParameter(names[i], SqlDbType.Int, 4);
                // int.Parse throws on any piece that is not a whole number, so nothing is deleted
                // if one id is bad.
                parameters[i].Value = int.Parse(ids[i].Trim());
            }
            // The joined names give "where EventID in (@EventID0,@EventID1,@EventID2)".
            strSql.Append("where EventID in (" + string.Join(",", names) + ")");
            return (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EventID,EventName,EventCard,Remark ");
            strSql.Append("FROM GP_Event ");
            // A blank or whitespace-only filter returns every row, and strWhere must not be null
            // because Trim is called on it.
            if (strWhere.Trim() != "")
            {
                // The filter is appended as raw SQL text with no parameters.
                strSql.Append("where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Event GetModel(int EventID)
        {
            // The id is an int, so the built clause is always a plain number comparison, such as
            // "EventID = 5".
            string strWhere = "EventID = " + EventID.ToString();
            DataSet ds = GetList(strWhere);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is mapped; if none match, null is returned.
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
        public OBMEVAN.Data.GPModel.GP_Event DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.GP_Event model = new OBMEVAN.Data.GPModel.GP_Event();
            // A database NULL arrives as DBNull, whose ToString is "", so NULL or empty columns
            // leave the model's default value.
            if (dr["EventID"] != null && dr["EventID"].ToString() != "")
            {
                model.EventID = int.Parse(dr["EventID"].ToString());
            }
            if (dr["EventName"] != null && dr["EventName"].ToString() != "")
            {
                model.EventName = dr["EventName"].ToString();
            }
            if (dr["EventCard"] != null && dr["EventCard"].ToString() != "")
            {
                model.EventCard = dr["EventCard"].ToString();
            }
            if (dr["Remark"] != null && dr["Remark"].ToString() != "")
            {
                model.Remark = dr["Remark"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public void TimeDataConvert(ref OBMEVAN.Data.GPModel.GP_Event model, DataRow dr)
        {
            // The row must carry StartTime and FinishTime columns, which GetList does not select;
            // reading a missing column makes the indexer throw.
            if (dr["StartTime"] != null && dr["StartTime"].ToString() != "")
            {
                // DateTime.Parse works on the value's string form, which follows the current
                // culture.
                model.StartTime = DateTime.Parse(dr["StartTime"].ToString());
            }
            if (dr["FinishTime"] != null && dr["FinishTime"].ToString() != "")
            {
                model.FinishTime = DateTime.Parse(dr["FinishTime"].ToString());
            }
        }
	}
}
