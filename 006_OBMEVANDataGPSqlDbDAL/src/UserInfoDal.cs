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
	/// 数据访问类:UserInfoDal
	/// </summary>
	public class UserInfoDal:IUserInfo
	{
		public UserInfoDal()
		{}
		#region  BasicMethod

		/// <summary>
		/// 部门下是否有人员
		/// </summary>
		public bool ExistsDept(int DEPTID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from USERINFO");
			strSql.Append(" where DefaultDeptID=@DEPTID");
			SqlParameter[] parameters = {
					new SqlParameter("@DEPTID", SqlDbType.Int,4)			};
			parameters[0].Value = DEPTID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 卡号是否已被人员使用
		/// </summary>
		public bool ExistsCardNo(string CardNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from USERINFO");
			strSql.Append(" where CardNo=@CardNo");
			SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,24)			};
			parameters[0].Value = (object)CardNo ?? DBNull.Value;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 由工号得到人员的UserID，没有时返回0（工号已被使用时大于0）
		/// </summary>
		public int GetUserID(string Badgenumber)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select USERID from USERINFO");
			strSql.Append(" where Badgenumber=@Badgenumber");
			SqlParameter[] parameters = {
					new SqlParameter("@Badgenumber", SqlDbType.VarChar,24)			};
			parameters[0].Value = (object)Badgenumber ?? DBNull.Value;

			return DbHelperSQL.GetID(strSql.ToString(),parameters);
		}

		#endregion  BasicMethod
	}
}
