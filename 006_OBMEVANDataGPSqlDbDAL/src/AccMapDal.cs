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
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  ExtensionMethod
	}
}
