/*
 * Stores and reads acc_map rows through DbHelperOleDb using OLE DB commands. Writes build their
 * SQL in a StringBuilder and pass an OleDbParameter array whose order matches the placeholders,
 * because the OLE DB provider binds parameters by position and not by name. Reads run Query and
 * turn rows of the first table into AccMap objects through DataConvert, which GetModel reuses.
 * Update, Delete and DeleteList report success when ExecuteSql returns a value above zero, while
 * Add returns that value itself. GetMaxId, both Exists overloads and InitTable sit outside
 * IAccMap, so only callers holding an AccMapDal reach them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.DBUtility;//Please add references
namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 数据访问类:数据库
	/// </summary>
	public class AccMapDal:IAccMap
	{
		public AccMapDal()
		{}
		#region  ExtensionMethod

		/// <summary>
		/// 获取最大ID
		/// </summary>
		/// <returns></returns>
		public int GetMaxId()
		{
			// Passes the column and table names to the helper, which runs the lookup and returns
			// its result directly.
			return DbHelperOleDb.GetMaxID("id", "acc_map"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from acc_map");
			strSql.Append(" where id=@p_id");
			// Integer with size 4 matches the 32-bit id; the array holds the single value bound to
			// the only placeholder.
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from acc_map");
            strSql.Append(" where map_name=@p_map_name");
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_map_name", OleDbType.VarChar)			};
            parameters[0].Value = name;

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(OBMEVAN.Data.GPModel.AccMap model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into acc_map(");
			// id and status are absent from this column list, so an insert never takes them from
			// the model.
			strSql.Append("change_operator,change_time,create_operator,create_time,delete_operator,delete_time,map_name,map_path,area_id,width,height)");
			strSql.Append(" values (");
			strSql.Append("@p_change_operator,@p_change_time,@p_create_operator,@p_create_time,@p_delete_operator,@p_delete_time,@p_map_name,@p_map_path,@p_area_id,@p_width,@p_height)");
			// The order here must follow the placeholder order in the values list, since binding
			// is positional; inserting a column in one place only would shift every later value.
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_change_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_change_time", OleDbType.Date),
					new OleDbParameter("@p_create_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_create_time", OleDbType.Date),
					new OleDbParameter("@p_delete_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_delete_time", OleDbType.Date),
					new OleDbParameter("@p_map_name", OleDbType.VarChar,50),
					new OleDbParameter("@p_map_path", OleDbType.VarChar),
					new OleDbParameter("@p_area_id", OleDbType.Integer,4),
					new OleDbParameter("@p_width", OleDbType.Integer,4),
					new OleDbParameter("@p_height", OleDbType.Integer,4)};
			parameters[0].Value = model.change_operator;
			parameters[1].Value = model.change_time;
			parameters[2].Value = model.create_operator;
			parameters[3].Value = model.create_time;
			parameters[4].Value = model.delete_operator;
			parameters[5].Value = model.delete_time;
			parameters[6].Value = model.map_name;
			parameters[7].Value = model.map_path;
			parameters[8].Value = model.area_id;
			parameters[9].Value = model.width;
			parameters[10].Value = model.height;

			// The value from ExecuteSql is returned as is; no query reads back the id of the new
			// row.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.AccMap model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update acc_map set ");
			strSql.Append("change_operator=@p_change_operator,");
			strSql.Append("change_time=@p_change_time,");
			strSql.Append("create_operator=@p_create_operator,");
			strSql.Append("create_time=@p_create_time,");
			strSql.Append("delete_operator=@p_delete_operator,");
			strSql.Append("delete_time=@p_delete_time,");
			strSql.Append("map_name=@p_map_name,");
			strSql.Append("map_path=@p_map_path,");
			strSql.Append("area_id=@p_area_id,");
			strSql.Append("width=@p_width,");
			strSql.Append("height=@p_height,");
			// Unlike Add, every column is written back, including status and all audit fields, so
			// the model must carry the current value of each one.
			strSql.Append("status=@p_status");
			strSql.Append(" where id=@p_id");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_change_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_change_time", OleDbType.Date),
					new OleDbParameter("@p_create_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_create_time", OleDbType.Date),
					new OleDbParameter("@p_delete_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_delete_time", OleDbType.Date),
					new OleDbParameter("@p_map_name", OleDbType.VarChar,50),
					new OleDbParameter("@p_map_path", OleDbType.VarChar),
					new OleDbParameter("@p_area_id", OleDbType.Integer,4),
					new OleDbParameter("@p_width", OleDbType.Integer,4),
					new OleDbParameter("@p_height", OleDbType.Integer,4),
					new OleDbParameter("@p_status", OleDbType.Integer,4),
                    new OleDbParameter("@p_id", OleDbType.Integer,4)};
			parameters[0].Value = model.change_operator;
			parameters[1].Value = model.change_time;
			parameters[2].Value = model.create_operator;
			parameters[3].Value = model.create_time;
			parameters[4].Value = model.delete_operator;
			parameters[5].Value = model.delete_time;
			parameters[6].Value = model.map_name;
			parameters[7].Value = model.map_path;
			parameters[8].Value = model.area_id;
			parameters[9].Value = model.width;
			parameters[10].Value = model.height;
			parameters[11].Value = model.status;
            parameters[12].Value = model.id;
			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
			// A result of 1 from ExecuteSql gives true, and 0 or less gives false, so an id with
			// no row is reported as false rather than raised as an error.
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
		public bool Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from acc_map ");
			strSql.Append(" where id=@p_id");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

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
		public bool DeleteList(string idlist )
		{
			StringBuilder ids = new StringBuilder();
			// Keeps only the parts that parse as int, so "3, x,5" becomes "3,5" ("3" and "5"
			// parse, " x" trims to "x" and fails), and a null idlist is treated as an empty
			// string.
			foreach (string part in (idlist ?? "").Split(','))
			{
				int value;
				if (int.TryParse(part.Trim(), out value))
				{
					// The comma goes in front of every value after the first, so the list never
					// starts or ends with a comma.
					if (ids.Length > 0)
					{
						ids.Append(",");
					}
					ids.Append(value);
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from acc_map ");
			// Each piece is int text of digits and an optional sign; if no part parsed, the
			// statement is sent with an empty in list.
			strSql.Append(" where id in ("+ids + ")  ");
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
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.AccMap DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.AccMap model = new OBMEVAN.Data.GPModel.AccMap();

            // Each column is copied only when its cell is non-null and its text is not empty;
            // DBNull converts to empty text, so a missing value leaves the model default. Reading
            // a column that the row lacks throws, so the row must carry all thirteen columns
            // GetModel selects.
            if (dr["id"] != null && dr["id"].ToString() != "")
            {
                // Parsing the cell text accepts any numeric type the provider returns, as long as
                // its text is a whole number within int range.
                model.id = int.Parse(dr["id"].ToString());
            }
            if (dr["change_operator"] != null && dr["change_operator"].ToString() != "")
            {
                model.change_operator = dr["change_operator"].ToString();
            }
            if (dr["change_time"] != null && dr["change_time"].ToString() != "")
            {
                // Dates go to text and back through DateTime.Parse, which relies on ToString and
                // Parse using the same culture on this thread.
                model.change_time = DateTime.Parse(dr["change_time"].ToString());
            }
            if (dr["create_operator"] != null && dr["create_operator"].ToString() != "")
            {
                model.create_operator = dr["create_operator"].ToString();
            }
            if (dr["create_time"] != null && dr["create_time"].ToString() != "")
            {
                model.create_time = DateTime.Parse(dr["create_time"].ToString());
            }
            if (dr["delete_operator"] != null && dr["delete_operator"].ToString() != "")
            {
                model.delete_operator = dr["delete_operator"].ToString();
            }
            if (dr["delete_time"] != null && dr["delete_time"].ToString() != "")
            {
                model.delete_time = DateTime.Parse(dr["delete_time"].ToString());
            }
            if (dr["status"] != null && dr["status"].ToString() != "")
            {
                model.status = int.Parse(dr["status"].ToString());
            }
            if (dr["map_name"] != null && dr["map_name"].ToString() != "")
            {
                model.map_name = dr["map_name"].ToString();
            }
            if (dr["map_path"] != null && dr["map_path"].ToString() != "")
            {
                model.map_path = dr["map_path"].ToString();
            }
            if (dr["area_id"] != null && dr["area_id"].ToString() != "")
            {
                model.area_id = int.Parse(dr["area_id"].ToString());
            }
            if (dr["width"] != null && dr["width"].ToString() != "")
            {
                model.width = int.Parse(dr["width"].ToString());
            }
            if (dr["height"] != null && dr["height"].ToString() != "")
            {
                model.height = int.Parse(dr["height"].ToString());
            }
            return model;
        }

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.AccMap GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" id,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,map_name,map_path,area_id,width,height ");
			strSql.Append(" from acc_map ");
			// id is an int, so the appended text is only digits and an optional sign.
			strSql.Append(" where id="+id);
			DataSet ds = DbHelperOleDb.Query(strSql.ToString());
			// Null is returned when the helper gives null, no table or no rows; if several rows
			// match, only the first is converted.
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
			strSql.Append("select id,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,map_name,map_path,area_id,width,height ");
			strSql.Append(" FROM acc_map ");
			// strWhere is appended after "where" as raw SQL, so it must be a complete condition;
			// an empty or whitespace string lists every row, and a null string throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}

        /// <summary>
        ///     清空门禁地图设置
        /// </summary>
        public void InitTable()
        {
            StringBuilder strSql = new StringBuilder();
            // No where clause, so every acc_map row is removed; the helper's result is discarded,
            // so the caller learns nothing about how many rows went.
            strSql.Append("delete from acc_map");
            DbHelperOleDb.ExecuteSql(strSql.ToString());
        }

		#endregion  ExtensionMethod
	}
}
