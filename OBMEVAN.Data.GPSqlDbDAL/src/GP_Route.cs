/*
 * Maps rows of the GP_Route table to and from the GPModel GP_Route entity through DbHelperSQL. Add
 * and Update write their own statement text but bind the same twelve-entry parameter array from
 * Parameters. Reads go through GetList, which returns a DataSet. GetModel takes the first row of
 * that DataSet, and DataConvert turns a DataRow into a model, leaving default values for empty
 * columns. Exists, GetMaxID, GetID, Delete and DeleteList each pass one key, one field or one list
 * to a DbHelperSQL or IdList call.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:GP_Route
	/// </summary>
	public class GP_Route:IGP_Route
	{
		public GP_Route()
		{}
		#region IGP_Route成员

		/// <summary>
		/// 判断一个路线是否存在
		/// </summary>
		public bool Exists(int RouteID)
		{
			StringBuilder strSql=new StringBuilder();
			// Counts the rows that have this key, and DbHelperSQL.Exists turns that count into the
			// bool result.
			strSql.Append("select count(1) from GP_Route ");
			strSql.Append("where RouteID=@RouteID");
			SqlParameter[] parameters = {
					new SqlParameter("@RouteID", SqlDbType.Int,4)			};
			parameters[0].Value = RouteID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 取得最大ID
		/// </summary>
		public int GetMaxID()
		{
			return DbHelperSQL.GetMaxID("RouteID", "GP_Route");
		}

		/// <summary>
		/// 取得路线ID
		/// </summary>
		/// <param name="Field">搜索字段</param>
		/// <param name="Value">搜索字段的值</param>
		public int GetID(string Field, string Value)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select RouteID from GP_Route ");
			// Field is placed into the SQL text as a column name, while Value is bound as a
			// VarChar parameter, so Field must name a column of GP_Route.
			strSql.Append(string.Format("where {0}=@Value", Field));
			SqlParameter[] parameters = {
					new SqlParameter("@Value", SqlDbType.VarChar)};
			parameters[0].Value = Value;

			return DbHelperSQL.GetID(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条GP_Route数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_Route model)
		{
			StringBuilder strSql=new StringBuilder();
			// RouteID is not in the column list, so the new row's key comes from the table itself.
			// The model's RouteID is bound by Parameters but is not used by this insert.
			strSql.Append("insert into GP_Route(");
			strSql.Append("RouteName,Tags,Events,Intervals,Errors,");
			strSql.Append("RoundMin,BeforeMin,AfterMin,Style,IsBatch,IsGroup)");
			strSql.Append(" values (");
			strSql.Append("@RouteName,@Tags,@Events,@Intervals,@Errors,");
			strSql.Append("@RoundMin,@BeforeMin,@AfterMin,@Style,@IsBatch,@IsGroup)");

			// Returns true when at least one row was affected.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model)) > 0;
		}

		/// <summary>
		/// 更新一条GP_Route数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_Route model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GP_Route set ");
			strSql.Append("RouteName=@RouteName,");
			strSql.Append("Tags=@Tags,");
			strSql.Append("Events=@Events,");
			strSql.Append("Intervals=@Intervals,");
			strSql.Append("Errors=@Errors,");
			strSql.Append("RoundMin=@RoundMin,");
			strSql.Append("BeforeMin=@BeforeMin,");
			strSql.Append("AfterMin=@AfterMin,");
			strSql.Append("Style=@Style,");
			strSql.Append("IsBatch=@IsBatch,");
			strSql.Append("IsGroup=@IsGroup ");
			// Rows are matched on model.RouteID, so an ID with no row gives zero affected rows and
			// a false result.
			strSql.Append("where RouteID=@RouteID");

			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model)) > 0;
		}

		/// <summary>
		/// 新增和更新共用的参数
		/// </summary>
		private static SqlParameter[] Parameters(OBMEVAN.Data.GPModel.GP_Route model)
		{
			// The values below are set by index, so this list and those assignments must stay in
			// the same order. The sizes limit the VarChar lengths, for example 24 for RouteName.
			SqlParameter[] parameters = {
					new SqlParameter("@RouteName", SqlDbType.VarChar,24),
					new SqlParameter("@Tags", SqlDbType.VarChar,8000),
					new SqlParameter("@Events", SqlDbType.VarChar,1024),
					new SqlParameter("@Intervals", SqlDbType.VarChar,8000),
					new SqlParameter("@Errors", SqlDbType.VarChar,8000),
					new SqlParameter("@RoundMin", SqlDbType.Int,4),
					new SqlParameter("@BeforeMin", SqlDbType.Int,4),
					new SqlParameter("@AfterMin", SqlDbType.Int,4),
					new SqlParameter("@Style", SqlDbType.Int,4),
					new SqlParameter("@IsBatch", SqlDbType.Bit,1),
					new SqlParameter("@IsGroup", SqlDbType.Bit,1),
					new SqlParameter("@RouteID", SqlDbType.Int,4)};
			// A null string becomes DBNull so the column stores NULL. A null Value would leave the
			// parameter unsupplied.
			parameters[0].Value = (object)model.RouteName ?? DBNull.Value;
			parameters[1].Value = (object)model.Tags ?? DBNull.Value;
			parameters[2].Value = (object)model.Events ?? DBNull.Value;
			parameters[3].Value = (object)model.Intervals ?? DBNull.Value;
			parameters[4].Value = (object)model.Errors ?? DBNull.Value;
			parameters[5].Value = model.RoundMin;
			parameters[6].Value = model.BeforeMin;
			parameters[7].Value = model.AfterMin;
			parameters[8].Value = model.Style;
			parameters[9].Value = model.IsBatch;
			parameters[10].Value = model.IsGroup;
			// @RouteID is used only by Update's where clause.
			parameters[11].Value = model.RouteID;
			return parameters;
		}

		/// <summary>
		/// 删除一条GP_Route数据
		/// </summary>
		public bool Delete(int RouteID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Route ");
			strSql.Append("where RouteID=@RouteID");
			SqlParameter[] parameters = {
					new SqlParameter("@RouteID", SqlDbType.Int,4)			};
			parameters[0].Value = RouteID;

			// True only when a row with this key was removed.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 批量删除GP_Route数据
		/// </summary>
		public bool DeleteList(string RouteIDlist )
		{
			// The list string is passed through unchanged with the table and key column names.
			return IdList.Delete("GP_Route", "RouteID", RouteIDlist);
		}

		/// <summary>
		/// 获得GP_Route数据列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select RouteID,RouteName,Tags,Events,Intervals,Errors,");
			strSql.Append("RoundMin,BeforeMin,AfterMin,Style,IsBatch,IsGroup ");
			strSql.Append("FROM GP_Route ");
			// strWhere is trimmed only for the emptiness test, and a null strWhere throws here.
			if(strWhere.Trim()!="")
			{
				// The condition is appended as given, so it must be valid SQL over GP_Route
				// columns.
				strSql.Append("where "+ strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 得到GP_Route对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_Route GetModel(string strWhere)
		{
			DataSet ds = GetList(strWhere);
			// Only the first row is used, and GetList has no ORDER BY, so several matches give no
			// fixed choice. No match returns null.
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
		/// 数据转化
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_Route DataConvert(DataRow dr)
		{
			OBMEVAN.Data.GPModel.GP_Route model = new OBMEVAN.Data.GPModel.GP_Route();
			// DBNull converts to an empty string, so NULL columns keep the model's defaults. Each
			// named column must exist in the row's table, or the indexer throws.
			if(dr["RouteID"]!=null && dr["RouteID"].ToString()!="")
			{
				model.RouteID=int.Parse(dr["RouteID"].ToString());
			}
			if(dr["RouteName"]!=null && dr["RouteName"].ToString()!="")
			{
				model.RouteName=dr["RouteName"].ToString();
			}
			if(dr["Tags"]!=null && dr["Tags"].ToString()!="")
			{
				model.Tags=dr["Tags"].ToString();
			}
			if(dr["Events"]!=null && dr["Events"].ToString()!="")
			{
				model.Events=dr["Events"].ToString();
			}
			if(dr["Intervals"]!=null && dr["Intervals"].ToString()!="")
			{
				model.Intervals=dr["Intervals"].ToString();
			}
			if(dr["Errors"]!=null && dr["Errors"].ToString()!="")
			{
				model.Errors=dr["Errors"].ToString();
			}
			if(dr["RoundMin"]!=null && dr["RoundMin"].ToString()!="")
			{
				model.RoundMin=int.Parse(dr["RoundMin"].ToString());
			}
			if(dr["BeforeMin"]!=null && dr["BeforeMin"].ToString()!="")
			{
				model.BeforeMin=int.Parse(dr["BeforeMin"].ToString());
			}
			if(dr["AfterMin"]!=null && dr["AfterMin"].ToString()!="")
			{
				model.AfterMin=int.Parse(dr["AfterMin"].ToString());
			}
			if(dr["Style"]!=null && dr["Style"].ToString()!="")
			{
				model.Style=int.Parse(dr["Style"].ToString());
			}
			if(dr["IsBatch"]!=null && dr["IsBatch"].ToString()!="")
			{
				// Bit columns arrive as Boolean values whose text, "True" or "False", is accepted
				// by bool.Parse.
				model.IsBatch=bool.Parse(dr["IsBatch"].ToString());
			}
			if(dr["IsGroup"]!=null && dr["IsGroup"].ToString()!="")
			{
				model.IsGroup=bool.Parse(dr["IsGroup"].ToString());
			}
			return model;
		}

		#endregion  成员方法
	}
}
