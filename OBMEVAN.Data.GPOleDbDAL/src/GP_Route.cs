/*
 * Reads and writes rows of the GP_Route table through the static DbHelperOleDb helper,
 * implementing IGP_Route. Single-row lookups and writes bind every value as an OleDb parameter,
 * matched to placeholders by position. GetList and DeleteList place text into the SQL itself.
 * GetModel runs GetList with a caller's where clause and hands the first row to DataConvert, which
 * builds a GP_Route model. The class holds no fields, so calls can come in any order.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Data.GPOleDbDAL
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
		/// <param name="RouteID">生产路线标识</param>
		/// <returns>布尔值</returns>
		public bool Exists(int RouteID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Route ");
			// The count of rows with that RouteID goes to DbHelperOleDb.Exists, whose bool is
			// returned unchanged.
			strSql.Append("where RouteID=@RouteID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@RouteID", OleDbType.Integer,4)			};
			parameters[0].Value = RouteID;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 取得最大ID
		/// </summary>
		/// <returns></returns>
		public int GetMaxID()
		{
			// Passes the RouteID column and GP_Route table names to the helper and returns its int
			// as is.
			return DbHelperOleDb.GetMaxID("RouteID", "GP_Route"); 
		}

		/// <summary>
		/// 取得路线ID
		/// </summary>
		/// <param name="Field">搜索字段</param>
		/// <param name="Value">搜索字段的值</param>
		/// <returns></returns>
		public int GetID(string Field, string Value)
		{            
            StringBuilder strSql = new StringBuilder();
			strSql.Append("select RouteID from GP_Route ");
			// Field goes into the SQL text as a column name and must name a GP_Route column; Value
			// is bound as a VarChar parameter whatever that column's type.
			strSql.Append("where "+ Field +"=@Value");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Value", OleDbType.VarChar)};
			parameters[0].Value = Value;

			return DbHelperOleDb.GetID(strSql.ToString(),parameters); 
		}

		/// <summary>
		/// 增加一条GP_Route数据
		/// </summary>
		/// <param name="model">GP生产路线</param>
		public bool Add(OBMEVAN.Data.GPModel.GP_Route model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GP_Route(");
			// RouteID is absent from the column list, so Add never writes the model's RouteID.
			strSql.Append("RouteName,Tags,Events,Intervals,Errors,");
			strSql.Append("RoundMin,BeforeMin,AfterMin,Style,IsBatch,IsGroup)");
			strSql.Append(" values (");
			strSql.Append("@RouteName,@Tags,@Events,@Intervals,@Errors,");
			strSql.Append("@RoundMin,@BeforeMin,@AfterMin,@Style,@IsBatch,@IsGroup)");
			// OleDb binds by position, so this array follows the placeholder order of the VALUES
			// list; the sizes, such as 24 for RouteName and 8000 for Tags, set each parameter's
			// declared length.
			OleDbParameter[] parameters = {
					new OleDbParameter("@RouteName", OleDbType.VarChar,24),
					new OleDbParameter("@Tags", OleDbType.VarChar,8000),
					new OleDbParameter("@Events", OleDbType.VarChar,1024),
					new OleDbParameter("@Intervals", OleDbType.VarChar,8000),
					new OleDbParameter("@Errors", OleDbType.VarChar,8000),
					new OleDbParameter("@RoundMin", OleDbType.Integer,4),
					new OleDbParameter("@BeforeMin", OleDbType.Integer,4),
					new OleDbParameter("@AfterMin", OleDbType.Integer,4),
					new OleDbParameter("@Style", OleDbType.Integer,4),
					new OleDbParameter("@IsBatch", OleDbType.Boolean),
					new OleDbParameter("@IsGroup", OleDbType.Boolean)};
			parameters[0].Value = model.RouteName;
			parameters[1].Value = model.Tags;
			parameters[2].Value = model.Events;
			parameters[3].Value = model.Intervals;
			parameters[4].Value = model.Errors;
			parameters[5].Value = model.RoundMin;
			parameters[6].Value = model.BeforeMin;
			parameters[7].Value = model.AfterMin;
			parameters[8].Value = model.Style;
			parameters[9].Value = model.IsBatch;
			parameters[10].Value = model.IsGroup;

			// Unlike DepartmentsDal.Add, this reduces the helper's int to a bool: true only when
			// it is positive.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}
		/// <summary>
		/// 更新一条GP_Route数据
		/// </summary>
		/// <param name="model">GP生产路线</param>
		public bool Update(OBMEVAN.Data.GPModel.GP_Route model)
		{
			StringBuilder strSql=new StringBuilder();
			// Every column except RouteID is overwritten from the model; RouteID only selects the
			// row.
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
			strSql.Append("where RouteID=@RouteID");
			// RouteID is last in the array because its placeholder is last in the text, in the
			// WHERE clause.
			OleDbParameter[] parameters = {
					new OleDbParameter("@RouteName", OleDbType.VarChar,24),
					new OleDbParameter("@Tags", OleDbType.VarChar,8000),
					new OleDbParameter("@Events", OleDbType.VarChar,1024),
					new OleDbParameter("@Intervals", OleDbType.VarChar,8000),
					new OleDbParameter("@Errors", OleDbType.VarChar,8000),
					new OleDbParameter("@RoundMin", OleDbType.Integer,4),
					new OleDbParameter("@BeforeMin", OleDbType.Integer,4),
					new OleDbParameter("@AfterMin", OleDbType.Integer,4),
					new OleDbParameter("@Style", OleDbType.Integer,4),
					new OleDbParameter("@IsBatch", OleDbType.Boolean),
					new OleDbParameter("@IsGroup", OleDbType.Boolean),
					new OleDbParameter("@RouteID", OleDbType.Integer,4)};
			parameters[0].Value = model.RouteName;
			parameters[1].Value = model.Tags;
			parameters[2].Value = model.Events;
			parameters[3].Value = model.Intervals;
			parameters[4].Value = model.Errors;
			parameters[5].Value = model.RoundMin;
			parameters[6].Value = model.BeforeMin;
			parameters[7].Value = model.AfterMin;
			parameters[8].Value = model.Style;
			parameters[9].Value = model.IsBatch;
			parameters[10].Value = model.IsGroup;
			parameters[11].Value = model.RouteID;

			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 删除一条GP_Route数据
		/// </summary>
		public bool Delete(int RouteID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Route ");
			strSql.Append("where RouteID=@RouteID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@RouteID", OleDbType.Integer,4)			};
			parameters[0].Value = RouteID;

			// False when the helper returns zero or less.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}
		/// <summary>
		/// 批量删除GP_Route数据
		/// </summary>
		public bool DeleteList(string RouteIDlist )
		{
			// Keeps only pieces that parse as integers after trimming, so "4,,a, 9" becomes "4,9";
			// a null list counts as empty.
			StringBuilder ids=new StringBuilder();
			foreach(string item in (RouteIDlist ?? "").Split(','))
			{
				int id;
				if(int.TryParse(item.Trim(), out id))
				{
					if(ids.Length > 0) ids.Append(",");
					ids.Append(id);
				}
			}
			// When no id is valid, no SQL is run and false is returned.
			if(ids.Length == 0)
			{
				return false;
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Route ");
			strSql.Append("where RouteID in ("+ids.ToString() + ")");
			return DbHelperOleDb.ExecuteSql(strSql.ToString())>0;
		}


		/// <summary>
		/// 获得GP_Route数据列表
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>数据集</returns>
        public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("Select RouteID,RouteName,Tags,Events,Intervals,Errors,");
            strSql.Append("RoundMin,BeforeMin,AfterMin,Style,IsBatch,IsGroup ");
            strSql.Append("FROM GP_Route ");
			// strWhere must be non-null because Trim is called; blank text returns every row, and
			// other text is appended as SQL after "where".
			if(strWhere.Trim()!="")
			{
				strSql.Append("where "+ strWhere);
			}
            return DbHelperOleDb.Query(strSql.ToString());
		}

        /// <summary>
        /// 得到GP_Route对象实体
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>GP生产路线</returns>
        public OBMEVAN.Data.GPModel.GP_Route GetModel(string strWhere)
        {
            // The caller supplies the whole where clause; when several rows match, only the first
            // in the returned table is converted, and no match gives null.
            DataSet ds = GetList(strWhere);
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
		/// <param name="dr"></param>
		/// <returns></returns>
        public OBMEVAN.Data.GPModel.GP_Route DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.GP_Route model = new OBMEVAN.Data.GPModel.GP_Route();
			// Each column is copied only when its text is non-empty; DBNull's ToString is empty,
			// so NULL columns keep the model's defaults, while non-empty text that does not parse
			// throws.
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
				// A Boolean column's ToString gives "True" or "False", which bool.Parse accepts; a
				// column holding other text, such as "0" or "1", makes it throw.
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
