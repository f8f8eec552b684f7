/*
 * Reads and writes rows of the auth_group table (id, name, Permission, Remark) through the static
 * DbHelperOleDb helper, and each method builds its own SQL text with no shared state. Single-row
 * writes and lookups bind their values as OleDb parameters, while GetModel, GetList and DeleteList
 * put values straight into the SQL text. GetModel runs a query and hands the first row to
 * DataConvert, which turns a DataRow into an AuthGroup.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 数据访问类:AuthGroupDal
	/// </summary>
	public class AuthGroupDal:IAuthGroup
	{
		public AuthGroupDal()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		return DbHelperOleDb.GetMaxID("id", "auth_group"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from auth_group");
			strSql.Append(" where id=@p_id");
			// OleDb binds parameters by position rather than by name, so the array must list
			// values in the same order as the placeholders in the SQL text.
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_id", OleDbType.Integer,4)			};
			parameters[0].Value = id;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


        /// <summary>
        /// 按字段获取ID
        /// </summary>
        public int GetID(string Field, string Value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id from auth_group ");
            // Field is written into the SQL exactly as given as the column name, so it must name a
            // real auth_group column; only Value is bound, as VarChar.
            strSql.Append(string.Format("where {0}=@Value",Field));
            OleDbParameter[] parameters = {
                 new OleDbParameter("@Value",OleDbType.VarChar)};
            parameters[0].Value = Value;
            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(AuthGroup model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into auth_group(");
			strSql.Append("name,Permission,Remark)");
			strSql.Append(" values (");
			strSql.Append("@p_name,@p_Permission,@p_Remark)");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_name", OleDbType.VarChar,50),
					new OleDbParameter("@p_Permission", OleDbType.VarChar),
					new OleDbParameter("@p_Remark", OleDbType.VarChar)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.Permission;
			parameters[2].Value = model.Remark;

			// Returns ExecuteSql's result unchanged, the same value that Update and Delete compare
			// against zero as a row count.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(AuthGroup model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update auth_group set ");
			strSql.Append("name=@p_name,");
			strSql.Append("Permission=@p_Permission,");
			strSql.Append("Remark=@p_Remark");
			strSql.Append(" where id=@p_id");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_name", OleDbType.VarChar,50),
					new OleDbParameter("@p_Permission", OleDbType.VarChar),
					new OleDbParameter("@p_Remark", OleDbType.VarChar),
					new OleDbParameter("@p_id", OleDbType.Integer,4)};
			// The id parameter is set last because the where clause follows the three set columns
			// in the SQL text.
			parameters[0].Value = model.name;
			parameters[1].Value = model.Permission;
			parameters[2].Value = model.Remark;
			parameters[3].Value = model.id;

			// Zero rows, as when no record has model.id, gives false rather than an error.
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
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from auth_group ");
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from auth_group ");
			// Each entry is parsed and re-rendered as an integer, so " 4, 7" becomes "4,7" and
			// only digits reach the in list; an empty string, a trailing comma or any non-number
			// makes int.Parse throw FormatException before any SQL runs.
			string[] ids = idlist.Split(',');
			for (int i = 0; i < ids.Length; i++)
			{
				ids[i] = int.Parse(ids[i].Trim()).ToString();
			}
			strSql.Append(" where id in ("+string.Join(",", ids) + ")  ");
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
		public AuthGroup DataConvert(DataRow dr)
		{
			AuthGroup model=new AuthGroup();
			// A DBNull column renders as an empty string, so the check leaves that property at its
			// default; a column missing from the row makes the DataRow indexer throw.
			if(dr["id"]!=null && dr["id"].ToString()!="")
			{
				model.id=int.Parse(dr["id"].ToString());
			}
			if(dr["name"]!=null && dr["name"].ToString()!="")
			{
				model.name=dr["name"].ToString();
			}
			if(dr["Permission"]!=null && dr["Permission"].ToString()!="")
			{
				model.Permission=dr["Permission"].ToString();
			}
			if(dr["Remark"]!=null && dr["Remark"].ToString()!="")
			{
				model.Remark=dr["Remark"].ToString();
			}
		
			return model;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public AuthGroup GetModel(int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" id,name,Permission,Remark ");
			strSql.Append(" from auth_group ");
			// The int id is concatenated as text; if several rows matched, only the first would be
			// converted.
			strSql.Append(" where id="+id);
			DataSet ds=DbHelperOleDb.Query(strSql.ToString());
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
			strSql.Append("select id,name,Permission,Remark ");
			strSql.Append(" FROM auth_group ");
			// strWhere must not be null, since Trim is called on it; blank or whitespace text
			// returns every row, and anything else is appended after " where " unchanged.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}


        /// <summary>
        /// 初始化表
        /// </summary>
        public void InitTable()
        {
            StringBuilder strSql = new StringBuilder();
            // With no where clause this removes every row of auth_group, and the result of
            // ExecuteSql is ignored.
            strSql.Append("delete from auth_group");

            DbHelperOleDb.ExecuteSql(strSql.ToString());
        }

		#endregion  BasicMethod
	}
}
