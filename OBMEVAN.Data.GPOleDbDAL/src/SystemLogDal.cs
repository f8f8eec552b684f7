/*
 * Reads and changes rows of the SystemLog table through DbHelperOleDb: it adds, updates, deletes,
 * checks for and fetches log entries, and can clear the whole table. Single-row writes and lookups
 * by ID use OleDb parameters. GetModel puts the integer ID straight into the SQL text. Id lists
 * pass through ToIdList before they reach the SQL text. DataConvert maps one result row to the
 * SystemLog model, and GetModel uses it.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPIDAL;
namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 数据访问类:SystemLog
	/// </summary>
	public class SystemLogDal:ISystemLog
	{
		public SystemLogDal()
		{}

		/// <summary>
		/// Parses each comma-separated item as a long and writes it back in invariant form, so "
		/// 3,+4" becomes "3,4". An empty or non-numeric item throws a FormatException.
		/// </summary>
		private static string ToIdList(string ids)
		{
			string[] parts = ids.Split(',');
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = long.Parse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			}
			return string.Join(",", parts);
		}


        /// <summary>
        /// 获取下一条ID
        /// </summary>
        public int GetMaxId()
        {
            // Returns what DbHelperOleDb.GetMaxID computes for the ID column of SystemLog.
            return DbHelperOleDb.GetMaxID("ID", "SystemLog");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int ID)
		{
			// True when count(1) for this ID is positive, as judged by DbHelperOleDb.Exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from SystemLog");
			strSql.Append(" where ID=@p_ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OBMEVAN.Data.GPModel.SystemLog model)
        {
            // ID is left out of the insert, so the database supplies it. The VarChar sizes (20,
            // 20, 50) are passed to the provider as the parameter lengths.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into SystemLog(");
            strSql.Append("Operator,LogTime,MachineAlias,LogTag,LogDescr)");
            strSql.Append(" values (");
            strSql.Append("@p_Operator,@p_LogTime,@p_MachineAlias,@p_LogTag,@p_LogDescr)");
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_Operator", OleDbType.VarChar,20),
					new OleDbParameter("@p_LogTime", OleDbType.Date),
					new OleDbParameter("@p_MachineAlias", OleDbType.VarChar,20),
					new OleDbParameter("@p_LogTag", OleDbType.SmallInt),
					new OleDbParameter("@p_LogDescr", OleDbType.VarChar,50)};
            parameters[0].Value = model.Operator;
            parameters[1].Value = model.LogTime;
            parameters[2].Value = model.MachineAlias;
            parameters[3].Value = model.LogTag;
            parameters[4].Value = model.LogDescr;

           // Returns the number of affected rows, normally 1, not the new record's ID.
           return  DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
           
           
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(OBMEVAN.Data.GPModel.SystemLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update SystemLog set ");
            strSql.Append("Operator=@p_Operator,");
            strSql.Append("LogTime=@p_LogTime,");
            strSql.Append("MachineAlias=@p_MachineAlias,");
            strSql.Append("LogTag=@p_LogTag,");
            strSql.Append("LogDescr=@p_LogDescr");
            strSql.Append(" where ID=@p_ID");
            // The @p_ID parameter is last because the WHERE clause comes after the SET list. OleDb
            // binds parameters by position.
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_Operator", OleDbType.VarChar,20),
					new OleDbParameter("@p_LogTime", OleDbType.Date),
					new OleDbParameter("@p_MachineAlias", OleDbType.VarChar,20),
					new OleDbParameter("@p_LogTag", OleDbType.SmallInt),
					new OleDbParameter("@p_LogDescr", OleDbType.VarChar,50),
					new OleDbParameter("@p_ID", OleDbType.Integer,4)};
            parameters[0].Value = model.Operator;
            parameters[1].Value = model.LogTime;
            parameters[2].Value = model.MachineAlias;
            parameters[3].Value = model.LogTag;
            parameters[4].Value = model.LogDescr;
            parameters[5].Value = model.ID;
            // Returns false when no row has model.ID, so nothing is inserted in that case.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SystemLog ");
			strSql.Append(" where ID=@p_ID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_ID", OleDbType.Integer,4)			};
			parameters[0].Value = ID;

		// Returns false when the ID does not exist.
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
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from SystemLog ");
			// IDlist such as "5, 9" becomes "ID in (5,9)". An empty item makes ToIdList throw
			// before anything is deleted.
			strSql.Append(" where ID in ("+ToIdList(IDlist) + ")  ");
			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString());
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
        /// 将DataRow转换为指定的对象 
        /// </summary>
        /// <param name="dr">数据行</param>
        public OBMEVAN.Data.GPModel.SystemLog DataConvert(System.Data.DataRow dr)
        {
            OBMEVAN.Data.GPModel.SystemLog model = new OBMEVAN.Data.GPModel.SystemLog();

            // DBNull gives "" from ToString, so empty columns keep the model's default values.
            if (dr["ID"] != null && dr["ID"].ToString() != "")
            {
                model.ID= int.Parse(dr["ID"].ToString());
            }
            if (dr["Operator"] != null && dr["Operator"].ToString() != "")
            {
                model.Operator = dr["Operator"].ToString();
            }
            if (dr["LogTime"] != null && dr["LogTime"].ToString() != "")
            {
                // LogTime goes through its text form and DateTime.Parse, so it is parsed with the
                // current culture's date format.
                model.LogTime = DateTime.Parse(dr["LogTime"].ToString());
            }
            if (dr["MachineAlias"] != null && dr["MachineAlias"].ToString() != "")
            {
                model.MachineAlias = dr["MachineAlias"].ToString();
            }
            if (dr["LogTag"] != null && dr["LogTag"].ToString() != "")
            {
                model.LogTag = short.Parse(dr["LogTag"].ToString());
            }
            if (dr["LogDescr"] != null && dr["LogDescr"].ToString() != "")
            {
                model.LogDescr = dr["LogDescr"].ToString();
            }

           return model;
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.SystemLog GetModel(int ID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" ID,Operator,LogTime,MachineAlias,LogTag,LogDescr ");
			strSql.Append(" from SystemLog ");
			// Returns null when no row has this ID; otherwise the first row is converted.
			strSql.Append(" where ID="+ID);
			DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return DataConvert(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID,Operator,LogTime,MachineAlias,LogTag,LogDescr ");
			strSql.Append(" FROM SystemLog ");
			// strWhere must not be null, because Trim is called on it. A blank value returns every
			// row. Otherwise it is added after " where " as given.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}     
        /// <summary>
        /// Deletes every SystemLog row and ignores the affected row count.
        /// </summary>
        public void InitTable()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from SystemLog");
            DbHelperOleDb.ExecuteSql(strSql.ToString());
        }
    }
}
