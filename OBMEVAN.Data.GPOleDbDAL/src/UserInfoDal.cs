/*
 * Reads and writes personnel rows in the USERINFO table through DbHelperOleDb with parameterized
 * statements. It offers existence checks by department and by card number, a user-id lookup by
 * badge number, an insert, an update of four fields, and loading of one row into a UserInfo model.
 * GetModel selects exactly the five columns that DataConvert reads, so the two must change
 * together.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPOleDbDAL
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
			OleDbParameter[] parameters = {
					new OleDbParameter("@DEPTID", OleDbType.Integer,4)			};
			parameters[0].Value = DEPTID;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 卡号是否已被人员使用
		/// </summary>
		public bool ExistsCardNo(string CardNo)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from USERINFO");
			strSql.Append(" where CardNo=@CardNo");
			OleDbParameter[] parameters = {
					new OleDbParameter("@CardNo", OleDbType.VarChar,24)			};
			parameters[0].Value = CardNo;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 由工号得到人员的UserID，没有时返回0（工号已被使用时大于0）
		/// </summary>
		public int GetUserID(string Badgenumber)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select USERID from USERINFO");
			strSql.Append(" where Badgenumber=@Badgenumber");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Badgenumber", OleDbType.VarChar,24)			};
			parameters[0].Value = Badgenumber;

			return DbHelperOleDb.GetID(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 增加一条数据，其余字段取人员的缺省值
		/// </summary>
		public int Add(UserInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into USERINFO(");
			strSql.Append("Badgenumber,Name,CardNo,DefaultDeptID,privilege,SSN,Gender,Birthday,Hiredday,Holiday,status,AccGroup,morecard_group_id,hiretype,emptype)");
			strSql.Append(" values (");
			// Only four values come from the model. The rest are literals: privilege 0, SSN '0',
			// gender 'M', birthday and hire date from the database's Date() function, holiday 1,
			// and 0 for the status, group and type columns.
			strSql.Append("@Badgenumber,@Name,@CardNo,@DefaultDeptID,0,'0','M',Date(),Date(),1,0,0,0,0,0)");
			// Because OLE DB binding is positional, these four parameters must stay in the order
			// of the four placeholders that come before the literals.
			OleDbParameter[] parameters = {
					new OleDbParameter("@Badgenumber", OleDbType.VarChar,24),
					new OleDbParameter("@Name", OleDbType.VarChar,40),
					new OleDbParameter("@CardNo", OleDbType.VarChar,24),
					new OleDbParameter("@DefaultDeptID", OleDbType.Integer,4)};
			parameters[0].Value = model.Badgenumber;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.CardNo;
			parameters[3].Value = model.DefaultDeptID;

			// The raw result of ExecuteSql is returned here, while Update reduces the same call to
			// a bool.
			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(UserInfo model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update USERINFO set ");
			strSql.Append("Badgenumber=@Badgenumber,");
			strSql.Append("Name=@Name,");
			strSql.Append("CardNo=@CardNo,");
			strSql.Append("DefaultDeptID=@DefaultDeptID");
			// USERID comes last in the statement, so its parameter is also last in the array
			// below.
			strSql.Append(" where USERID=@USERID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@Badgenumber", OleDbType.VarChar,24),
					new OleDbParameter("@Name", OleDbType.VarChar,40),
					new OleDbParameter("@CardNo", OleDbType.VarChar,24),
					new OleDbParameter("@DefaultDeptID", OleDbType.Integer,4),
					new OleDbParameter("@USERID", OleDbType.Integer,4)};
			parameters[0].Value = model.Badgenumber;
			parameters[1].Value = model.Name;
			parameters[2].Value = model.CardNo;
			parameters[3].Value = model.DefaultDeptID;
			parameters[4].Value = model.USERID;

			return DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public UserInfo DataConvert(DataRow dr)
		{
			UserInfo model=new UserInfo();
			// A DBNull column converts to an empty string, so this test leaves USERID at the
			// model's default instead of failing in int.Parse; DefaultDeptID is handled the same
			// way. The DataRow indexer throws if any of the five columns is missing from the row.
			if(dr["USERID"]!=null && dr["USERID"].ToString()!="")
			{
				model.USERID=int.Parse(dr["USERID"].ToString());
			}
			// Text columns are copied without the test, so DBNull becomes an empty string rather
			// than null.
			model.Badgenumber=dr["Badgenumber"].ToString();
			model.Name=dr["Name"].ToString();
			model.CardNo=dr["CardNo"].ToString();
			if(dr["DefaultDeptID"]!=null && dr["DefaultDeptID"].ToString()!="")
			{
				model.DefaultDeptID=int.Parse(dr["DefaultDeptID"].ToString());
			}
			return model;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public UserInfo GetModel(int USERID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select USERID,Badgenumber,Name,CardNo,DefaultDeptID from USERINFO ");
			strSql.Append(" where USERID=@USERID");
			OleDbParameter[] parameters = {
					new OleDbParameter("@USERID", OleDbType.Integer,4)			};
			parameters[0].Value = USERID;
			DataSet ds=DbHelperOleDb.Query(strSql.ToString(),parameters);
			// When there is no matching row, or no data set at all, the method returns null rather
			// than an empty model.
			if(ds!=null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
			{
				return DataConvert(ds.Tables[0].Rows[0]);
			}
			else
			{
				return null;
			}
		}

		#endregion  BasicMethod
	}
}
