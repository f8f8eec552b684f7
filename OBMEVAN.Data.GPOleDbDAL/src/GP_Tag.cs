/*
 * Reads and writes rows of the GP_Tag table through OLE DB and implements IGP_Tag on top of the
 * DbHelperOleDb helpers. Each method builds its SQL text in a StringBuilder, binds values as
 * OleDbParameter objects where it uses them, and hands both to a helper call. Reads flow from
 * GetList to GetModel, which passes the first row to DataConvert to fill a model. The class keeps
 * no fields, so calls need no particular order.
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
	/// 数据访问类:GP_Tag
	/// </summary>
	public class GP_Tag:IGP_Tag
	{
		public GP_Tag()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int TagID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Tag ");
			strSql.Append("where TagID=@TagID");
			// OLE DB binds parameters by position rather than by name, so this array must follow
			// the order of the placeholders in the SQL.
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagID", OleDbType.Integer,4)			};
			parameters[0].Value = TagID;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}
		
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID()
        {
		    return DbHelperOleDb.GetMaxID("TagID", "GP_Tag"); 
		}
		
		/// <summary>
		/// 按字段获取标签标识序号
		/// </summary>
		/// <param name="Field">字段名称</param>
		/// <param name="Value">比较值</param>
		/// <returns></returns>
		public int GetID(string Field, string Value)
        {
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select TagID from GP_Tag ");
			// The field name cannot be passed as a parameter, so it is wrapped in brackets with
			// any "]" doubled; for example, a]b becomes [a]]b]. A null field becomes the empty
			// name [].
			strSql.Append(string.Format("where [{0}]=@Value",(Field ?? "").Replace("]", "]]")));
			OleDbParameter[] parameters = {
					new OleDbParameter("@Value", OleDbType.VarChar)			};
			parameters[0].Value = Value;

			return DbHelperOleDb.GetID(strSql.ToString(),parameters);
        }
		
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_Tag model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GP_Tag(TagName,TagSN,Style,Active) ");
			strSql.Append("values (@TagName,@TagSN,@Style,@Active) ");
			// Each parameter's index matches the order of the columns in the insert list. The
			// lengths cap TagName at 48 and TagSN at 24.
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagName", OleDbType.VarChar,48),
					new OleDbParameter("@TagSN", OleDbType.VarChar,24),
					new OleDbParameter("@Style", OleDbType.Integer,4),
					new OleDbParameter("@Active", OleDbType.Boolean,1)};
			parameters[0].Value = model.TagName;
			parameters[1].Value = model.TagSN;
			parameters[2].Value = model.Style;
			parameters[3].Value = model.Active;

			// Success means the helper reported at least one affected row.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters)>0;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_Tag model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GP_Tag set ");
			strSql.Append("TagName=@TagName,");
			strSql.Append("TagSN=@TagSN,");
			strSql.Append("Style=@Style,");
			strSql.Append("Active=@Active ");
			strSql.Append("where TagID=@TagID");
			// TagID comes last because its placeholder is the last one in the SQL, and OLE DB
			// matches parameters by position.
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagName", OleDbType.VarChar,48),
					new OleDbParameter("@TagSN", OleDbType.VarChar,24),
					new OleDbParameter("@Style", OleDbType.Integer,4),
					new OleDbParameter("@Active", OleDbType.Boolean,1),
					new OleDbParameter("@TagID", OleDbType.Integer,4)};
			parameters[0].Value = model.TagName;
			parameters[1].Value = model.TagSN;
			parameters[2].Value = model.Style;
			parameters[3].Value = model.Active;
			parameters[4].Value = model.TagID;

			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters)>0;
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		public bool Delete(int TagID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Tag ");
			strSql.Append("where TagID=@TagID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@TagID", OleDbType.Integer,4)			};
			parameters[0].Value = TagID;

			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters)>0;
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string TagIDList )
		{
			// Only parts that parse as integers are kept, so the text is rebuilt from numbers
			// alone. For example, "1, x,3" gives "1,3", since the spaces are trimmed and "x" is
			// dropped.
			StringBuilder ids = new StringBuilder();
			foreach (string part in (TagIDList ?? "").Split(','))
			{
				int value;
				if (int.TryParse(part.Trim(), out value))
				{
					if (ids.Length > 0)
					{
						ids.Append(",");
					}
					ids.Append(value);
				}
			}
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_Tag ");
			strSql.Append("where TagID in ("+ids + ") ");
			// The ID list is already written into the SQL text, so this call passes no parameters.
			return DbHelperOleDb.ExecuteSql(strSql.ToString())>0;
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select TagID,TagSN,TagName,Style,Active ");
			strSql.Append("FROM GP_Tag ");
			if(strWhere.Trim()!="")
			{
				// strWhere is appended exactly as given after "Where".
				strSql.Append("Where " + strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}
		
		/// <summary>
		/// 获得查询实体
		/// </summary>
		/// <returns></returns>
		public OBMEVAN.Data.GPModel.GP_Tag GetModel(string strWhere)
        {
			// Only the first row that matches is used; any further matches are ignored.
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
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Tag DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.GP_Tag model = new OBMEVAN.Data.GPModel.GP_Tag();
            // The indexer returns DBNull rather than null for a database null. DBNull converts to
            // an empty string, so the "" check is what skips nulls and leaves the model's own
            // value in place.
            if (dr["TagID"] != null && dr["TagID"].ToString() != "")
            {
                model.TagID = int.Parse(dr["TagID"].ToString());
            }
            if (dr["TagName"] != null && dr["TagName"].ToString() != "")
            {
                model.TagName = dr["TagName"].ToString();
            }
            // A database null arrives as DBNull, whose string form is empty, so a null TagSN
            // becomes "" on this branch too.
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
            // Active is true only for the text "1" or a case-insensitive "true"; a database null
            // or any other value gives false.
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
		
		#endregion  BasicMethod
	}
}
