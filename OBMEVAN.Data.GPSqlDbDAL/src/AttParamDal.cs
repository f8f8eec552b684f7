/*
 * Reads and writes rows of the AttParam table, a name/type/value store keyed by PARANAME, and uses
 * one of its rows to drive schema upgrades. The CRUD methods build parameterized SQL and pass it
 * to the static DbHelperSQL helper, and GetModel reuses DataConvert to turn the first returned row
 * into a model. For upgrades, IsUpdateDB and UpdateDB read the stored version from the
 * DBVersionPatrol row through GetLastVersion, and UpdateDB then calls UpdateDBTo once per missing
 * version in ascending order. Each step method collects its statements in a list, ends the list
 * with the statement from UpdateVersion, and passes the whole list to DbHelperSQL.ExecuteTrans.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using System.Collections.Generic;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:AttParam
	/// </summary>
	public class AttParamDal:OBMEVAN.Data.GPIDAL.IAttParam
	{
		/// <summary>
		/// Target schema version. UpdateDB runs every step from the stored version plus one up to
		/// this number, so raising it to 3 would make UpdateDBTo3 run on databases that are at
		/// version 2.
		/// </summary>
		private int curVersion = 2;	//当前支持数据版本
		public AttParamDal()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string PARANAME)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from AttParam");
			strSql.Append(" where PARANAME=@PARANAME ");
			// Length 20 matches the size used for PARANAME in every method of this class.
			SqlParameter[] parameters = {
					new SqlParameter("@PARANAME", SqlDbType.NVarChar,20)			};
			parameters[0].Value = PARANAME;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(OBMEVAN.Data.GPModel.AttParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into AttParam(");
			strSql.Append("PARANAME,PARATYPE,PARAVALUE)");
			strSql.Append(" values (");
			strSql.Append("@PARANAME,@PARATYPE,@PARAVALUE)");
			SqlParameter[] parameters = {
					new SqlParameter("@PARANAME", SqlDbType.NVarChar,20),
					new SqlParameter("@PARATYPE", SqlDbType.NVarChar,2),
					new SqlParameter("@PARAVALUE", SqlDbType.NVarChar,100)};
			// PARATYPE is sent with length 2 and PARAVALUE with length 100, the same sizes Update
			// uses.
			parameters[0].Value = model.PARANAME;
			parameters[1].Value = model.PARATYPE;
			parameters[2].Value = model.PARAVALUE;

			// The affected-row count is ignored; Add returns nothing either way.
			DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.AttParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update AttParam set ");
			strSql.Append("PARATYPE=@PARATYPE,");
			strSql.Append("PARAVALUE=@PARAVALUE");
			strSql.Append(" where PARANAME=@PARANAME ");
			// The array order differs from the order of the placeholders in the SQL. SqlClient
			// binds by parameter name, so only the names have to match.
			SqlParameter[] parameters = {
					new SqlParameter("@PARATYPE", SqlDbType.NVarChar,2),
					new SqlParameter("@PARAVALUE", SqlDbType.NVarChar,100),
					new SqlParameter("@PARANAME", SqlDbType.NVarChar,20)};
			parameters[0].Value = model.PARATYPE;
			parameters[1].Value = model.PARAVALUE;
			parameters[2].Value = model.PARANAME;

			// True only when at least one row had this PARANAME; an unknown name changes nothing
			// and yields false.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
		public bool Delete(string PARANAME)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AttParam ");
			strSql.Append(" where PARANAME=@PARANAME ");
			SqlParameter[] parameters = {
					new SqlParameter("@PARANAME", SqlDbType.NVarChar,20)			};
			parameters[0].Value = PARANAME;

			// False when no row matched the name.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
		public bool DeleteList(string PARANAMElist )
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AttParam ");
			// Entries are split on commas and trimmed. An entry wrapped in single quotes has the
			// quotes removed and each doubled quote inside turned into one, as in a SQL literal.
			// For example, "'a''b', c" yields the names a'b and c.
			string[] names = PARANAMElist.Split(',');
			List<SqlParameter> parameters = new List<SqlParameter>();
			StringBuilder inList = new StringBuilder();
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i].Trim();
				if (name.Length >= 2 && name.StartsWith("'") && name.EndsWith("'"))
				{
					name = name.Substring(1, name.Length - 2).Replace("''", "'");
				}
				else if (name.Length == 0)
				{
					continue;
				}
				// The suffix is the entry's original position, so skipped entries leave gaps:
				// "a,,b" produces @PARANAME0 and @PARANAME2. Gaps are harmless because the names
				// only need to be unique.
				SqlParameter p = new SqlParameter("@PARANAME" + i, SqlDbType.NVarChar, 20);
				p.Value = name;
				parameters.Add(p);
				if (inList.Length > 0)
				{
					inList.Append(",");
				}
				inList.Append("@PARANAME" + i);
			}
			// The IN list holds only parameter names; the supplied text travels as parameter
			// values.
			strSql.Append(" where PARANAME in ("+inList.ToString() + ")  ");
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters.ToArray());
			// True when at least one of the listed names was deleted.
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
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.AttParam DataConvert(DataRow dr)
		{
			// A property is set only when its column's text is non-empty. Database NULLs arrive as
			// DBNull, whose text is empty, so they leave the model's default in place.
			OBMEVAN.Data.GPModel.AttParam model=new OBMEVAN.Data.GPModel.AttParam();
			if(dr["PARANAME"]!=null && dr["PARANAME"].ToString()!="")
			{
				model.PARANAME=dr["PARANAME"].ToString();
			}
			if(dr["PARATYPE"]!=null && dr["PARATYPE"].ToString()!="")
			{
				model.PARATYPE=dr["PARATYPE"].ToString();
			}
			if(dr["PARAVALUE"]!=null && dr["PARAVALUE"].ToString()!="")
			{
				model.PARAVALUE=dr["PARAVALUE"].ToString();
			}
			return model;
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.AttParam GetModel(string PARANAME)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" PARANAME,PARATYPE,PARAVALUE ");
			strSql.Append(" from AttParam ");
			strSql.Append(" where PARANAME=@PARANAME ");
			SqlParameter[] parameters = {
					new SqlParameter("@PARANAME", SqlDbType.NVarChar,20)			};
			// A null name is sent as an empty string, so the query can only match a row whose name
			// is empty.
			parameters[0].Value = PARANAME ?? "";
			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			// Only the first row is converted; when nothing matches, the method returns null.
			if(ds!=null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0)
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
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select PARANAME,PARATYPE,PARAVALUE ");
			strSql.Append(" FROM AttParam ");
			// strWhere is appended after "where" exactly as given, so it must be a complete
			// condition. An empty or blank string returns all rows, and a null string throws on
			// Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
		#region 数据库处理
		//检查和处理当前版本
		public bool IsUpdateDB()
		{
			// Reading the version can insert the initial DBVersionPatrol row, so this check may
			// write to the database. It returns true only for a readable version below curVersion.
			int iVersion = GetLastVersion("DBVersionPatrol");
			return (iVersion >= 0 && iVersion < curVersion);
		}
		public bool UpdateDB()
		{
			bool ret = true;
			int iVersion = GetLastVersion("DBVersionPatrol");
			// Example: a stored version of 0 with curVersion 2 runs UpdateDBTo(1) and then
			// UpdateDBTo(2), while version 1 runs only step 2. A version at or above curVersion
			// runs nothing and returns true.
			if(iVersion >= 0 && iVersion < curVersion)
			{
				for(int i=iVersion; i<curVersion; i++)
					if(!UpdateDBTo(i + 1))
					{
						// The loop stops at the first failed step, so later steps, which rely on
						// the schema the earlier ones produce, are not attempted.
						ret = false;
						break;
					}
			}
			return ret;
		}
		private int GetLastVersion(string PARANAME)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select PARAVALUE from AttParam ");
			strSql.Append("where PARANAME='" + PARANAME + "' ");
			DataSet ds = DbHelperSQL.Query(strSql.ToString());
			if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				return int.Parse(ds.Tables[0].Rows[0][0].ToString());
			else
			{
				//新数据库没有版本记录时自动加入初始记录
				int result = 0;
				// When the row is missing, version 0 is inserted and 0 is returned, so a new
				// database goes through every step; PARATYPE is left unset. If the insert affects
				// no rows, -1 is returned, and both callers treat any negative value as "do not
				// upgrade".
				string sql = "insert into AttParam(PARANAME,PARAVALUE) values ('DBVersionPatrol',0)";
				if (DbHelperSQL.ExecuteSql(sql) <= 0)
					result = -1;
				return result;
			}
		}
		private bool UpdateDBTo(int iVer)
		{
			bool ret = false;
			// A version with no case returns false, which makes UpdateDB stop.
			switch(iVer)
			{
				case 1:
				ret = UpdateDBTo1();
				break;
				case 2:
				ret = UpdateDBTo2();
				break;
				case 3:
				ret = UpdateDBTo3();
				break;
			}
			return ret;
		}
		/// <summary>
		/// Emulates a column rename with three statements in this order: add the new column with
		/// the given type, copy the old values into it, then drop the old column. For example,
		/// ("GP_System","VSType","VSNeed","int") yields "Alter TABLE GP_System Add VSNeed int",
		/// "Update GP_System Set VSNeed = VSType" and "Alter TABLE GP_System drop Column VSType".
		/// Names are inserted as written, so a bracketed name such as [Timeout] passes through
		/// unchanged.
		/// </summary>
		private static void RenameField(string tab, string old, string field, string type, ref List<string> list)
		{
			list.Add(string.Format("Alter TABLE {0} Add {1} {2} ", tab, field, type));
			list.Add(string.Format("Update {0} Set {1} = {2} ", tab, field, old));
			list.Add(string.Format("Alter TABLE {0} drop Column {1} ", tab, old));
		}
		/// <summary>
		/// Appends the statement that stores iVer as PARAVALUE of the named row. Every step adds it
		/// last, so the version is sent in the same ExecuteTrans batch as the schema changes it
		/// records.
		/// </summary>
		private static void UpdateVersion(ref List<string> list, int iVer, string PARANAME = "DBVersionPatrol")
		{
			list.Add("update AttParam set PARAVALUE= " + iVer + " where PARANAME='" + PARANAME + "' ");		//使用原来的更新方式
		}

		/// <summary>
		/// Step to version 1. The list order is the order in which ExecuteTrans receives the
		/// statements, so later statements can rely on columns added by earlier ones.
		/// </summary>
		private bool UpdateDBTo1()
		{                                                                                                             
			List<string> list = new List<string>();
			RenameField("GP_System", "VSType", "VSNeed", "int", ref list);
			RenameField("GP_Event", "EventDescribe", "Remark", "varchar(255) ", ref list);
			RenameField("GP_HisTag", "TagStyle", "Style", "int", ref list);
			list.Add("Alter TABLE GP_Device Add Routes nvarchar(255) null ");
			list.Add("Update GP_Device Set Routes = RouteID ");
			list.Add("Alter TABLE GP_Record Add VSNeed tinyint,VSFact tinyint,VSOut tinyint,Events nvarchar(255) null,Remark ntext null ");
			// VSType is split into three values. VSNeed keeps VSType when it is below 4 and
			// becomes 3 otherwise, and VSFact keeps it when it is below 3 and becomes 0 otherwise.
			// Events takes EventID when it is non-negative, else 0. For example, VSType 5 gives
			// VSNeed 3 and VSFact 0, while VSType 2 gives 2 for both.
			list.Add("Update GP_Record Set VSNeed = " + 
				"case when VSType < 4 then VSType else 3 end,VSFact = " + 
				"case when VSType < 3 then VSType else 0 end,Events = " +
				"case when EventID >= 0 then EventID else 0 end ");
			// Remark gets the name of the historic event with the same EventID whose time span
			// contains ReadingTime; a NULL FinishTime counts as an open span.
			list.Add("Update GP_Record Set Remark = E.EventName " +
				"from GP_Record G,GP_HisEvent E " +
				"where G.EventID = E.EventID " +
				"and G.ReadingTime >= E.StartTime " +
				"and (G.ReadingTime < E.Finishtime or E.FinishTime is null) ");
			// These columns are dropped only after the updates above have read EventID and VSType.
			list.Add("Alter TABLE GP_Record Drop Column EventID,VSType ");
			UpdateVersion(ref list, 1);
			return DbHelperSQL.ExecuteTrans(list);
		}		
		/// <summary>
		/// Step to version 2, sent as a single list to ExecuteTrans.
		/// </summary>
		private bool UpdateDBTo2()
		{
			List<string> list = new List<string>();		
			//添加GP_Device
			list.Add("Alter TABLE GP_Device Drop Column RouteID ");
			list.Add("Alter TABLE GP_Device Add DateFmt tinyint, VSMode tinyint,VSSite bit, IdleMinute int ");
			// The new device settings are filled from GP_System, so that table must still exist
			// here; it is dropped at the end of this batch.
			list.Add("Update GP_Device SET DateFmt = 0, VSMode = S.VSNeed, VSSite = 1, IdleMinute = S.WaitTimes " +
				"from GP_Device D, GP_System S ");
			//GP_Personnel改名
			RenameField("GP_Personnel", "Pin", "Pin2", "int ", ref list);
			RenameField("GP_HisPersonnel", "Pin", "Pin2", "int ", ref list);
			//为GP_HisPersonnel.Pin2增加红索引
			list.Add("CREATE INDEX [UserID] ON GP_HisPersonnel(Pin2) ");
			//添加GP_Route+GP_HisRoute
			list.Add("Alter TABLE GP_HisRoute Alter Column Tags varchar(8000)");
			list.Add("Alter TABLE GP_HisRoute Alter Column Events varchar(1024)");
			list.Add("Alter TABLE GP_HisRoute Add Intervals varchar(8000), Errors varchar(8000), BeforeMin int, AfterMin int, Style int, " +
				"IsBatch bit, IsGroup bit");
			list.Add("Alter TABLE GP_Route Alter Column Tags varchar(8000)");
			list.Add("Alter TABLE GP_Route Alter Column Events varchar(1024)");
			list.Add("Alter TABLE GP_Route Add Intervals varchar(8000), Errors varchar(8000), BeforeMin int, AfterMin int, Style int, " +
				"IsBatch bit, IsGroup bit");
			list.Add("Update GP_HisRoute SET " +
				"BeforeMin = S.AllowError_f, " +
				"AfterMin = S.AllowError_h, " +
				"Style = 0 From GP_HisRoute R, GP_System S ");
			list.Add("Update GP_Route SET " +
				"BeforeMin = AllowError_f, " +
				"AfterMin = S.AllowError_h, " +
				"Style = 0 From GP_Route R, GP_System S ");
			//去除GP_Tag多余字段
			list.Add("Alter TABLE GP_HisTag Drop Column DoorNo ");
			list.Add("Alter TABLE GP_Tag Drop Column DoorNo, AreaID ");
			//添加GP_Task
			list.Add(
				"CREATE TABLE [dbo].[GP_Task]( " +
				"[TaskID] [int] IDENTITY(1,1) NOT NULL," +
				"[RouteID] [int] NULL," +
				"[StartTime] [nvarchar](20) COLLATE Chinese_PRC_CI_AS NULL," +
				"[FinishTime] [nvarchar](20) COLLATE Chinese_PRC_CI_AS NULL," +
				"[OutOfDay] [bit] NOT NULL," +
				"[Weeks] [varchar](50) COLLATE Chinese_PRC_CI_AS NULL," +
				"[Flag] [tinyint] NULL," +
				"[CreateTime] [datetime] NULL," +
				"PRIMARY KEY CLUSTERED " +
				"(" +
				"[TaskID] ASC" +
				") ON [PRIMARY] " +
				") ON [PRIMARY]"
				);
			list.Add("CREATE INDEX [RouteID] ON GP_Task(RouteID) ");
			//更新GP_Plan
			list.Add("Alter TABLE GP_Plan Drop Absence, DF_GP_Plan_Error, DF_GP_Plan_Qualified, DF_GP_Plan_Timeout, DF_GP_Plan_Validation, Leakage ");
			RenameField("GP_Plan", "Pin", "Pin2", "int ", ref list);
			RenameField("GP_Plan", "[Timeout]", "OverTime", "bit ", ref list);
			RenameField("GP_Plan", "Error", "ErrorPoint", "bit ", ref list);
			RenameField("GP_Plan", "Leakage", "LeakPoint", "bit ", ref list);
			list.Add("Alter TABLE GP_Plan Add RepPatrol bit, MorePoint bit, Style int ");
			list.Add("Update GP_Plan SET Style = 0 ");
			//更新GP_Record
			list.Add("Alter TABLE GP_Record Drop Column VSOut");
			RenameField("GP_Record", "Pin", "Pin2", "int ", ref list);
			RenameField("GP_Record", "VSFact", "VSReal", "int ", ref list);
			//添加地图所需数据表
			list.Add(
				"CREATE TABLE [dbo].[acc_map](" +
				"[id] [int] IDENTITY(1,1) NOT NULL," +
				"[change_operator] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL," +
				"[change_time] [datetime] NULL," +
				"[create_operator] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL," +
				"[create_time] [datetime] NULL," +
				"[delete_operator] [nvarchar](50) COLLATE Chinese_PRC_CI_AS NULL," +
				"[delete_time] [datetime] NULL," +
				"[status] [int] NOT NULL CONSTRAINT [default_value_acc_map_status]  DEFAULT ('0')," +
				"[map_name] [nvarchar](30) COLLATE Chinese_PRC_CI_AS NULL CONSTRAINT [default_value_acc_map_map_name]  DEFAULT ('')," +
				"[map_path] [nvarchar](max) COLLATE Chinese_PRC_CI_AS NULL," +
				"[area_id] [int] NULL," +
				"[width] [int] NULL CONSTRAINT [default_value_acc_map_width]  DEFAULT ('0')," +
				"[height] [int] NULL CONSTRAINT [default_value_acc_map_height]  DEFAULT ('0')," +
				"PRIMARY KEY CLUSTERED " +
				"(" +
				"[id] ASC" +
				") ON [PRIMARY]" +
				") ON [PRIMARY] "
				);
			list.Add(
				"CREATE TABLE [dbo].[GP_MapLine](" +
				"[ID] [int] IDENTITY(1,1) NOT NULL," +
				"[MapID] [tinyint] NULL," +
				"[TagAID] [int] NULL," +
				"[TagBID] [int] NULL," +
				"PRIMARY KEY CLUSTERED " +
				"(" +
				"[ID] ASC " +
				") ON [PRIMARY] " +
				") ON [PRIMARY] "
				);
			list.Add("CREATE INDEX [MapID] ON GP_MapLine(MapID) ");
			list.Add(
				"CREATE TABLE [dbo].[GP_MapTag](" +
				"[ID] [int] IDENTITY(1,1) NOT NULL," +
				"[MapID] [tinyint] NULL," +
				"[TagID] [int] NULL," +
				"[PointX] [int] NULL," +
				"[PointY] [int] NULL," +
				"PRIMARY KEY CLUSTERED " +
				"(" +
				"[ID] ASC" +
				") ON [PRIMARY] " +
				") ON [PRIMARY]"
				);
			list.Add("CREATE INDEX [MapID] ON GP_MapTag(MapID) ");
			list.Add("CREATE INDEX [TagID] ON GP_MapTag(TagID) ");
			//添加GP_IDENTITY表
			list.Add(
				"CREATE TABLE [dbo].[GP_IDENTITY](" +
				"[id] [int] NOT NULL" +
				") ON [PRIMARY]"
				);
			// GP_IDENTITY is filled with the ids 0 to 999, one insert statement each, all in the
			// same batch.
			for (int i = 0; i < 1000; i++)
			{
				list.Add(string.Format("Insert Into GP_IDENTITY(id) Values({0}) ", i));
			}
			//删除GP_Shift和GP_System表
			list.Add("Drop Table GP_Shift");
			// GP_System is dropped only after every statement above that reads from it.
			list.Add("Drop Table GP_System");
			// Version 2 is recorded as the final statement of the batch.
			UpdateVersion(ref list, 2);
			return DbHelperSQL.ExecuteTrans(list);
		}
		/// <summary>
		/// Step to version 3. It records the version number only, with no schema change, and
		/// UpdateDB reaches it only if curVersion is raised to 3 or more.
		/// </summary>
		private bool UpdateDBTo3(string PARANAME = "DBVersionPatrol")
		{
			List<string> list = new List<string>();		
			UpdateVersion(ref list, 3);
			return DbHelperSQL.ExecuteTrans(list);
		}
		#endregion
	}
}
