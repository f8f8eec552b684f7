using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPSqlDbDAL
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
			foreach (Template model in list)
			{
				SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@FingerID", SqlDbType.Int,4),
					new SqlParameter("@TEMPLATE4", SqlDbType.Binary),
					new SqlParameter("@UseType", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@DivisionFP", SqlDbType.Int,4),
					new SqlParameter("@status", SqlDbType.Int,4),
					new SqlParameter("@Valid", SqlDbType.Int,4),
					new SqlParameter("@bio_type", SqlDbType.Int,4),
					new SqlParameter("@SN", SqlDbType.Int,4),
					new SqlParameter("@change_operator", SqlDbType.VarChar,50),
					new SqlParameter("@change_time", SqlDbType.DateTime),
					new SqlParameter("@create_operator", SqlDbType.VarChar,50),
					new SqlParameter("@create_time", SqlDbType.DateTime)};
				parameters[0].Value = model.USERID;
				parameters[1].Value = model.FINGERID;
				parameters[2].Value = (object)model.TEMPLATE4 ?? DBNull.Value;
				parameters[3].Value = model.USETYPE;
				parameters[4].Value = model.Flag;
				parameters[5].Value = model.DivisionFP;
				parameters[6].Value = model.status;
				parameters[7].Value = model.Valid;
				parameters[8].Value = model.bio_type;
				parameters[9].Value = model.SN;
				parameters[10].Value = (object)model.change_operator ?? DBNull.Value;
				parameters[11].Value = (object)model.change_time ?? DBNull.Value;
				parameters[12].Value = (object)model.create_operator ?? DBNull.Value;
				parameters[13].Value = (object)model.create_time ?? DBNull.Value;
				ret = DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0 && ret;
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
				SqlParameter[] parameters = {
					new SqlParameter("@TEMPLATE4", SqlDbType.Binary),
					new SqlParameter("@Valid", SqlDbType.Int,4),
					new SqlParameter("@Flag", SqlDbType.Int,4),
					new SqlParameter("@change_operator", SqlDbType.VarChar,50),
					new SqlParameter("@change_time", SqlDbType.DateTime),
					new SqlParameter("@TEMPLATEID", SqlDbType.Int,4)};
				parameters[0].Value = (object)model.TEMPLATE4 ?? DBNull.Value;
				parameters[1].Value = model.Valid;
				parameters[2].Value = model.Flag;
				parameters[3].Value = (object)model.change_operator ?? DBNull.Value;
				parameters[4].Value = (object)model.change_time ?? DBNull.Value;
				parameters[5].Value = model.TEMPLATEID;
				ret = DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0 && ret;
			}
			return ret;
		}

		#endregion  BasicMethod
	}
}
