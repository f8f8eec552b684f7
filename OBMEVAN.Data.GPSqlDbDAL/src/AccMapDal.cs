/*
 * Stores access-control map records in the acc_map table through DbHelperSQL. Add and Update share
 * one builder for the eleven descriptive parameters, and Update appends status and the key. Reads
 * go through GetList, whose rows DataConvert turns into AccMap models column by column; GetModel
 * is GetList with an id filter plus DataConvert of the first row. Delete removes one row by id.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.DBUtility;
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:门禁地图
	/// </summary>
	public class AccMapDal:IAccMap
	{
		public AccMapDal()
		{}
		#region  ExtensionMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OBMEVAN.Data.GPModel.AccMap model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into acc_map(");
			strSql.Append("change_operator,change_time,create_operator,create_time,delete_operator,delete_time,map_name,map_path,area_id,width,height)");
			strSql.Append(" values (");
			// status is not written on insert; only Update sets it.
			strSql.Append("@p_change_operator,@p_change_time,@p_create_operator,@p_create_time,@p_delete_operator,@p_delete_time,@p_map_name,@p_map_path,@p_area_id,@p_width,@p_height)");
			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model));
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.AccMap model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update acc_map set ");
			strSql.Append("change_operator=@p_change_operator,change_time=@p_change_time,create_operator=@p_create_operator,create_time=@p_create_time,");
			strSql.Append("delete_operator=@p_delete_operator,delete_time=@p_delete_time,map_name=@p_map_name,map_path=@p_map_path,");
			strSql.Append("area_id=@p_area_id,width=@p_width,height=@p_height,status=@p_status");
			strSql.Append(" where id=@p_id");
			SqlParameter[] parameters = Parameters(model);
			// Array.Resize allocates a longer array and copies the eleven shared parameters into
			// it, leaving slots 11 and 12 empty for status and the key. SqlClient matches
			// parameters by name, so their position does not have to follow the set clause.
			Array.Resize(ref parameters, parameters.Length + 2);
			parameters[parameters.Length - 2] = new SqlParameter("@p_status", SqlDbType.Int, 4) { Value = model.status };
			parameters[parameters.Length - 1] = new SqlParameter("@p_id", SqlDbType.Int, 4) { Value = model.id };
			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// A new array is built on every call because a SqlParameter already held by one command's
		/// collection cannot be added to another.
		/// </summary>
		private static SqlParameter[] Parameters(OBMEVAN.Data.GPModel.AccMap model)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@p_change_operator", SqlDbType.VarChar,50),
					new SqlParameter("@p_change_time", SqlDbType.DateTime),
					new SqlParameter("@p_create_operator", SqlDbType.VarChar,50),
					new SqlParameter("@p_create_time", SqlDbType.DateTime),
					new SqlParameter("@p_delete_operator", SqlDbType.VarChar,50),
					new SqlParameter("@p_delete_time", SqlDbType.DateTime),
					new SqlParameter("@p_map_name", SqlDbType.NVarChar,30),
					new SqlParameter("@p_map_path", SqlDbType.NVarChar,-1),
					new SqlParameter("@p_area_id", SqlDbType.Int,4),
					new SqlParameter("@p_width", SqlDbType.Int,4),
					new SqlParameter("@p_height", SqlDbType.Int,4)};
			// Null reference values are replaced with DBNull.Value because a SqlParameter whose
			// Value is null is treated as not supplied. area_id, width and height are passed as
			// they are.
			parameters[0].Value = (object)model.change_operator ?? DBNull.Value;
			parameters[1].Value = (object)model.change_time ?? DBNull.Value;
			parameters[2].Value = (object)model.create_operator ?? DBNull.Value;
			parameters[3].Value = (object)model.create_time ?? DBNull.Value;
			parameters[4].Value = (object)model.delete_operator ?? DBNull.Value;
			parameters[5].Value = (object)model.delete_time ?? DBNull.Value;
			parameters[6].Value = (object)model.map_name ?? DBNull.Value;
			parameters[7].Value = (object)model.map_path ?? DBNull.Value;
			parameters[8].Value = model.area_id;
			parameters[9].Value = model.width;
			parameters[10].Value = model.height;
			return parameters;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.AccMap GetModel(int id)
		{
			// Because id is an int, the filter text holds only digits and perhaps a sign; for id 7
			// the query ends in "where id=7". GetList runs it without parameters.
			DataSet ds = GetList("id=" + id);
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				return DataConvert(ds.Tables[0].Rows[0]);
			}
			return null;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from acc_map ");
			strSql.Append(" where id=@p_id");
			SqlParameter[] parameters = {
					new SqlParameter("@p_id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.AccMap DataConvert(DataRow dr)
		{
			OBMEVAN.Data.GPModel.AccMap model = new OBMEVAN.Data.GPModel.AccMap();

			// DBNull converts to an empty string, so every column guarded like this keeps the
			// model's default when the database holds NULL. The row must contain all thirteen
			// columns that GetList selects.
			if (dr["id"] != null && dr["id"].ToString() != "")
			{
				model.id = int.Parse(dr["id"].ToString());
			}
			if (dr["change_operator"] != null && dr["change_operator"].ToString() != "")
			{
				model.change_operator = dr["change_operator"].ToString();
			}
			if (dr["change_time"] != null && dr["change_time"].ToString() != "")
			{
				// Dates are parsed back from their string form under the current culture.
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
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,map_name,map_path,area_id,width,height ");
			strSql.Append(" FROM acc_map ");
			// strWhere is appended verbatim as a SQL condition. An empty or blank string returns
			// every row, and a null one fails at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  ExtensionMethod
	}
}
