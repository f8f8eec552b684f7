/*
 * Data access for patrol personnel, kept in GP_Personnel as Pin2 values that match
 * USERINFO.Badgenumber read as an integer. Single and bulk adds, deletes and list queries keep
 * that table in step with USERINFO. GetPatrolList feeds GetModel, which passes the first row to
 * DataConvert. The other methods write card numbers and Base64 fingerprint templates straight to
 * USERINFO and TEMPLATE. Every call goes through DbHelperSQL with its own SQL, and the class keeps
 * no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;//Please add references
using System.Collections.Generic;

namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:GP_User
	/// </summary>
	public class GP_User:IGP_User
	{
		public GP_User()
		{}
   
		/// <summary>
		/// Reads the Badgenumber of one user by UserID; the id is an int, so it is concatenated
		/// into the SQL text instead of being passed as a parameter.
		/// </summary>
		public  int GetUserPin2(int UserID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select Badgenumber from UserInfo ");
            strSql.Append("Where UserID = " + UserID.ToString());
            return DbHelperSQL.GetID(strSql.ToString());
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        private bool ExistsPin2(int Pin2)
        {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from GP_Personnel ");
			strSql.Append("where Pin2=@Pin2 ");
			SqlParameter[] parameters = {
					new SqlParameter("@Pin2", SqlDbType.Int,4)};
			parameters[0].Value = Pin2;
            return DbHelperSQL.Exists(strSql.ToString(),parameters);
        }

        /// <summary>
        /// 只保留列表中的整数
        /// </summary>
        private static string SafeIntList(string list)
        {
            // Null or empty input is returned unchanged, so a null list stays null.
            if (string.IsNullOrEmpty(list))
                return list;
            List<string> kept = new List<string>();
            foreach (string part in list.Split(','))
            {
                int n;
                // Entries that do not parse are dropped and kept ones are written back in
                // canonical form, e.g. " 12, abc,007" becomes "12,7", so only integers reach an IN
                // list.
                if (int.TryParse(part.Trim(), out n))
                    kept.Add(n.ToString());
            }
            return string.Join(",", kept);
        }

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool AddPatrol(int Pin2)
		{
            // Starts true, so a Pin2 that is already a patrol member counts as success and nothing
            // is inserted.
            bool flag = true;
            if (!ExistsPin2(Pin2))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into GP_Personnel(Pin2,UserType) ");
                strSql.Append("values (@Pin2,1) ");
                SqlParameter[] parameters = {
					new SqlParameter("@Pin2", SqlDbType.Int,4)};
                parameters[0].Value = Pin2;
                // True only if the insert touched a row; new members always get UserType 1.
                flag = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
            }
            return flag;
		}

        /// <summary>
        /// 增加所有数据
        /// </summary>
        public bool AddPatrolAll(string Pins)
        {
            StringBuilder strSql = new StringBuilder();
            List<string> SQLStringList = new List<string>();
            string NewPins = Pins;

            string[] aPins = Pins.Split(',');
            // Pins are cut into pages of 2000 so each IN list stays bounded, e.g. 4500 pins give
            // NumPage = 3 (2000, 2000, 500) and yu = 500.
            int NumPage = Convert.ToInt32(Math.Ceiling(aPins.Length / 2000.0));
            int yu = aPins.Length % 2000;

            string delString=string.Empty;
            string subString = string.Empty;
            int pos;
            for (int i = 0; i < NumPage; i++)
            {
                strSql.Append("insert into GP_Personnel(Pin2,UserType) ");
                strSql.Append("select Convert(int,Badgenumber),1 from USERINFO ");
                // The NOT IN check skips badges that are already members, so pages never insert
                // duplicates.
                strSql.Append("where Convert(int,Badgenumber) not in (select Pin2 from GP_Personnel) ");

                if (i == NumPage-1)
                {
                    // The last page takes whatever text is left in NewPins after the earlier pages
                    // were removed.
                    subString = NewPins;
                }
                else
                {
                    // Marks the first pin of the next page with the commas around it; everything
                    // before it in NewPins is this page's list.
                    delString = "," + aPins[(i+1)*2000] + ",";

                    // If the next page is the final one and holds one pin, that pin has no
                    // trailing comma. E.g. 4001 pins: at i = 1 the search is for ",pin4000" alone.
                    if (i == NumPage - 2 && yu == 1)
                        delString = "," + aPins[(i + 1) * 2000];
                    
                    pos = NewPins.IndexOf(delString);
                    subString = NewPins.Substring(0, pos);
                    // Removing through pos+1 drops this page and the comma before the next one, so
                    // NewPins starts at the next page's first pin.
                    NewPins = NewPins.Remove(0, pos+1);
                }

                strSql.Append(string.Format("and Convert(int,Badgenumber) in ({0})", SafeIntList(subString)));
                
                SQLStringList.Add(strSql.ToString());

                // Clears the builder so the next page's statement does not carry this page's text.
                strSql.Length = 0;
            }
           
            // All page statements go to ExecuteTrans together as one list.
            return DbHelperSQL.ExecuteTrans(SQLStringList);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool DelPatrol(int Pin2)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from GP_Personnel ");
            strSql.Append("where Pin2=@Pin2");

            SqlParameter[] parameters = {
					new SqlParameter("@Pin2", SqlDbType.Int,4)};
            parameters[0].Value = Pin2;
            // True only when a row with that Pin2 was deleted; a missing Pin2 returns false.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }
        /// <summary>
        /// 删除所有数据
        /// </summary>
        public bool DelPatrolAll()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("truncate table GP_Personnel");
            // Success is judged by a result of exactly -1 rather than a positive row count, since
            // a truncate reports no affected rows.
            return DbHelperSQL.ExecuteSql(strSql.ToString()) == -1;
        }

        /// <summary>
        /// Lists users who are not patrol members, with TempTotal counting their TEMPLATE rows; the
        /// LEFT JOIN gives 0 for users with no template.
        /// </summary>
        public DataSet GetUserList(string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT U.UserID,U.Badgenumber AS Pin2,U.Name,U.LastName,U.CardNo,Count(T.UserID) as TempTotal ");
			strSql.Append("FROM USERINFO U ");
            strSql.Append("LEFT JOIN TEMPLATE T ON U.UserID = T.UserID ");
			strSql.Append("WHERE Convert(int,U.Badgenumber) NOT IN (SELECT Pin2 FROM GP_Personnel) ");
            // strWhere is added raw between the NOT IN clause and GROUP BY, so it must start with
            // its own "and" and end with a space.
            if (!string.IsNullOrEmpty(strWhere))
                strSql.Append(strWhere);
            strSql.Append("GROUP BY U.UserID,U.Badgenumber,U.Name,U.LastName,U.CardNo ");

            strSql.Append("ORDER BY Convert(int,U.Badgenumber)");
            
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Lists patrol members of UserType 1; the INNER JOIN drops USERINFO rows whose badge is
        /// not in GP_Personnel.
        /// </summary>
        public DataSet GetPatrolList(string Pins)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID,U.Badgenumber AS Pin2,U.Name,U.LastName,U.CardNo,Count(T.UserID) as TempTotal ");
            strSql.Append("FROM (USERINFO U ");
            strSql.Append("INNER JOIN GP_Personnel P ON P.Pin2 = Convert(int,U.Badgenumber)) ");
            strSql.Append("LEFT JOIN TEMPLATE T ON U.UserID = T.UserID ");
            strSql.Append("WHERE P.UserType = 1 ");
            // A blank Pins string means no filter; otherwise only the integers SafeIntList keeps
            // go into the IN list.
            if (!string.IsNullOrEmpty(Pins.Trim()))
                strSql.Append(string.Format("and Convert(int,U.Badgenumber) in ({0})", SafeIntList(Pins)));
            strSql.Append(" GROUP BY U.UserID,U.Badgenumber,U.Name,U.LastName,U.CardNo ");
            strSql.Append(" ORDER BY Convert(int,U.Badgenumber)");

            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Lists history entries whose FinishTime is null; UserID comes from a LEFT JOIN, so it is
        /// null when no USERINFO badge matches.
        /// </summary>
        public DataSet GetHisUserList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT U.UserID,P.Pin2,P.Name,P.LastName,P.UserCard as CardNo ");
            strSql.Append("FROM GP_HisPersonnel P ");
            strSql.Append("LEFT JOIN USERINFO U ON P.Pin2 = Convert(int,U.Badgenumber) ");
            strSql.Append("WHERE P.FinishTime is null ");
            if (!string.IsNullOrEmpty(strWhere.Trim()))
            {
                // Unlike GetUserList, the "and" is added here, so strWhere must be a bare
                // condition.
                strSql.Append("and " + strWhere);
            }
            strSql.Append(" ORDER BY P.Pin2");

            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_User GetModel(string Pins)
        {
            // Uses the first row of GetPatrolList, ordered by badge number, and returns null when
            // nothing matches.
            DataSet ds = GetPatrolList(Pins);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return DataConvert(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        public OBMEVAN.Data.GPModel.GP_User DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.GP_User model = new OBMEVAN.Data.GPModel.GP_User();

            // A DataRow gives DBNull rather than null for an empty column, and DBNull.ToString()
            // is "", so the "" test is what skips database nulls.
            if (dr["UserID"] != null && dr["UserID"].ToString() != "")
            {
                model.UserID = int.Parse(dr["UserID"].ToString());
            }
            if (dr["Pin2"] != null && dr["Pin2"].ToString() != "")
            {
                // Pin2 is the Badgenumber text; int.Parse throws FormatException if it is not
                // numeric.
                model.Pin2 = int.Parse(dr["Pin2"].ToString());
            }
            if (dr["Name"] != null && dr["Name"].ToString() != "")
            {
                model.Name = dr["Name"].ToString();
            }
            if (dr["LastName"] != null)
            {
                // LastName and CardNo always get a string; a database null becomes "", while an
                // empty Name leaves the model's default.
                model.LastName = dr["LastName"].ToString();
            }
            else
            {
                model.LastName = string.Empty;
            }
            if (dr["CardNo"] != null)
            {
                model.CardNo = dr["CardNo"].ToString();
            }
            else
            {
                model.CardNo = string.Empty;
            }

            return model;
        }

        /// <summary>
        /// 56卡发卡
        /// </summary>
        public bool SetUserCardNumber(int UserID, string sCardNo)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update USERINFO set ");
            strSql.Append("CardNo=@CardNo ");
            strSql.Append("where UserID=@UserID");

            // The card number is sent as VarChar of length 24.
            SqlParameter[] parameters = {
					new SqlParameter("@CardNo", SqlDbType.VarChar,24),
					new SqlParameter("@UserID", SqlDbType.Int,4)};
            parameters[0].Value = sCardNo;
            parameters[1].Value = UserID;
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 添加指纹模板
        /// </summary>
        public bool AppUserTemplate(int UserID, int FINGERID, string sTemp)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Insert Into TEMPLATE");
            strSql.Append("(UserID,FingerID,TEMPLATE4,UseType,Flag,DivisionFP,status,Valid,bio_type,SN) ");
            strSql.Append("Values(@UserID,@FINGERID,@TEMPLATE4,0,1,10,0,1,0,0)");

            SqlParameter[] parameters = {
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@FINGERID", SqlDbType.Int,4),
					new SqlParameter("@TEMPLATE4", SqlDbType.Binary)};
            parameters[0].Value = UserID;
            parameters[1].Value = FINGERID;
            // FromBase64String throws FormatException for text that is not valid Base64, before
            // any SQL runs.
            parameters[2].Value = Convert.FromBase64String(sTemp); ;

            // Always inserts a new row with fixed values for the other columns, so a second call
            // for the same user and finger adds another row.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 更新指纹模板
        /// </summary>
        public bool SetUserTemplate(int UserID, int FINGERID, string sTemp)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update TEMPLATE set ");
            strSql.Append("TEMPLATE4=@TEMPLATE4 ");
            strSql.Append("where UserID=@UserID ");
            strSql.Append("and FINGERID=@FINGERID");

            SqlParameter[] parameters = {
					new SqlParameter("@TEMPLATE4", SqlDbType.Binary),
					new SqlParameter("@UserID", SqlDbType.Int,4),
					new SqlParameter("@FINGERID", SqlDbType.Int,4)};
            parameters[0].Value = Convert.FromBase64String(sTemp);
            parameters[1].Value = UserID;
            parameters[2].Value = FINGERID;

            // Updates only an existing user and finger pair; if no row matches it returns false
            // and inserts nothing.
            return DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0;
        }

		#endregion  BasicMethod
	}
}
