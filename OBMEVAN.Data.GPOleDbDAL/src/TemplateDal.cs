/*
 * Writes fingerprint template rows to the TEMPLATE table through DbHelperOleDb, one statement per
 * list item. Add inserts full rows, and Update rewrites the template data, validity, flag and
 * change stamp of rows picked by TEMPLATEID. Both methods build the SQL text once, fill a fresh
 * parameter array for each model, and fold every row's outcome into one boolean, so a single
 * failed row makes the whole call return false.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Collections.Generic;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 数据访问类:TemplateDal
	/// </summary>
	public class TemplateDal:ITemplate
	{
		public TemplateDal()
		{}
		#region  BasicMethod

		/// <summary>
		/// 批量增加指纹模板，全部成功时返回true
		/// </summary>
		public bool Add(List<Template> list)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into TEMPLATE(");
			strSql.Append("UserID,FingerID,TEMPLATE4,UseType,Flag,DivisionFP,status,Valid,bio_type,SN,change_operator,change_time,create_operator,create_time)");
			strSql.Append(" values (");
			strSql.Append("@UserID,@FingerID,@TEMPLATE4,@UseType,@Flag,@DivisionFP,@status,@Valid,@bio_type,@SN,@change_operator,@change_time,@create_operator,@create_time)");
			bool ret = true;
			// An empty list runs no statement and returns true.
			foreach (Template model in list)
			{
				// OLE DB binds parameters by position, not by name, so this array must follow the
				// column order of the values clause above; the index assignments below depend on
				// the same order.
				OleDbParameter[] parameters = {
					new OleDbParameter("@UserID", OleDbType.Integer,4),
					new OleDbParameter("@FingerID", OleDbType.Integer,4),
					new OleDbParameter("@TEMPLATE4", OleDbType.Binary),
					new OleDbParameter("@UseType", OleDbType.Integer,4),
					new OleDbParameter("@Flag", OleDbType.Integer,4),
					new OleDbParameter("@DivisionFP", OleDbType.Integer,4),
					new OleDbParameter("@status", OleDbType.Integer,4),
					new OleDbParameter("@Valid", OleDbType.Integer,4),
					new OleDbParameter("@bio_type", OleDbType.Integer,4),
					new OleDbParameter("@SN", OleDbType.Integer,4),
					new OleDbParameter("@change_operator", OleDbType.VarChar,50),
					new OleDbParameter("@change_time", OleDbType.Date),
					new OleDbParameter("@create_operator", OleDbType.VarChar,50),
					new OleDbParameter("@create_time", OleDbType.Date)};
				parameters[0].Value = model.USERID;
				parameters[1].Value = model.FINGERID;
				parameters[2].Value = model.TEMPLATE4;
				parameters[3].Value = model.USETYPE;
				parameters[4].Value = model.Flag;
				parameters[5].Value = model.DivisionFP;
				parameters[6].Value = model.status;
				parameters[7].Value = model.Valid;
				parameters[8].Value = model.bio_type;
				parameters[9].Value = model.SN;
				parameters[10].Value = model.change_operator;
				parameters[11].Value = model.change_time;
				parameters[12].Value = model.create_operator;
				parameters[13].Value = model.create_time;
				// ExecuteSql is evaluated before "&& ret", so the remaining rows are still written
				// after an earlier failure; swapping the operands would skip every row after the
				// first failure.
				ret = DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0 && ret;
			}
			return ret;
		}

		/// <summary>
		/// 批量更新指纹模板，全部成功时返回true
		/// </summary>
		public bool Update(List<Template> list)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update TEMPLATE set ");
			strSql.Append("TEMPLATE4=@TEMPLATE4,");
			strSql.Append("Valid=@Valid,");
			strSql.Append("Flag=@Flag,");
			strSql.Append("change_operator=@change_operator,");
			strSql.Append("change_time=@change_time");
			strSql.Append(" where TEMPLATEID=@TEMPLATEID");
			bool ret = true;
			foreach (Template model in list)
			{
				// Because binding is positional, this order mirrors the set clause, with
				// TEMPLATEID last to match the where clause.
				OleDbParameter[] parameters = {
					new OleDbParameter("@TEMPLATE4", OleDbType.Binary),
					new OleDbParameter("@Valid", OleDbType.Integer,4),
					new OleDbParameter("@Flag", OleDbType.Integer,4),
					new OleDbParameter("@change_operator", OleDbType.VarChar,50),
					new OleDbParameter("@change_time", OleDbType.Date),
					new OleDbParameter("@TEMPLATEID", OleDbType.Integer,4)};
				parameters[0].Value = model.TEMPLATE4;
				parameters[1].Value = model.Valid;
				parameters[2].Value = model.Flag;
				parameters[3].Value = model.change_operator;
				parameters[4].Value = model.change_time;
				parameters[5].Value = model.TEMPLATEID;
				// A TEMPLATEID that matches nothing affects zero rows and turns the result false,
				// but the later rows are still updated.
				ret = DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0 && ret;
			}
			return ret;
		}

		#endregion  BasicMethod
	}
}
