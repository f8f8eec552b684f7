/*
 * Reads and writes rows of the GP_Tag table through DbHelperSQL and maps them to and from the
 * GPModel GP_Tag entity. Single-row methods bind typed SqlParameters, while DeleteList and GetList
 * build their statements from caller-supplied text. GetModel runs GetList and hands the first row
 * to DataConvert, which is public so rows from other queries with the same columns can be
 * converted too. Add, Update and Delete report true when DbHelperSQL reports more than zero
 * affected rows.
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
	/// 数据访问类:GP_Tag
	/// </summary>
	public class GP_Tag : IGP_Tag
	{
		public GP_Tag()
		{ }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TagID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from GP_Tag ");
			strSql.Append("where TagID=@TagID");
			SqlParameter[] parameters = {
					new SqlParameter("@TagID", SqlDbType.Int,4)			};
			parameters[0].Value = TagID;

			return DbHelperSQL.Exists(strSql.ToString(), parameters);
		}
		public int GetMaxID()
		{
			return DbHelperSQL.GetMaxID("TagID", "GP_Tag");
		}
		public int GetID(string Field, string Value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select TagID from GP_Tag ");
			strSql.Append(string.Format("where {0}=@Value", Field));
			SqlParameter[] parameters = {
					new SqlParameter("@Value", SqlDbType.VarChar)			};
			parameters[0].Value = Value;

			return DbHelperSQL.GetID(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_Tag model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into GP_Tag(");
			// TagID is not in the insert column list, so model.TagID is ignored here and the
			// stored TagID is not read back into the model.
			strSql.Append("TagName,TagSN,Style,Active)");
			strSql.Append(" values (");
			strSql.Append("@TagName,@TagSN,@Style,@Active) ");
			SqlParameter[] parameters = {
					new SqlParameter("@TagName", SqlDbType.VarChar,48),
					new SqlParameter("@TagSN", SqlDbType.VarChar,24),
					new SqlParameter("@Style", SqlDbType.Int,4),
					new SqlParameter("@Active", SqlDbType.Bit,1)};
			parameters[0].Value = model.TagName;
			parameters[1].Value = model.TagSN;
			parameters[2].Value = model.Style;
			parameters[3].Value = model.Active;

			return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_Tag model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update GP_Tag set ");
			strSql.Append("TagName=@TagName,");
			strSql.Append("TagSN=@TagSN,");
			strSql.Append("Style=@Style,");
			strSql.Append("Active=@Active ");
			// Parameters are matched by index, so the TagID parameter must stay last in the array
			// to line up with parameters[4] below.
			strSql.Append("where TagID=@TagID");
			SqlParameter[] parameters = {
					new SqlParameter("@TagName", SqlDbType.VarChar,48),
					new SqlParameter("@TagSN", SqlDbType.VarChar,24),
					new SqlParameter("@Style", SqlDbType.Int,4),
					new SqlParameter("@Active", SqlDbType.Bit,1),
					new SqlParameter("@TagID", SqlDbType.Int,4)};
			parameters[0].Value = model.TagName;
			parameters[1].Value = model.TagSN;
			parameters[2].Value = model.Style;
			parameters[3].Value = model.Active;
			// model.TagID only picks the row; all four other columns are overwritten, so every
			// model field must be filled before calling Update.
			parameters[4].Value = model.TagID;

			return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int TagID)
		{

			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from GP_Tag ");
			strSql.Append("where TagID=@TagID");
			SqlParameter[] parameters = {
					new SqlParameter("@TagID", SqlDbType.Int,4)			};
			parameters[0].Value = TagID;

			// Returns false when the reported count is zero, such as when no row has that TagID.
			return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TagIDList)
		{
			// TagIDList is a comma-separated list written straight into the IN clause, e.g.
			// "3,7,9" gives "where TagID in (3,7,9)".
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from GP_Tag ");
			strSql.Append("where TagID in (" + TagIDList + ") ");
			return DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select TagID,TagSN,TagName,Style,Active ");
			strSql.Append("FROM GP_Tag ");
			// strWhere must not be null because Trim is called on it; an empty or whitespace-only
			// value selects every row. A condition is passed without the leading "where".
			if (strWhere.Trim() != "")
			{
				strSql.Append("Where " + strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
   
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_Tag GetModel(string strWhere)
		{
			DataSet ds = GetList(strWhere);
			// Null is returned when no table or no row comes back; if several rows match, only the
			// first is converted.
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
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_Tag DataConvert(DataRow dr)
		{
			OBMEVAN.Data.GPModel.GP_Tag model = new OBMEVAN.Data.GPModel.GP_Tag();
			// A DBNull value turns into an empty string, so this check skips it and leaves TagID
			// at its default.
			if (dr["TagID"] != null && dr["TagID"].ToString() != "")
			{
				model.TagID = int.Parse(dr["TagID"].ToString());
			}
			if (dr["TagName"] != null && dr["TagName"].ToString() != "")
			{
				model.TagName = dr["TagName"].ToString();
			}
			// DBNull is not null here, so a DBNull TagSN still takes this branch and becomes an
			// empty string through ToString.
			if (dr["TagSN"] != null)
			{
				model.TagSN = dr["TagSN"].ToString();
			}
			else
			{
				model.TagSN = string.Empty;
			}
			if (dr["Style"] != null && dr["Style"].ToString() != "")
			{
				model.Style = int.Parse(dr["Style"].ToString());
			}
			// A bit column usually turns into "True", which the lower-case comparison accepts;
			// "0", "False" or DBNull all give false.
			if ((dr["Active"].ToString() == "1") || (dr["Active"].ToString().ToLower() == "true"))
			{
				model.Active = true;
			}
			else
			{
				model.Active = false;
			}
			return model;
		}
	}
}
