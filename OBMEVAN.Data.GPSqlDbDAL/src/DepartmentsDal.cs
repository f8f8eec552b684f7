/*
 * Stores and reads rows of the DEPARTMENTS table; each department can point to a parent department
 * through SUPDEPTID. Add writes 25 columns, Update writes only the name, parent, status, code and
 * type, and Delete removes a row by DEPTID. GetList returns each matching department together with
 * its parent's name, and DataConvert maps a row of that result into a Departments model, including
 * the parent name. All SQL runs through the static DbHelperSQL helper.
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
	/// 数据访问类:DepartmentsDal
	/// </summary>
	public class DepartmentsDal : IDepartments
	{
		public DepartmentsDal()
		{ }
		#region IDepartments成员

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(OBMEVAN.Data.GPModel.Departments model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into DEPARTMENTS(");
			strSql.Append("DEPTNAME,InheritParentSch,InheritDeptSch,InheritDeptSchClass,AutoSchPlan,InLate,OutEarly,InheritDeptRule,MinAutoSchInterval,RegisterOT,ATT,Holiday,OverTime,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,code,type,invalidate,SUPDEPTID,DefaultSchId");
			strSql.Append(")");
			strSql.Append(" values (");
			// The placeholder list must have the same order and count as the column list above,
			// because the VALUES entries are paired with the columns by position. DEPTID is not
			// part of the insert.
			strSql.Append("@p_DEPTNAME,@p_InheritParentSch,@p_InheritDeptSch,@p_InheritDeptSchClass,@p_AutoSchPlan,@p_InLate,@p_OutEarly,@p_InheritDeptRule,@p_MinAutoSchInterval,@p_RegisterOT,@p_ATT,@p_Holiday,@p_OverTime,@p_change_operator,@p_change_time,@p_create_operator,@p_create_time,@p_delete_operator,@p_delete_time,@p_status,@p_code,@p_type,@p_invalidate,@p_SUPDEPTID,@p_DefaultSchId");
			strSql.Append(")");
			// Parameters are bound by name, so the array only needs the same names as the
			// placeholders; the indexes below must follow this array's order.
			SqlParameter[] parameters = {
					new SqlParameter("@p_DEPTNAME", SqlDbType.VarChar,30),
					new SqlParameter("@p_InheritParentSch", SqlDbType.SmallInt),
					new SqlParameter("@p_InheritDeptSch", SqlDbType.SmallInt),
					new SqlParameter("@p_InheritDeptSchClass", SqlDbType.SmallInt),
					new SqlParameter("@p_AutoSchPlan", SqlDbType.SmallInt),
					new SqlParameter("@p_InLate", SqlDbType.SmallInt),
					new SqlParameter("@p_OutEarly", SqlDbType.SmallInt),
					new SqlParameter("@p_InheritDeptRule", SqlDbType.SmallInt),
					new SqlParameter("@p_MinAutoSchInterval", SqlDbType.Int,4),
					new SqlParameter("@p_RegisterOT", SqlDbType.SmallInt),
					new SqlParameter("@p_ATT", SqlDbType.SmallInt),
					new SqlParameter("@p_Holiday", SqlDbType.SmallInt),
					new SqlParameter("@p_OverTime", SqlDbType.SmallInt),
					new SqlParameter("@p_change_operator", SqlDbType.VarChar,50),
					new SqlParameter("@p_change_time", SqlDbType.DateTime),
					new SqlParameter("@p_create_operator", SqlDbType.VarChar,50),
					new SqlParameter("@p_create_time", SqlDbType.DateTime),
					new SqlParameter("@p_delete_operator", SqlDbType.VarChar,50),
					new SqlParameter("@p_delete_time", SqlDbType.DateTime),
					new SqlParameter("@p_status", SqlDbType.Int,4),
					new SqlParameter("@p_code", SqlDbType.VarChar,50),
					new SqlParameter("@p_type", SqlDbType.VarChar,50),
					new SqlParameter("@p_invalidate", SqlDbType.DateTime),
					new SqlParameter("@p_SUPDEPTID", SqlDbType.SmallInt),
					new SqlParameter("@p_DefaultSchId", SqlDbType.SmallInt)};
			// Strings and other nullable fields turn null into DBNull. The SmallInt and Int fields
			// are sent as they are, so an unset model writes its default values.
			parameters[0].Value = (object)model.DEPTNAME ?? DBNull.Value;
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
			parameters[13].Value = (object)model.change_operator ?? DBNull.Value;
			parameters[14].Value = (object)model.change_time ?? DBNull.Value;
			parameters[15].Value = (object)model.create_operator ?? DBNull.Value;
			parameters[16].Value = (object)model.create_time ?? DBNull.Value;
			parameters[17].Value = (object)model.delete_operator ?? DBNull.Value;
			parameters[18].Value = (object)model.delete_time ?? DBNull.Value;
			parameters[19].Value = model.status;
			parameters[20].Value = (object)model.code ?? DBNull.Value;
			parameters[21].Value = (object)model.type ?? DBNull.Value;
			parameters[22].Value = (object)model.invalidate ?? DBNull.Value;
			parameters[23].Value = model.SUPDEPTID;
			parameters[24].Value = model.DefaultSchId;

			// Returns the value DbHelperSQL.ExecuteSql reports for the insert.
			return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.Departments model)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("update DEPARTMENTS set ");
			strSql.Append("DEPTNAME=@p_DEPTNAME,");
			strSql.Append("SUPDEPTID=@p_SUPDEPTID,");
			strSql.Append("status=@p_status,");
			strSql.Append("code=@p_code,");
			// Only these five columns change; schedule settings, audit fields and invalidate keep
			// their stored values.
			strSql.Append("type=@p_type");
			strSql.Append(" where DEPTID=@p_DEPTID");
			SqlParameter[] parameters = {
					new SqlParameter("@p_DEPTNAME", SqlDbType.VarChar,30),
					new SqlParameter("@p_SUPDEPTID", SqlDbType.SmallInt),
					new SqlParameter("@p_status", SqlDbType.Int,4),
					new SqlParameter("@p_code", SqlDbType.VarChar,50),
					new SqlParameter("@p_type", SqlDbType.VarChar,50),
					new SqlParameter("@p_DEPTID", SqlDbType.Int,4)};
			parameters[0].Value = (object)model.DEPTNAME ?? DBNull.Value;
			parameters[1].Value = model.SUPDEPTID;
			parameters[2].Value = model.status;
			parameters[3].Value = (object)model.code ?? DBNull.Value;
			parameters[4].Value = (object)model.type ?? DBNull.Value;
			parameters[5].Value = model.DEPTID;

			// True when a department with model.DEPTID was found and updated.
			return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int DEPTID)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from DEPARTMENTS ");
			strSql.Append(" where DEPTID=@p_DEPTID");
			SqlParameter[] parameters = {
					new SqlParameter("@p_DEPTID", SqlDbType.Int,4)			};
			parameters[0].Value = DEPTID;

			// False when no row had this DEPTID. Child departments are not touched, so GetList
			// afterwards shows them with a NULL parentName.
			return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// The inner query applies strWhere to DEPARTMENTS alone, so a condition refers to
			// unqualified department columns. The outer left join then adds the parent's DEPTNAME
			// as parentName.
			strSql.Append(" select DEPARTMENTS.DEPTNAME as parentName, A.* from (select code,DEPTNAME,DEPTID,SUPDEPTID,InheritParentSch,InheritDeptSch,InheritDeptSchClass,AutoSchPlan,InLate,OutEarly,InheritDeptRule,MinAutoSchInterval,RegisterOT,DefaultSchId,ATT,Holiday,OverTime,change_operator,change_time,create_operator,create_time,delete_operator,delete_time,status,type,invalidate ");
			strSql.Append(" FROM DEPARTMENTS ");
			// A blank filter selects every department, and a null filter throws on Trim.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}

			// The left join keeps departments whose SUPDEPTID matches no row, such as top-level
			// ones, with parentName NULL. For example, strWhere "DEPTID=5" returns department 5
			// plus the name of the department whose DEPTID equals its SUPDEPTID.
			strSql.Append(" ) as A left join DEPARTMENTS on DEPARTMENTS.DEPTID=A.SUPDEPTID ");
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 数据转化
		/// </summary>
		public OBMEVAN.Data.GPModel.Departments DataConvert(DataRow dr)
		{
			// Expects a row shaped like GetList's result, because indexing a column the row lacks
			// throws. The non-empty checks skip DBNull values, whose text is empty.
			OBMEVAN.Data.GPModel.Departments model = new OBMEVAN.Data.GPModel.Departments();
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
			// The query names this column parentName. DataTable column lookup falls back to a
			// case-insensitive match, so this index reads that alias.
			if (dr["ParentName"] != null && dr["ParentName"].ToString() != "")
			{
				model.SupDeptName = dr["ParentName"].ToString();
			}
			// Only the columns read in this method are filled. InheritParentSch, InLate, ATT,
			// Holiday and the other setting columns that GetList selects are not read, so they
			// keep the model's defaults.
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
				// Dates are converted to text and parsed back with DateTime.Parse.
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
		#endregion  成员方法
	}
}
