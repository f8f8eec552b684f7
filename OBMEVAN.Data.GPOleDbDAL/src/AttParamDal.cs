/*
 * Stores and reads name/value parameters in the AttParam table, keyed by PARANAME, and upgrades
 * the patrol database schema one version at a time. The basic methods each build one SQL statement
 * and hand it to DbHelperOleDb, mostly with OleDb parameters, and DataConvert turns a result row
 * into an AttParam. The upgrade starts at IsUpdateDB or UpdateDB, which read the stored version
 * from the DBVersionPatrol row through GetLastVersion. UpdateDB then calls UpdateDBTo for each
 * later version in order, and each step's statement list ends by writing its own version number
 * back to that row.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPModel;
using System.Collections.Generic;

namespace OBMEVAN.Data.GPOleDbDAL
{
	/// <summary>
	/// 数据访问类:此类为巡更系统专用，不同系统需重新生成
	/// </summary>
	public class AttParamDal : IAttParam
	{
        /// <summary>
        /// Target schema version: UpdateDB applies steps only while the stored version is below
        /// this value, so a new UpdateDBTo case takes effect only once this number is raised to
        /// reach it.
        /// </summary>
        private int curVersion = 2;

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
			strSql.Append(" where PARANAME=@p_PARANAME ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_PARANAME", OleDbType.VarChar,20)			};
			parameters[0].Value = PARANAME;

			return DbHelperOleDb.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(AttParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into AttParam(");
			strSql.Append("PARANAME,PARATYPE,PARAVALUE)");
			strSql.Append(" values (");
			strSql.Append("@p_PARANAME,@p_PARATYPE,@p_PARAVALUE)");
			// OleDb fills placeholders by position, not by name, so this array must stay in the
			// same order as the placeholders in the values list.
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_PARANAME", OleDbType.VarChar,20),
					new OleDbParameter("@p_PARATYPE", OleDbType.VarChar,2),
					new OleDbParameter("@p_PARAVALUE", OleDbType.VarChar,100)};
			parameters[0].Value = model.PARANAME;
			parameters[1].Value = model.PARATYPE;
			parameters[2].Value = model.PARAVALUE;

		    DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(AttParam model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update AttParam set ");
			strSql.Append("PARATYPE=@p_PARATYPE,");
			strSql.Append("PARAVALUE=@p_PARAVALUE");
			strSql.Append(" where PARANAME=@p_PARANAME ");
			// PARANAME is last because its placeholder comes last, in the WHERE clause; OleDb
			// binds by position, so moving it up would put values into the wrong columns.
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_PARATYPE", OleDbType.VarChar,2),
					new OleDbParameter("@p_PARAVALUE", OleDbType.VarChar,100),
					new OleDbParameter("@p_PARANAME", OleDbType.VarChar,20)};
			parameters[0].Value = model.PARATYPE;
			parameters[1].Value = model.PARAVALUE;
			parameters[2].Value = model.PARANAME;

			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
			// True only when at least one row had this name; an unknown name changes nothing and
			// returns false, and no row is inserted.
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
			strSql.Append(" where PARANAME=@p_PARANAME ");
			OleDbParameter[] parameters = {
					new OleDbParameter("@p_PARANAME", OleDbType.VarChar,20)			};
			parameters[0].Value = PARANAME;

			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters);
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
			// Deletes many names with one statement and one parameter per name. Example: "'a', b
			// ,,'it''s'" splits into four pieces and gives the names a, b and it's, with the empty
			// third piece skipped and the placeholders @p_PARANAME0, @p_PARANAME1 and
			// @p_PARANAME3.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from AttParam ");
			string[] names = PARANAMElist.Split(',');
			List<OleDbParameter> parameters = new List<OleDbParameter>();
			StringBuilder inList = new StringBuilder();
			for (int i = 0; i < names.Length; i++)
			{
				string name = names[i].Trim();
				// Quotes are stripped only when the trimmed piece has at least two characters and
				// both starts and ends with one, so a lone ' is kept as a one-character name.
				if (name.Length >= 2 && name.StartsWith("'") && name.EndsWith("'"))
				{
					name = name.Substring(1, name.Length - 2).Replace("''", "'");
				}
				else if (name.Length == 0)
				{
					continue;
				}
				// The suffix is the split index, so skipped pieces leave gaps in the numbering;
				// the gaps do no harm because parameters are added in the same order as their
				// placeholders.
				OleDbParameter p = new OleDbParameter("@p_PARANAME" + i, OleDbType.VarChar, 20);
				p.Value = name;
				parameters.Add(p);
				if (inList.Length > 0)
				{
					inList.Append(",");
				}
				inList.Append("@p_PARANAME" + i);
			}
			strSql.Append(" where PARANAME in ("+inList.ToString() + ")  ");
			int rows=DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters.ToArray());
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
        public AttParam DataConvert(DataRow dr)
        {
            // Copies a column only when its text is non-empty; a DBNull value converts to an empty
            // string, so database nulls are skipped too and the property keeps whatever the new
            // AttParam holds.
            AttParam model = new AttParam();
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
        public AttParam GetModel(string PARANAME)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select  ");
			strSql.Append(" PARANAME,PARATYPE,PARAVALUE ");
			strSql.Append(" from AttParam ");
            // The name is inlined as a literal here rather than passed as a parameter: null
            // becomes an empty name and each single quote is doubled. Example: O'Neil gives where
            // PARANAME='O''Neil'.
            strSql.Append(" where PARANAME='" + (PARANAME ?? "").Replace("'", "''") + "' ");
			DataSet ds=DbHelperOleDb.Query(strSql.ToString());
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
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select PARANAME,PARATYPE,PARAVALUE ");
            strSql.Append(" FROM AttParam ");
			// strWhere is appended verbatim after where, so it must be a complete Access SQL
			// condition; a blank string lists every row and a null one throws at Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperOleDb.Query(strSql.ToString());
		}
		#endregion  BasicMethod

        #region 数据库升级

        public bool IsUpdateDB()
        {
            int iLastVer = GetLastVersion("DBVersionPatrol");

            // GetLastVersion may insert the version row, so even this check can write; a negative
            // result means that insert failed and no upgrade is reported. Example: stored 0 with
            // curVersion 2 gives true, stored 2 gives false.
            return iLastVer >= 0 && iLastVer < curVersion;
        }

        public bool UpdateDB()
        {

            bool bResult = true;
            int iLastVer = GetLastVersion("DBVersionPatrol");
            if (iLastVer >= 0 && iLastVer < curVersion)
            {
                // Example: stored 0 and curVersion 2 call UpdateDBTo(1) and then UpdateDBTo(2); if
                // step 1 returns false the loop stops, step 2 is not tried, and the next call
                // starts again from the version last written.
                for (int i = iLastVer; i < curVersion; i++ )
                {
                    if (!UpdateDBTo(i + 1))
                    {
                        bResult = false;
                        break;
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Reads PARAVALUE of the named row as an int, and int.Parse throws if it is not a whole
        /// number. With no row, it inserts DBVersionPatrol with value 0 and returns 0, or -1 when
        /// that insert affects no rows; both callers pass DBVersionPatrol.
        /// </summary>
        private int GetLastVersion(string PARANAME)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select PARAVALUE from AttParam ");
            strSql.Append("where PARANAME='" + PARANAME + "' ");

            DataSet ds = DbHelperOleDb.Query(strSql.ToString());
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return int.Parse(ds.Tables[0].Rows[0][0].ToString());
            }
            int iRet = 0;
            string sql = "insert into AttParam(PARANAME,PARAVALUE) values ('DBVersionPatrol',0)";
            if (DbHelperOleDb.ExecuteSql(sql) <= 0)
                iRet = -1;
            return iRet;
        }

        private bool UpdateDBTo(int iVer)
        {
            bool bResult = false;
            // Dispatches one version step; a number with no case returns false, which stops
            // UpdateDB.
            switch (iVer) 
            {
                case 1: bResult = UpdateDBTo1(); break;
                case 2: bResult = UpdateDBTo2(); break;
                case 3: bResult = UpdateDBTo3(); break;
            }

            return bResult;
        }

        // 修改字段名：复制 -- 改名 -- 清空
        private static void RenameField(string tab, string old, string field, string type, ref List<string> list)
        {
            // Appends three statements in the order add, copy, drop; the copy reads the old
            // column, so it must come before the drop. Example: ("GP_Plan", "Pin", "Pin2", "int ")
            // appends Alter TABLE GP_Plan Add Pin2 int, Update GP_Plan Set Pin2 = Pin and Alter
            // TABLE GP_Plan drop Column Pin.
            list.Add(string.Format("Alter TABLE {0} Add {1} {2} ", tab, field, type));
            list.Add(string.Format("Update {0} Set {1} = {2} ", tab, field, old));
            list.Add(string.Format("Alter TABLE {0} drop Column {1} ", tab, old));
        }

        private static void UpdateVersion(ref List<string> list, int iVer, string PARANAME = "DBVersionPatrol")
        {
            // Only updates, so the row must already exist; GetLastVersion inserts it before
            // UpdateDB runs any step, and the UpdateDBTo methods are reached only through
            // UpdateDB.
            list.Add("update AttParam set PARAVALUE= " + iVer + " where PARANAME='" + PARANAME + "' ");
        }

        private bool UpdateDBTo1()
        {
            List<string> slist = new List<string>();

            // 改表字段 -- 记录表 系统表 的
            RenameField("GP_System", "VSType", "VSNeed", "int", ref slist);
            RenameField("GP_Event", "EventDescribe", "Remark", "varchar(255) ", ref slist);
            RenameField("GP_HisTag", "TagStyle", "Style", "int", ref slist);

            // 设备表 增表字段
            slist.Add("Alter TABLE GP_Device Add Routes Varchar(255) null ");
            // Routes starts out as the old single RouteID; UpdateDBTo2 drops RouteID, so this copy
            // has to happen in version 1.
            slist.Add("Update GP_Device Set Routes = RouteID ");

            // 记录表 增字段 改字段
            slist.Add("Alter TABLE GP_Record Add VSNeed int,VSFact int ,VSOut int,Events Varchar(255) null,Remark Memo null ");
            // Derives the new columns from VSType and EventID before both are dropped below:
            // VSNeed keeps VSType below 4 and is 3 otherwise, VSFact keeps it below 3 and is 0
            // otherwise, Events takes EventID when it is 0 or more and 0 otherwise. Example:
            // VSType 5 gives VSNeed 3 and VSFact 0; VSType 2 gives 2 and 2.
            slist.Add("Update GP_Record Set VSNeed = iif(VSType < 4,VSType,3),VSFact = iif(VSType < 3,VSType,0),Events = iif(EventID >= 0,EventID,0) ");
            // Remark gets the name of the history event whose period holds the reading time, a
            // period with no FinishTime counting as still open; this needs GP_Record.EventID, so
            // it runs before that column is dropped.
            slist.Add("Update GP_Record G,GP_HisEvent E Set Remark = E.EventName where G.EventID = E.EventID and G.ReadingTime >= E.StartTime and (G.ReadingTime < E.Finishtime or E.FinishTime is null) ");
            slist.Add("Alter TABLE GP_Record Drop CONSTRAINT EventID ");
            slist.Add("Alter TABLE GP_Record Drop Column EventID,VSType ");

            UpdateVersion(ref slist, 1);

            return DbHelperOleDb.ExecuteTrans(slist);
        }

        private bool UpdateDBTo2()
        {
            // Order matters in this step: each table's indexes are dropped before its columns
            // change, and values are read from GP_System before UpdateDBTo3 drops that table.
            List<string> slist = new List<string>();

            // 设备表 删字段 增字段
            slist.Add("DROP INDEX [ReadID] ON GP_Device ");
            slist.Add("DROP INDEX [RouteID] ON GP_Device ");
            slist.Add("Alter TABLE GP_Device Drop Column RouteID ");
            slist.Add("Alter TABLE GP_Device Add DateFmt int, VSMode int,VSSite bit, IdleMinute int ");
            slist.Add("Update GP_Device D, GP_System S SET D.DateFmt = 0, D.VSMode = S.VSNeed,VSSite = 1, D.IdleMinute = S.WaitTimes ");
            
            // 员工表 改字段 改字段
            slist.Add("DROP INDEX [UserID] ON GP_Personnel ");
            RenameField("GP_Personnel", "Pin", "Pin2", "int ", ref slist);
            RenameField("GP_HisPersonnel", "Pin", "Pin2", "int ", ref slist);
            slist.Add("CREATE INDEX [Pin2] ON GP_HisPersonnel(Pin2) ");

            // 手工操作表 改字段 增字段
            slist.Add("DROP INDEX [ID] ON GP_HisRoute ");
            slist.Add("Alter TABLE GP_HisRoute Alter Tags Memo");
            slist.Add("Alter TABLE GP_HisRoute Alter Events Memo");
            slist.Add("Alter TABLE GP_HisRoute Add Intervals Memo, Errors Memo, BeforeMin int, AfterMin int, Style int, IsBatch bit, IsGroup bit ");

            // 路线表 改字段 增字段
            slist.Add("Alter TABLE GP_Route Alter Tags Memo");
            slist.Add("Alter TABLE GP_Route Alter Events Memo");
            slist.Add("Alter TABLE GP_Route Add Intervals Memo, Errors Memo, BeforeMin int, AfterMin int, Style int, IsBatch bit, IsGroup bit");
            slist.Add("Update GP_HisRoute R, GP_System S SET R.BeforeMin = S.AllowError_f, R.AfterMin = S.AllowError_h, R.Style = 0");
            slist.Add("Update GP_Route R, GP_System S SET R.BeforeMin = S.AllowError_f, R.AfterMin = S.AllowError_h, R.Style = 0");

            // 手工标签表 删字段
            slist.Add("Alter TABLE GP_HisTag Drop Column DoorNo ");

            // 点位表 删字段
            slist.Add("DROP INDEX [Tag_ID] ON GP_Tag ");
            slist.Add("Alter TABLE GP_Tag Drop CONSTRAINT Area_ID ");
            slist.Add("Alter TABLE GP_Tag Drop Column DoorNo, AreaID ");

            // 巡更计划 升新表 增表字段
            slist.Add("Create TABLE GP_Task(TaskID counter(1,1) primary key, RouteID int, StartTime varchar(20), FinishTime varchar(20), OutOfDay bit, Weeks varchar(32), Flag int)");
            slist.Add("CREATE INDEX [RouteID] ON GP_Task(RouteID) ");

            // 员工排班表 改字段 增字段
            slist.Add("DROP INDEX [Employeer_ID] ON GP_Plan ");
            slist.Add("DROP INDEX [PlanID] ON GP_Plan ");
            RenameField("GP_Plan", "Pin", "Pin2", "int ", ref slist);
            slist.Add("CREATE INDEX [Pin2] ON GP_Plan(Pin2) ");
            RenameField("GP_Plan", "Timeout", "OverTime", "bit ", ref slist);
            RenameField("GP_Plan", "Error", "ErrorPoint", "bit ", ref slist);
            RenameField("GP_Plan", "Leakage", "LeakPoint", "bit ", ref slist);
            slist.Add("Alter TABLE GP_Plan Add RepPatrol bit, MorePoint bit,Style int ");
            slist.Add("Update GP_Plan SET Style = 0 ");

            // 巡更记录表 改字段 删字段
            slist.Add("DROP INDEX [ID] ON GP_Record ");
            slist.Add("Alter TABLE GP_Record Drop Column VSOut");
            slist.Add("DROP INDEX [UserID] ON GP_Record ");
            RenameField("GP_Record", "Pin", "Pin2", "int ", ref slist);
            slist.Add("CREATE INDEX [Pin2] ON GP_Record(Pin2) ");
            RenameField("GP_Record", "VSFact", "VSReal", "int ", ref slist);

            // 地图中的点 连线 分区
            slist.Add("Create TABLE GP_MapLine(ID counter(1,1) primary key, MapID int, TagAID int, TagBID int)");
            slist.Add("CREATE INDEX [MapID] ON GP_MapLine(MapID) ");
            slist.Add("Create TABLE GP_MapTag(ID counter(1,1) primary key, MapID int, TagID int, PointX int, PointY int)");
            slist.Add("CREATE INDEX [MapID] ON GP_MapTag(MapID) ");
            slist.Add("CREATE INDEX [TagID] ON GP_MapTag(TagID) ");

            // 用于排班的ID递增序列
            slist.Add("Create TABLE GP_IDENTITY(id int)");
            for (int i = 0; i < 1000; i++)
            {
                slist.Add(string.Format("Insert Into GP_IDENTITY(id) Values({0}) ", i));
            }

            // 班次表不再需要
            slist.Add("Drop Table GP_Shift ");
            UpdateVersion(ref slist, 2);

            return DbHelperOleDb.ExecuteTrans(slist);
        }

        private bool UpdateDBTo3()
        {
            // Drops GP_System, which UpdateDBTo2 still reads, so it can only follow that step; it
            // runs only once curVersion is 3 or more.
            List<string> slist = new List<string>();

            // 删除系统表
            slist.Add("Drop Table GP_System ");
            UpdateVersion(ref slist, 3);

            return DbHelperOleDb.ExecuteTrans(slist);
        }
        #endregion
    }
}
