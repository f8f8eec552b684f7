/*
 * Reads and writes rows of the auth_group table as AuthGroup models through the static DbHelperSQL
 * helpers. Each method builds its SQL text with a StringBuilder, binds values as SqlParameter
 * objects where it uses them, and passes both to a DbHelperSQL call. Read methods get DataSets
 * back, and DataConvert turns a DataRow into a model. The class keeps no state, so its methods can
 * be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;//Please add references
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:AuthGroupDal
	/// </summary>
	public class AuthGroupDal:IAuthGroup
	{
		public AuthGroupDal()
		{}

        /// <summary>
        /// 获取最大的ID
        /// </summary>
        public int GetMaxId()
        {
            // Gets the largest value in the id column of auth_group from DbHelperSQL.GetMaxID.
            return DbHelperSQL.GetMaxID("id", "auth_group"); 
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) filtered on one id; DbHelperSQL.Exists turns the count into the bool
			// result.
			strSql.Append("select count(1) from auth_group");
			strSql.Append(" where id=@p_id");
			SqlParameter[] parameters = {
					new SqlParameter("@p_id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

        /// <summary>
        /// 根据字段取ID
        /// </summary>
        public int GetID(string Field, string Value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id from auth_group ");
            // The column name is put inside square brackets, and every ] in it is doubled so the
            // name stays within them: "a]b" becomes [a]]b]. A null Field becomes an empty name,
            // [].
            strSql.Append(string.Format("where [{0}]=@Value", (Field ?? string.Empty).Replace("]", "]]")));
            SqlParameter[] parameters = {
					new SqlParameter("@Value", SqlDbType.VarChar)			};
            // The value is bound as VarChar with no size given.
            parameters[0].Value = Value;

            return DbHelperSQL.GetID(strSql.ToString(), parameters);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OBMEVAN.Data.GPModel.AuthGroup model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into auth_group(");
			// id is not in the insert list, so its value comes from the database.
			strSql.Append("name,Permission,Remark)");
			strSql.Append(" values (");
			strSql.Append("@p_name,@p_Permission,@p_Remark)");
			SqlParameter[] parameters = {
					new SqlParameter("@p_name", SqlDbType.VarChar,50),
					new SqlParameter("@p_Permission", SqlDbType.VarChar),
					new SqlParameter("@p_Remark", SqlDbType.VarChar)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.Permission;
			parameters[2].Value = model.Remark;

			// Returns whatever ExecuteSql returns; Update and Delete treat that value as a count
			// of affected rows.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.AuthGroup model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update auth_group set ");
			strSql.Append("name=@p_name,");
			strSql.Append("Permission=@p_Permission,");
			strSql.Append("Remark=@p_Remark");
			strSql.Append(" where id=@p_id");
			SqlParameter[] parameters = {
					new SqlParameter("@p_name", SqlDbType.VarChar,50),
					new SqlParameter("@p_Permission", SqlDbType.VarChar),
					new SqlParameter("@p_Remark", SqlDbType.VarChar),
					new SqlParameter("@p_id", SqlDbType.Int,4)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.Permission;
			parameters[2].Value = model.Remark;
			// id is used only in the where clause, and all three other columns are overwritten
			// from the model.
			parameters[3].Value = model.id;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// True when at least one row changed; an id that matches no row gives false.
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
			SqlParameter[] parameters = {
					new SqlParameter("@p_id", SqlDbType.Int,4)
			};
			parameters[0].Value = id;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
			// The id list is passed through SafeIntList before it is spliced into the in (...)
			// clause.
			strSql.Append(" where id in ("+SafeIntList(idlist) + ")  ");
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString());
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
		/// 只保留列表中的整数
		/// </summary>
		private static string SafeIntList(string list)
		{
			// A null or empty list is returned unchanged.
			if (string.IsNullOrEmpty(list))
				return list;
			List<string> kept = new List<string>();
			foreach (string part in list.Split(','))
			{
				int n;
				// Each part is trimmed, and parts that are not integers are dropped. Kept values
				// are re-rendered from the parsed int, so " 3, x ,007" becomes "3,7". If no part
				// parses, the result is an empty string.
				if (int.TryParse(part.Trim(), out n))
					kept.Add(n.ToString());
			}
			return string.Join(",", kept);
		}

		#region ==============扩展方法========================
		public OBMEVAN.Data.GPModel.AuthGroup DataConvert(DataRow dr)
		{
            OBMEVAN.Data.GPModel.AuthGroup model = new OBMEVAN.Data.GPModel.AuthGroup();
			
			// A column is copied only when its text is non-empty. DBNull.ToString() gives "", so a
			// SQL NULL leaves the model's default. int.Parse throws if the id text is not an
			// integer.
			if (dr["id"]!=null && dr["id"].ToString()!="")
			{
				model.id=int.Parse(dr["id"].ToString());
			}
			if (dr["name"]!=null && dr["name"].ToString()!="")
			{
				model.name=dr["name"].ToString();
			}
			if (dr["Permission"]!=null && dr["Permission"].ToString()!="")
			{
				model.Permission=dr["Permission"].ToString();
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
		public OBMEVAN.Data.GPModel.AuthGroup GetModel(int id)
		{
	
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" id,name,Permission,Remark ");
			strSql.Append(" from auth_group ");
			// id is an int, so the text added here is only digits with an optional minus sign.
			strSql.Append(" where id="+id+"" );
			DataSet ds=DbHelperSQL.Query(strSql.ToString());
			// Only the first returned row is converted; when there is no row, the result is null.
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
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,name,Permission,Remark ");
            strSql.Append(" FROM auth_group ");
            // strWhere is added verbatim after "where". A blank string returns every row, and a
            // null string throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public void InitTable()
        {
            StringBuilder builder = new StringBuilder();
            // truncate removes every row in auth_group at once.
            builder.Append("truncate table auth_group");
            DbHelperSQL.ExecuteSql(builder.ToString());
        }
		#endregion  ==============扩展方法========================
	}
}
