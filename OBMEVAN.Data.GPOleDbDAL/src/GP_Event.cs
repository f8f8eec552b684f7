/*
 * Maps rows of the GP_Event table (EventID, EventName, EventCard, Remark) to and from the GP_Event
 * model through the static DbHelperOleDb helper, with no state kept between calls. Writes return
 * true only when ExecuteSql reports more than zero rows. GetModel builds an EventID filter, runs
 * it through GetList and passes the first row to DataConvert. TimeDataConvert is a separate step
 * for rows that carry StartTime and FinishTime columns, which GetList does not select, so GetModel
 * never fills those two properties.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Data.GPOleDbDAL
{
    /// <summary>
    /// 事件类型
    /// </summary>
	public class GP_Event : IGP_Event
	{
        /// <summary>
        /// 类初始化。
        /// </summary>
		public GP_Event()
		{}

		#region  基本方法

        /// <summary>
        /// 是否存在。
        /// <param name="EventID">ID</param>
        /// </summary>
        public bool Exists(int EventID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Event ");
			strSql.Append("where EventID=@EventID");
			// Parameters bind by position, so the array must list values in the order of the
			// placeholders in the SQL text.
			OleDbParameter[] parameters = {
					new OleDbParameter("@EventID", OleDbType.Integer,4)			};
			parameters[0].Value = EventID;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 按字段获取ID
        /// </summary>
        public int GetID(string Field, string Value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select EventID from GP_Event ");
            // Field goes into the SQL text verbatim as the column name and must be a GP_Event
            // column; Value is bound as VarChar.
            strSql.Append(string.Format("where {0}=@Value", Field));
            OleDbParameter[] parameters = {
                 new OleDbParameter("@Value",OleDbType.VarChar)};
            parameters[0].Value = Value;
            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 新增
        /// <param name="model">数据模型</param>
        /// </summary>
        public bool Add(OBMEVAN.Data.GPModel.GP_Event model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GP_Event(EventName,EventCard,Remark) ");
			strSql.Append("values (@EventName,@EventCard,@Remark)");
			// Declared sizes are 50, 50 and 255 characters, and Update declares the same sizes for
			// the same columns.
			OleDbParameter[] parameters = {
					new OleDbParameter("@EventName", OleDbType.VarChar,50),
					new OleDbParameter("@EventCard", OleDbType.VarChar,50),
					new OleDbParameter("@Remark", OleDbType.VarChar,255)};
			parameters[0].Value = model.EventName;
			parameters[1].Value = model.EventCard;
			parameters[2].Value = model.Remark;

			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

        /// <summary>
        /// 更新
        /// <param name="model">数据模型</param>
        /// </summary>
        public bool Update(OBMEVAN.Data.GPModel.GP_Event model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GP_Event set ");
			strSql.Append("EventName=@EventName,");
			strSql.Append("EventCard=@EventCard,");
			strSql.Append("Remark=@Remark ");
			strSql.Append("where EventID=@EventID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@EventName", OleDbType.VarChar,50),
					new OleDbParameter("@EventCard", OleDbType.VarChar,50),
					new OleDbParameter("@Remark", OleDbType.VarChar,255),
					new OleDbParameter("@EventID", OleDbType.Integer,4)};
			parameters[0].Value = model.EventName;
			parameters[1].Value = model.EventCard;
			parameters[2].Value = model.Remark;
			// EventID is set last to match its placeholder in the where clause, which follows the
			// three set columns.
			parameters[3].Value = model.EventID;

			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

        /// <summary>
        /// 删除
        /// <param name="EventID">ID</param>
        /// </summary>
        public bool Delete(int EventID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Event ");
			strSql.Append("where EventID=@EventID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@EventID", OleDbType.Integer,4)			};
			parameters[0].Value = EventID;

			// Returns false when no row has this EventID.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

        /// <summary>
        /// 批量删除
        /// <param name="Event_IDlist">ID列表</param>
        /// </summary>
        public bool DeleteList(string Event_IDlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Event ");
			// Event_IDlist is placed in the SQL as given, with no parsing, so it must already be
			// comma-separated integers: "3,5" yields "where EventID in (3,5)".
			strSql.Append("where EventID in ("+Event_IDlist + ")");
			return DbHelperOleDb.ExecuteSql(strSql.ToString()) > 0;
		}

        /// <summary>
        /// 获取列表
        /// <param name="strWhere">查询条件</param>
        /// </summary>
        public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select EventID,EventName,EventCard,Remark ");
			strSql.Append("FROM GP_Event ");
			// strWhere must not be null because Trim is called on it; blank text selects every
			// row.
			if(strWhere.Trim()!="")
			{
				strSql.Append("where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Event GetModel(int EventID)
        {
			// EventID 7 gives the filter "EventID = 7", which GetList appends after "where ".
			string strWhere = "EventID = " +EventID.ToString();
            DataSet ds = GetList(strWhere);
			if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count>0)
			{
				return DataConvert(ds.Tables[0].Rows[0]);
			}
 			return null;
		}

        /// <summary>
        /// 表数据 -> 对象
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Event DataConvert(DataRow dr)
        {
             OBMEVAN.Data.GPModel.GP_Event model=new OBMEVAN.Data.GPModel.GP_Event();
             // A DBNull field renders as "", so that property keeps its default; a missing column
             // makes the DataRow indexer throw.
             if(dr["EventID"]!=null && dr["EventID"].ToString()!="")
             {
                 model.EventID=int.Parse(dr["EventID"].ToString());
            }
            if(dr["EventName"]!=null && dr["EventName"].ToString()!="")
            {
            model.EventName=dr["EventName"].ToString();
            }
            if(dr["EventCard"]!=null && dr["EventCard"].ToString()!="")
            {
            model.EventCard=dr["EventCard"].ToString();
            }
            if(dr["Remark"]!=null && dr["Remark"].ToString()!="")
            {
            model.Remark=dr["Remark"].ToString();
            }
           return model;
        }

        /// <summary>
        /// 把datetime格式的时间数据转换到Model
        /// </summary>
        public void TimeDataConvert(ref OBMEVAN.Data.GPModel.GP_Event model, DataRow dr)
        {
            // The row must contain StartTime and FinishTime columns or the indexer throws; each
            // non-empty value is rendered with ToString and read back with DateTime.Parse, which
            // uses the current culture.
            if (dr["StartTime"] != null && dr["StartTime"].ToString() != "")
            {
                model.StartTime = DateTime.Parse(dr["StartTime"].ToString());
            }
            if (dr["FinishTime"] != null && dr["FinishTime"].ToString() != "")
            {
                model.FinishTime = DateTime.Parse(dr["FinishTime"].ToString());
            }
        }

        #endregion
    }
}
