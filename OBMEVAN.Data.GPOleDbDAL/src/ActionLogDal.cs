/*
 * Reads and writes rows of the action_log table through OLE DB and maps each row to and from an
 * ActionLog model. Single-row writes build parameterized SQL and pass it to DbHelperOleDb.
 * GetModel and GetList run plain query text, and GetModel hands the first row to DataConvert. The
 * class holds no fields, so its methods can be called in any order, and each call builds its own
 * command text.
 */
using System;
using System.Data;
using System.Text;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using System.Data.OleDb;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPOleDbDAL
{
    /// <summary>
    /// Implements IActionLog for an OLE DB store, and every database call goes through the static
    /// DbHelperOleDb helper.
    /// </summary>
    public class ActionLogDal : IActionLog
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActionLogDal()
        { }

        /// <summary>
        /// 取得表的最大记录
        /// </summary>
        public int GetMaxId()
        {
            // Passes the key column and table name to the helper, so whatever maximum rule it
            // applies is used for action_log's id column.
            return DbHelperOleDb.GetMaxID("id", "action_log");
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from action_log");
            strSql.Append(" where id=@p_id");
            // OLE DB binds parameters by position rather than by name, so this single parameter
            // lines up with the single placeholder in the query.
            OleDbParameter[] parameters = {					
					new OleDbParameter("@p_id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(ActionLog model)
        {
            // The id column is left out of the insert, so the database must supply it, and the new
            // row's id is not written back into the model.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into action_log(");
            strSql.Append("action_time,user_id,content_type_id,object_id,object_repr,action_flag,change_message)");
            strSql.Append(" values (");
			strSql.Append("@p_action_time,@p_user_id,@p_content_type_id,@p_object_id,@p_object_repr,@p_action_flag,@p_change_message)");
            // The order of this array must match the order of the placeholders in the values list,
            // because OLE DB binds by position; object_repr and change_message are declared with a
            // size of 50.
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_action_time", OleDbType.Date),
					new OleDbParameter("@p_user_id", OleDbType.Integer,4),
					new OleDbParameter("@p_content_type_id", OleDbType.Integer,4),
					new OleDbParameter("@p_object_id", OleDbType.Integer,4),
					new OleDbParameter("@p_object_repr", OleDbType.VarChar,50),
					new OleDbParameter("@p_action_flag", OleDbType.Integer,4),
					new OleDbParameter("@p_change_message", OleDbType.VarChar,50)};
			parameters[0].Value = model.action_time;
			parameters[1].Value = model.user_id;
			parameters[2].Value = model.content_type_id;
			parameters[3].Value = model.object_id;
			parameters[4].Value = model.object_repr;
			parameters[5].Value = model.action_flag;
			parameters[6].Value = model.change_message;


            // Returns the helper's result for the insert as it is, not the id of the new row.
            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(ActionLog model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update action_log set ");
			strSql.Append("action_time=@p_action_time,");
			strSql.Append("user_id=@p_user_id,");
			strSql.Append("content_type_id=@p_content_type_id,");
			strSql.Append("object_id=@p_object_id,");
			strSql.Append("object_repr=@p_object_repr,");
			strSql.Append("action_flag=@p_action_flag,");
			strSql.Append("change_message=@p_change_message");
			strSql.Append(" where id=@p_id");
            // @p_id is last because its placeholder comes last, in the where clause, after the
            // seven set assignments.
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_action_time", OleDbType.Date),
					new OleDbParameter("@p_user_id", OleDbType.Integer,4),
					new OleDbParameter("@p_content_type_id", OleDbType.Integer,4),
					new OleDbParameter("@p_object_id", OleDbType.Integer,4),
					new OleDbParameter("@p_object_repr", OleDbType.VarChar,50),
					new OleDbParameter("@p_action_flag", OleDbType.Integer,4),
					new OleDbParameter("@p_change_message", OleDbType.VarChar,50),
					new OleDbParameter("@p_id", OleDbType.Integer,4)};
			parameters[0].Value = model.action_time;
			parameters[1].Value = model.user_id;
			parameters[2].Value = model.content_type_id;
			parameters[3].Value = model.object_id;
			parameters[4].Value = model.object_repr;
			parameters[5].Value = model.action_flag;
			parameters[6].Value = model.change_message;
			parameters[7].Value = model.id;

            // If no row has model.id, no rows change and the method returns false rather than
            // throwing.
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from action_log ");
            strSql.Append(" where id=@p_id");
            OleDbParameter[] parameters = {					
					new OleDbParameter("@p_id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            // Returns true only when a row with this id existed and was removed.
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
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
        public bool DeleteList(string idlist)
        {
            StringBuilder idSql = new StringBuilder();
            // A null list is treated as empty, and the text is split on commas. For example, "3,
            // x,7" yields the parts "3", " x" and "7".
            foreach (string part in (idlist ?? "").Split(','))
            {
                int value;
                // Parts that do not parse as integers are dropped, so in the example " x" is
                // skipped and idSql becomes "3,7".
                if (int.TryParse(part.Trim(), out value))
                {
                    if (idSql.Length > 0)
                    {
                        idSql.Append(",");
                    }
                    idSql.Append(value);
                }
            }
            // If no part parsed, the method returns false without running any SQL.
            if (idSql.Length == 0)
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from action_log ");
            // Only the integers rebuilt above reach this text, so the example produces "where id
            // in (3,7)".
            strSql.Append(" where id in (" + idSql.ToString() + ")  ");
            int rows = DbHelperOleDb.ExecuteSql(strSql.ToString());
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
        /// 数据条数转换为实体
        /// </summary>
        public ActionLog DataConvert(DataRow dr)
        {
            ActionLog model = new ActionLog();
            // A DBNull column turns into an empty string through ToString, so missing values are
            // skipped and the model keeps its default, such as 0 for the int fields.
            if (dr["id"] != null && dr["id"].ToString() != "")
            {
                // Goes through a string and int.Parse, so a column value that is not in integer
                // form makes this throw.
                model.id = int.Parse(dr["id"].ToString());
            }
            if (dr["action_time"] != null && dr["action_time"].ToString() != "")
            {
                // DateTime.Parse uses the current culture on the string form of the value.
                model.action_time = DateTime.Parse(dr["action_time"].ToString());
            }
            if (dr["user_id"] != null && dr["user_id"].ToString() != "")
            {
                model.user_id = int.Parse(dr["user_id"].ToString());
            }
            if (dr["content_type_id"] != null && dr["content_type_id"].ToString() != "")
            {
                model.content_type_id = int.Parse(dr["content_type_id"].ToString());
            }
            if (dr["object_id"] != null && dr["object_id"].ToString() != "")
            {
                model.object_id = int.Parse(dr["object_id"].ToString());
            }
            if (dr["object_repr"] != null && dr["object_repr"].ToString() != "")
            {
                model.object_repr = dr["object_repr"].ToString();
            }
            if (dr["action_flag"] != null && dr["action_flag"].ToString() != "")
            {
                model.action_flag = int.Parse(dr["action_flag"].ToString());
            }
            if (dr["change_message"] != null && dr["change_message"].ToString() != "")
            {
                model.change_message = dr["change_message"].ToString();
            }
            return model;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public ActionLog GetModel(int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  ");
            strSql.Append(" id,action_time,user_id,content_type_id,object_id,object_repr,action_flag,change_message ");
            strSql.Append(" from action_log ");
            // id is an int, so its decimal digits are appended straight into the query text
            // instead of being bound as a parameter.
            strSql.Append(" where id=" + id);
            DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            // Returns null when the query yields no DataSet, no table or no row, and otherwise
            // maps only the first row.
            if (ds != null)
            {
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return DataConvert(ds.Tables[0].Rows[0]);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,action_time,");
            strSql.Append("user_id,content_type_id,object_id,object_repr,action_flag,change_message ");
            strSql.Append(" FROM action_log ");
            // strWhere must not be null, because Trim is called on it. An empty or whitespace
            // value means no filter, and any other text is appended after "where" exactly as the
            // caller wrote it.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Rows come back newest first by action_time.
            strSql.Append(" order by action_time desc  ");
            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 初始化成新的表数据(主要系统安装时，可以用此方法清除临时表中的演示数据)
        /// </summary>
        public void InitTable()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from action_log");
            // Removes every row in action_log with no condition, and the helper's result is
            // discarded.
            DbHelperOleDb.ExecuteSql(strSql.ToString());
        }

    }
}
