/*
 * Maps rows of the auth_user table to AuthUser models and back. Add and Update share one parameter
 * set built by Parameters, GetModel goes through GetList with an id filter, and DataConvert turns
 * a returned row into a model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:AuthUserDal
	/// </summary>
	public class AuthUserDal:IAuthUser
	{
		public AuthUserDal()
		{}
		#region  BasicMethod

		/// <summary>
		/// 按字段获取ID
		/// </summary>
		public int GetID(string Field, string Value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select id from auth_user ");
			// The column name in Field is placed into the SQL text as written, while Value travels
			// as a VarChar parameter; DbHelperSQL.GetID receives the finished query.
			strSql.Append(string.Format("where {0}=@Value", Field));
			SqlParameter[] parameters = {
					new SqlParameter("@Value", SqlDbType.VarChar)			};
			parameters[0].Value = Value;

			return DbHelperSQL.GetID(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(AuthUser model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into auth_user(");
			strSql.Append("username,[password],Remark,RoleID,last_login)");
			strSql.Append(" values (");
			strSql.Append("@p_username,@p_password,@p_Remark,@p_RoleID,@p_last_login)");

			// Returns whatever DbHelperSQL.ExecuteSql reports, which Update reads as the
			// affected-row count.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model));
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(AuthUser model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update auth_user set ");
			strSql.Append("username=@p_username,");
			strSql.Append("[password]=@p_password,");
			strSql.Append("Remark=@p_Remark,");
			strSql.Append("RoleID=@p_RoleID,");
			strSql.Append("last_login=@p_last_login");
			strSql.Append(" where id=@p_id");

			// True when a row with model.id was updated.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model)) > 0;
		}

		/// <summary>
		/// 新增和更新共用的参数
		/// </summary>
		private static SqlParameter[] Parameters(AuthUser model)
		{
			// Callers rely on the names, which must match the @p_ placeholders used in Add and
			// Update; the index positions are used only for the assignments below.
			SqlParameter[] parameters = {
					new SqlParameter("@p_username", SqlDbType.VarChar,50),
					new SqlParameter("@p_password", SqlDbType.VarChar,50),
					new SqlParameter("@p_Remark", SqlDbType.VarChar),
					new SqlParameter("@p_RoleID", SqlDbType.Int,4),
					new SqlParameter("@p_last_login", SqlDbType.DateTime),
					new SqlParameter("@p_id", SqlDbType.Int,4)};
			// Null strings and a null last_login are sent as DBNull, so those columns receive SQL
			// NULL. RoleID and id are sent as they are.
			parameters[0].Value = (object)model.username ?? DBNull.Value;
			parameters[1].Value = (object)model.password ?? DBNull.Value;
			parameters[2].Value = (object)model.Remark ?? DBNull.Value;
			parameters[3].Value = model.RoleID;
			parameters[4].Value = (object)model.last_login ?? DBNull.Value;
			parameters[5].Value = model.id;
			return parameters;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public AuthUser DataConvert(DataRow dr)
		{
			AuthUser model=new AuthUser();
			if(dr["id"]!=null && dr["id"].ToString()!="")
			{
				model.id=int.Parse(dr["id"].ToString());
			}
			if(dr["username"]!=null && dr["username"].ToString()!="")
			{
				model.username=dr["username"].ToString();
			}
			// Unlike the other columns, password is copied even when empty, so a NULL or empty
			// password becomes an empty string instead of the model's default.
			if(dr["password"]!=null)
			{
				model.password=dr["password"].ToString();
			}
			if(dr["Remark"]!=null && dr["Remark"].ToString()!="")
			{
				model.Remark=dr["Remark"].ToString();
			}
			if(dr["RoleID"]!=null && dr["RoleID"].ToString()!="")
			{
				model.RoleID=int.Parse(dr["RoleID"].ToString());
			}
			if(dr["last_login"]!=null && dr["last_login"].ToString()!="")
			{
				// last_login is converted to text and parsed back with DateTime.Parse.
				model.last_login=DateTime.Parse(dr["last_login"].ToString());
			}
			return model;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public AuthUser GetModel(int id)
		{
			// The id is formatted into the filter text, so id 7 gives "where id=7". Only the first
			// row is used, and no match returns null.
			DataSet ds=GetList("id="+id);
			if(ds!=null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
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
			strSql.Append("select id,username,[password],Remark,RoleID,last_login ");
			strSql.Append(" FROM auth_user ");
			// A blank filter returns every user, and a null filter throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
