/*
 * Reads and writes rows of the DEPARTMENTS table through the static DbHelperOleDb helper,
 * implementing IDepartments. Single-row lookups and writes bind their values as OleDb parameters
 * that match placeholders by position. GetList, DeleteList and InitTable put their text straight
 * into the SQL. GetModel builds a where clause for GetList, which joins each department to its
 * parent row to get the parent's name, and DataConvert turns the first returned row into a
 * Departments model. The class holds no fields, so every call builds its SQL afresh and calls may
 * come in any order.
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
    /// 数据访问类:DepartmentsDal
    /// </summary>
    public class DepartmentsDal : IDepartments
    {
        public DepartmentsDal()
        { }
        #region IDepartments成员

        /// <summary>
        /// Passes the DEPTID column and DEPARTMENTS table names to DbHelperOleDb.GetMaxID and
        /// returns its int unchanged.
        /// </summary>
        public int GetMaxId()
        {            
            return DbHelperOleDb.GetMaxID("DEPTID", "DEPARTMENTS");            
        }

        /// <summary>
        /// 取得单位ID
        /// </summary>
        /// <param name="Field">字段名称</param>
        /// <param name="Value">搜索字段的值</param>
        /// <returns></returns>
        public int GetID(string Field, string Value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select DEPTID from DEPARTMENTS ");
            // Field is written into the SQL text as a column name, so it must name a DEPARTMENTS
            // column; only Value travels as a parameter, bound as VarChar whatever that column's
            // type.
            strSql.Append(string.Format("where {0}=@Value", Field));
            OleDbParameter[] parameters = {
					new OleDbParameter("@Value", OleDbType.VarChar)
			};
            parameters[0].Value = Value;

            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int DEPTID)
        {
            StringBuilder strSql = new StringBuilder();
            // The count query goes to DbHelperOleDb.Exists, whose bool is returned as is.
            strSql.Append("select count(1) from DEPARTMENTS");
            strSql.Append(" where DEPTID=@p_DEPTID");
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_DEPTID", OleDbType.Integer,4)			};
            parameters[0].Value = DEPTID;

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsDeptName(string name)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from DEPARTMENTS");
            // Same count query as Exists, keyed on DEPTNAME instead of DEPTID, with the name bound
            // as a VarChar parameter.
            strSql.Append(" where DEPTNAME=@p_DEPTNAME");
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_DEPTNAME", OleDbType.VarChar)			};
            parameters[0].Value = name;

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool ExistsCode(string code)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from DEPARTMENTS");
            // Keyed on the code column; otherwise identical to ExistsDeptName.
            strSql.Append(" where code=@p_code");
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_code", OleDbType.VarChar)			};
            parameters[0].Value = code;

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(OBMEVAN.Data.GPModel.Departments model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into DEPARTMENTS(");
            // DEPTID is not in the column list, so Add never writes the model's DEPTID.
            strSql.Append("DEPTNAME,InheritParentSch,InheritDeptSch,InheritDeptSchClass,AutoSchPlan,InLate,OutEarly,InheritDeptRule,MinAutoSchInterval,RegisterOT,ATT,Holiday,OverTime,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,code,type,invalidate,SUPDEPTID,DefaultSchId");
            strSql.Append(")");
            strSql.Append(" values (");
            strSql.Append("@p_DEPTNAME,@p_InheritParentSch,@p_InheritDeptSch,@p_InheritDeptSchClass,@p_AutoSchPlan,@p_InLate,@p_OutEarly,@p_InheritDeptRule,@p_MinAutoSchInterval,@p_RegisterOT,@p_ATT,@p_Holiday,@p_OverTime,@p_change_operator,@p_change_time,@p_create_operator,@p_create_time,@p_delete_operator,@p_delete_time,@p_status,@p_code,@p_type,@p_invalidate,@p_SUPDEPTID,@p_DefaultSchId");
            strSql.Append(")");
            // OleDb binds parameters by position, not by name, so this array must list them in
            // exactly the order the placeholders appear in the VALUES list; adding a column means
            // adding it at the same index in the column list, the VALUES list, this array and the
            // assignments below.
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_DEPTNAME", OleDbType.VarChar,30),
					new OleDbParameter("@p_InheritParentSch", OleDbType.SmallInt),
					new OleDbParameter("@p_InheritDeptSch", OleDbType.SmallInt),
					new OleDbParameter("@p_InheritDeptSchClass", OleDbType.SmallInt),
					new OleDbParameter("@p_AutoSchPlan", OleDbType.SmallInt),
					new OleDbParameter("@p_InLate", OleDbType.SmallInt),
					new OleDbParameter("@p_OutEarly", OleDbType.SmallInt),
					new OleDbParameter("@p_InheritDeptRule", OleDbType.SmallInt),
					new OleDbParameter("@p_MinAutoSchInterval", OleDbType.Integer,4),
					new OleDbParameter("@p_RegisterOT", OleDbType.SmallInt),
					new OleDbParameter("@p_ATT", OleDbType.SmallInt),
					new OleDbParameter("@p_Holiday", OleDbType.SmallInt),
					new OleDbParameter("@p_OverTime", OleDbType.SmallInt),
					new OleDbParameter("@p_change_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_change_time", OleDbType.Date),
					new OleDbParameter("@p_create_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_create_time", OleDbType.Date),
					new OleDbParameter("@p_delete_operator", OleDbType.VarChar,50),
					new OleDbParameter("@p_delete_time", OleDbType.Date),
					new OleDbParameter("@p_status", OleDbType.Integer,4),
					new OleDbParameter("@p_code", OleDbType.VarChar,50),
					new OleDbParameter("@p_type", OleDbType.VarChar,50),
					new OleDbParameter("@p_invalidate", OleDbType.Date),
					new OleDbParameter("@p_SUPDEPTID", OleDbType.SmallInt),
					new OleDbParameter("@p_DefaultSchId", OleDbType.SmallInt)};
            // Each index matches the array entry above; for example index 23 is SUPDEPTID and
            // index 24 is DefaultSchId, the last two placeholders.
            parameters[0].Value = model.DEPTNAME;
            parameters[1].Value = model.InheritParentSch;
            parameters[2].Value = model.InheritDeptSch;
            parameters[3].Value = model.InheritDeptSchClass;
            parameters[4].Value = model.AutoSchPlan;
            parameters[5].Value = model.InLate;
            parameters[6].Value = model.OutEarly;
            parameters[7].Value = model.InheritDeptRule;
            parameters[8].Value = model.MinAutoSchInterval;
            parameters[9].Value = model.RegisterOT;
            parameters[10].Value = model.ATT;
            parameters[11].Value = model.Holiday;
            parameters[12].Value = model.OverTime;
            parameters[13].Value = model.change_operator;
            parameters[14].Value = model.change_time;
            parameters[15].Value = model.create_operator;
            parameters[16].Value = model.create_time;
            parameters[17].Value = model.delete_operator;
            parameters[18].Value = model.delete_time;
            parameters[19].Value = model.status;
            parameters[20].Value = model.code;
            parameters[21].Value = model.type;
            parameters[22].Value = model.invalidate;
            parameters[23].Value = model.SUPDEPTID;
            parameters[24].Value = model.DefaultSchId;

            // The helper's int is returned unchanged, unlike Update and Delete, which reduce it to
            // a bool.
            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(OBMEVAN.Data.GPModel.Departments model)
        {
            StringBuilder strSql = new StringBuilder();
            // Only DEPTNAME, SUPDEPTID, status, code and type are rewritten; every other column
            // keeps its stored value.
            strSql.Append("update DEPARTMENTS set ");
            strSql.Append("DEPTNAME=@p_DEPTNAME,");
            strSql.Append("SUPDEPTID=@p_SUPDEPTID,");
            strSql.Append("status=@p_status,");
            strSql.Append("code=@p_code,");
            strSql.Append("type=@p_type");
            strSql.Append(" where DEPTID=@p_DEPTID");
            // DEPTID comes last in the array because its placeholder is last in the SQL text, in
            // the WHERE clause, and OleDb binds by position.
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_DEPTNAME", OleDbType.VarChar,30),
					new OleDbParameter("@p_SUPDEPTID", OleDbType.SmallInt),
					new OleDbParameter("@p_status", OleDbType.Integer,4),
					new OleDbParameter("@p_code", OleDbType.VarChar,50),
					new OleDbParameter("@p_type", OleDbType.VarChar,50),
					new OleDbParameter("@p_DEPTID", OleDbType.Integer,4)};
            parameters[0].Value = model.DEPTNAME;
            parameters[1].Value = model.SUPDEPTID;
            parameters[2].Value = model.status;
            parameters[3].Value = model.code;
            parameters[4].Value = model.type;
            parameters[5].Value = model.DEPTID;

            // True when the helper returns a positive number, false for zero or less.
            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        public bool Delete(int DEPTID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from DEPARTMENTS ");
            strSql.Append(" where DEPTID=@p_DEPTID");
            OleDbParameter[] parameters = {
					new OleDbParameter("@p_DEPTID", OleDbType.Integer,4)			};
            parameters[0].Value = DEPTID;

            // Single-row delete by key; false when the helper returns zero or less.
            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string DEPTIDlist)
        {
            // Rebuilds the id list from integers only: each comma-separated piece is trimmed and
            // parsed, and pieces that fail are dropped, so " 3, x,5" becomes "3,5". A null list is
            // treated as empty.
            StringBuilder ids = new StringBuilder();
            foreach (string item in (DEPTIDlist ?? "").Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), out id))
                {
                    if (ids.Length > 0) ids.Append(",");
                    ids.Append(id);
                }
            }
            // When nothing parsed, as with an empty or all-text list, false is returned without
            // running any SQL.
            if (ids.Length == 0)
            {
                return false;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from DEPARTMENTS ");
            // The IN list is the rebuilt text, for example "3,5", not the caller's string.
            strSql.Append(" where DEPTID in (" + ids.ToString() + ")  ");
            return DbHelperOleDb.ExecuteSql(strSql.ToString()) > 0;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.Departments GetModel(int DEPTID)
        {
            // For id 7 this builds the clause "DEPTID=7" and reuses GetList, so the model also
            // gets the parent's name; only the first row is converted, and no row gives null.
            DataSet ds = GetList("DEPTID=" + DEPTID);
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
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The inner select applies the filter to DEPARTMENTS alone, and the outer left join
            // adds the parent row's DEPTNAME as parentName; a department with no matching parent
            // still appears, with parentName null.
            strSql.Append(" select departments.DEPTNAME as parentName, A.* from (select code,DEPTNAME,DEPTID,SUPDEPTID,InheritParentSch,InheritDeptSch,InheritDeptSchClass,AutoSchPlan,InLate,OutEarly,InheritDeptRule,MinAutoSchInterval,RegisterOT,DefaultSchId,ATT,Holiday,OverTime,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,type,invalidate ");
            strSql.Append(" FROM DEPARTMENTS ");
            // strWhere must not be null, since Trim is called on it; an empty or whitespace-only
            // string leaves the inner select unfiltered.
            if (strWhere.Trim() != "")
            {
                // strWhere is spliced in as SQL text inside the subquery, so its column names
                // refer to the unqualified DEPARTMENTS columns listed above.
                strSql.Append(" where " + strWhere);
            }

            strSql.Append(" ) as A left join departments on DEPARTMENTS.DEPTID=A.SUPDEPTID ");
            return DbHelperOleDb.Query(strSql.ToString());
        }

        /// <summary>
        /// 数据转化
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public OBMEVAN.Data.GPModel.Departments DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.Departments model = new OBMEVAN.Data.GPModel.Departments();
            // Each column is copied only when its text is non-empty; a database NULL arrives as
            // DBNull, whose ToString is empty, so NULL columns leave the model's defaults.
            // Non-empty text that does not parse throws.
            if (dr["DEPTID"] != null && dr["DEPTID"].ToString() != "")
            {
                model.DEPTID = int.Parse(dr["DEPTID"].ToString());
            }
            if (dr["DEPTNAME"] != null && dr["DEPTNAME"].ToString() != "")
            {
                model.DEPTNAME = dr["DEPTNAME"].ToString();
            }
            if (dr["SUPDEPTID"] != null && dr["SUPDEPTID"].ToString() != "")
            {
                model.SUPDEPTID = int.Parse(dr["SUPDEPTID"].ToString());
            }
            // GetList names this column parentName; DataRow lookup falls back to a
            // case-insensitive match, so "ParentName" finds it.
            if (dr["ParentName"] != null && dr["ParentName"].ToString() != "")
            {
                model.SupDeptName = dr["ParentName"].ToString();
            }
            if (dr["MinAutoSchInterval"] != null && dr["MinAutoSchInterval"].ToString() != "")
            {
                model.MinAutoSchInterval = int.Parse(dr["MinAutoSchInterval"].ToString());
            }
            if (dr["DefaultSchId"] != null && dr["DefaultSchId"].ToString() != "")
            {
                model.DefaultSchId = int.Parse(dr["DefaultSchId"].ToString());
            }
            if (dr["change_operator"] != null && dr["change_operator"].ToString() != "")
            {
                model.change_operator = dr["change_operator"].ToString();
            }
            if (dr["change_time"] != null && dr["change_time"].ToString() != "")
            {
                // DateTime.Parse reads text produced by ToString under the current culture, so the
                // round trip relies on both steps using the same culture.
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
            if (dr["code"] != null && dr["code"].ToString() != "")
            {
                model.code = dr["code"].ToString();
            }
            if (dr["type"] != null && dr["type"].ToString() != "")
            {
                model.type = dr["type"].ToString();
            }
            if (dr["invalidate"] != null && dr["invalidate"].ToString() != "")
            {
                model.invalidate = DateTime.Parse(dr["invalidate"].ToString());
            }
            return model;
        }

		/// <summary>
		/// 初始化部门表
		/// </summary>
		public void InitTable()
		{
			StringBuilder strSql = new StringBuilder();
			// Removes every department whose SUPDEPTID is not 0. Rows with SUPDEPTID 0 stay, and
			// so do rows whose SUPDEPTID is NULL, since <> is not true for NULL in SQL.
			strSql.Append("delete from DEPARTMENTS where SUPDEPTID<>0");
			DbHelperOleDb.ExecuteSql(strSql.ToString());
		}
        #endregion  成员方法
    }
}
