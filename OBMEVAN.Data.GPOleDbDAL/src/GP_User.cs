/*
 * Reads and changes personnel data through DbHelperOleDb: it marks users as patrol members by
 * writing their badge numbers into GP_Personnel, and removes them again. It also lists users who
 * are not yet marked, marked users and former staff, and maps a result row to the GP_User model.
 * It can set a user's card number and store fingerprint templates in TEMPLATE. Fixed values go in
 * as OleDb parameters. Id lists from callers first pass through ToIdList. Filter strings from
 * callers are added to the SQL text as given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using System.Collections.Generic;
using OBMEVAN.Data.DBUtility;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPModel;
namespace OBMEVAN.Data.GPOleDbDAL
{
   /// <summary>
   /// Holds no fields, so each call builds and runs its own statement and instances share no state.
   /// </summary>
   public class GP_User: IGP_User
   {
       public GP_User()
       { }

       //将逗号分隔的编号列表规范为整数列表
       private static string ToIdList(string ids)
       {
           string[] parts = ids.Split(',');
           for (int i = 0; i < parts.Length; i++)
           {
               // NumberStyles.Integer allows surrounding spaces and a leading sign, so " 7,+08"
               // becomes "7,8". An empty item such as the middle of "1,,2" throws a
               // FormatException, and so does a non-numeric item.
               parts[i] = long.Parse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
           }
           return string.Join(",", parts);
       }


       /// <summary>
       /// Looks up the Badgenumber stored for one UserID and returns whatever DbHelperOleDb.GetID
       /// yields for that query.
       /// </summary>
       public int GetUserPin2(int UserID)
       {
           StringBuilder strSql = new StringBuilder();

           strSql.Append("Select Badgenumber from UserInfo ");
           strSql.Append("Where UserID = " + UserID.ToString());
           return DbHelperOleDb.GetID(strSql.ToString());
       }

       //是否存在Pin2编号
       private bool ExistsPin2(int Pin2)
       {
           // Counts GP_Personnel rows with this Pin2. AddPatrol uses it to avoid inserting a
           // duplicate.
           StringBuilder strSql = new StringBuilder();
           strSql.Append("select count(1) from GP_Personnel ");
           strSql.Append("where Pin2=@Pin2 ");
           
           OleDbParameter[] parameters = {
					new OleDbParameter("@Pin2", OleDbType.Integer,4)			};
           parameters[0].Value = Pin2;

          return DbHelperOleDb.Exists(strSql.ToString(), parameters);
       }

       //卧底
       public bool AddPatrol(int Pin2)
       {
           // Starts as true, so a Pin2 that is already present is reported as a success without
           // any write.
           bool Flag = true;
           //判断是否存在Pin2卧底，存在则返回，防止重复
           if (ExistsPin2(Pin2)==false)
           {
               StringBuilder strSql = new StringBuilder(); 
               // UserType 1 is the value GetPatrolList filters on, so rows added here show up in
               // that list.
               strSql.Append("insert into GP_Personnel(Pin2,UserType) ");
               strSql.Append("values (@Pin2,1) ");
               OleDbParameter[] parameters = {
					new OleDbParameter("@Pin2", OleDbType.Integer,4)};
               parameters[0].Value = Pin2;
               Flag= DbHelperOleDb.ExecuteSql(strSql.ToString(),parameters) > 0;
           }
           return Flag;
       }
    
       //卧底人员全部
       public bool AddPatrolAll(string Pins)
       {
           StringBuilder strSql = new StringBuilder();  
           //批处理Sql,批处理的最多是2000条所以根据Pins来生成
           List<string> SQLStringList = new List<string>();
           // Normalising first makes the text and the split array hold the same items in the same
           // order. The chunk search below depends on this.
           string p_Pins = ToIdList(Pins);
           string[] p_Pin = p_Pins.Split(',');
           // Splits the ids into chunks of at most 2000, one INSERT each. For 4001 ids, part is 3
           // and rest is 1.
           int part = Convert.ToInt32(Math.Ceiling((double)p_Pin.Length / 2000));
           //余数
           int rest = p_Pin.Length % 2000;
           //源头字符
           string soc = string.Empty;
           //截取的字符
           string subStr = string.Empty;
           // The builder is reused across chunks and cleared at the end of each pass.
           for (int i = 0; i < part; i++)
           {
               strSql.Append("insert into GP_Personnel(Pin2,UserType) ");
               // Takes its rows from USERINFO and skips badges already in GP_Personnel. Ids with
               // no matching USERINFO row are therefore never inserted.
               strSql.Append("select Int(Badgenumber),1 from USERINFO ");
               strSql.Append("where Int(Badgenumber) not in (select Pin2 from GP_Personnel) ");
               // The last chunk is whatever is left of p_Pins after the earlier chunks were cut
               // off.
               if (i == part - 1)
               {
                   subStr = p_Pins;
               }
               else
               {
                   // Finds the end of the current chunk by searching for the first id of the next
                   // chunk wrapped in commas. In the 4001 example, pass 0 looks for ",<id 2000>,".
                   soc = "," + p_Pin[(i+1)*2000] + ",";
                   // When exactly one id remains for the final chunk, that id is the last one in
                   // the text and has no trailing comma. In the 4001 example, pass 1 therefore
                   // looks for ",<id 4000>".
                   if(i==part-2 && rest==1)
                   {
                       soc = "," + p_Pin[(i+1)*2000] ;
                   }
                   int index = p_Pins.IndexOf(soc);
                   subStr = p_Pins.Substring(0, index);
                   // Removes the chunk together with its following comma, so p_Pins now starts
                   // with the next chunk's first id.
                   p_Pins = p_Pins.Remove(0, index + 1);
               }
               strSql.Append(string.Format("and Int(Badgenumber) in ({0})", subStr));
               SQLStringList.Add(strSql.ToString());
               strSql.Length = 0;
           }
        // Passes every chunk statement to DbHelperOleDb.ExecuteTrans in one call and returns its
        // result.
        return DbHelperOleDb.ExecuteTrans(SQLStringList);
       }

       /// <summary>
       /// 卸任
       /// </summary>
       public bool DelPatrol(int Pin2)
       { 
           StringBuilder strSql = new StringBuilder();
           strSql.Append("delete from GP_Personnel ");
           strSql.Append("where Pin2=@Pin2");
           OleDbParameter[] parameters = {
					new OleDbParameter("@Pin2", OleDbType.Integer,4)	};
           parameters[0].Value = Pin2;
           // Returns false when no row had this Pin2.
           return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;

       }

       public bool DelPatrolAll()
       {
           StringBuilder strSql = new StringBuilder();

           strSql.Append("delete from GP_Personnel");

           // Removes every patrol entry. It returns false when the table was already empty.
           return DbHelperOleDb.ExecuteSql(strSql.ToString())>0;
       }


       /// <summary>
       // 获取未卧底人员（即可增加卧底的人员）
       /// </summary>
       /// <param name="strWhere">查询条件</param>
       public DataSet GetUserList(string strWhere)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("SELECT U.UserID,U.Badgenumber AS Pin2,U.Name,U.LastName,U.CardNo,Count(T.UserID) as TempTotal ");
           strSql.Append("FROM USERINFO U ");
           strSql.Append("LEFT JOIN TEMPLATE T ON U.UserID = T.UserID ");
           // Int() compares the text Badgenumber as a number against the integer Pin2. strWhere is
           // appended straight after this condition with no separator, so it must begin with its
           // own connector, such as "and ...", and end with a space before GROUP BY.
           strSql.Append("WHERE Int(U.Badgenumber) NOT IN (SELECT Pin2 FROM GP_Personnel) ");
           if (!string.IsNullOrEmpty(strWhere))
           {
               strSql.Append(strWhere);
           }
           strSql.Append("GROUP BY U.UserID,U.Badgenumber,U.Name,U.LastName,U.CardNo ");
           strSql.Append("ORDER BY Int(U.Badgenumber)");
           return DbHelperOleDb.Query(strSql.ToString());
        }

       public DataSet GetPatrolList(string Pins)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("SELECT U.UserID,U.Badgenumber AS Pin2,U.Name,U.LastName,U.CardNo,Count(T.UserID) as TempTotal ");
           // The first join is wrapped in parentheses, the form Access SQL requires when one query
           // has two joins.
           strSql.Append("FROM (USERINFO U ");
           strSql.Append("INNER JOIN GP_Personnel P ON P.Pin2 = Int(U.Badgenumber)) ");
           strSql.Append("LEFT JOIN TEMPLATE T ON U.UserID = T.UserID ");
           strSql.Append("WHERE P.UserType = 1 ");

           // Pins must not be null, because Trim is called on it. A blank value lists all UserType
           // 1 entries. Otherwise the normalised ids narrow the list.
           if (!string.IsNullOrEmpty(Pins.Trim()))
           {
               strSql.Append(string.Format("and Int(U.Badgenumber) in ({0})", ToIdList(Pins)));
           }
           strSql.Append(" GROUP BY U.UserID,U.Badgenumber,U.Name,U.LastName,U.CardNo ");
           strSql.Append(" ORDER BY Int(U.Badgenumber)");
           return DbHelperOleDb.Query(strSql.ToString());
       }
       /// <summary>
       /// 离职人员 
       /// </summary>
       /// <param name="strWhere">查询条件</param>
       public DataSet GetHisUserList(string strWhere)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("SELECT U.UserID,P.Pin2,P.Name,P.LastName,P.UserCard as CardNo ");
           strSql.Append("FROM GP_HisPersonnel P ");
           // The left join keeps former staff who have no USERINFO row any more; UserID is then
           // empty. Only rows with a null FinishTime are listed.
           strSql.Append("LEFT JOIN USERINFO U ON P.Pin2 = Int(U.Badgenumber) ");
           strSql.Append("WHERE P.FinishTime is null ");
           // Unlike GetUserList, this method adds the "and " itself, so strWhere is a bare
           // condition. Null strWhere throws.
           if (!string.IsNullOrEmpty(strWhere.Trim()))
           {
               strSql.Append("and " + strWhere);
           }
           strSql.Append(" ORDER BY P.Pin2");

           return DbHelperOleDb.Query(strSql.ToString());
        }

       /// <summary>
       /// Returns the first row of GetPatrolList, which is ordered by badge number, so the lowest
       /// matching badge wins. It returns null when nothing matches.
       /// </summary>
       public OBMEVAN.Data.GPModel.GP_User GetModel(string Pins)
       {
            DataSet ds =GetPatrolList(Pins);
           if (ds!=null && ds.Tables.Count>0 && ds.Tables[0].Rows.Count >0)
           {
              return DataConvert(ds.Tables[0].Rows[0]);
           }
           else {
               return null;
           }
       }

       //将DataRow转换为指定的对象
       public OBMEVAN.Data.GPModel.GP_User DataConvert(System.Data.DataRow dr)
       {
           OBMEVAN.Data.GPModel.GP_User model = new OBMEVAN.Data.GPModel.GP_User();
           // A DBNull column gives "" from ToString, so empty UserID, Pin2 or Name leave the
           // model's defaults in place.
           if (dr["UserID"] != null && dr["UserID"].ToString() != "")
           {
               model.UserID = int.Parse(dr["UserID"].ToString());
           }
           if (dr["Pin2"] != null && dr["Pin2"].ToString()!="")
           {
               model.Pin2 = int.Parse(dr["Pin2"].ToString());
           }
           if (dr["Name"] != null && dr["Name"].ToString() != "")
           {
               model.Name=dr["Name"].ToString();
           }
           // LastName and CardNo are always assigned. A DBNull value becomes an empty string.
           if (dr["LastName"] != null)  {model.LastName = dr["LastName"].ToString();}
           else { model.LastName = string.Empty; }
           if (dr["CardNo"] != null) {model.CardNo = dr["CardNo"].ToString();}
           else { model.CardNo = string.Empty; }          
           return model;
       }

      /// <summary>
      /// 设置人员卡号
      /// </summary>
       public bool SetUserCardNumber(int UserID, string sCardNo)
       {
           StringBuilder strSql = new StringBuilder();
           strSql.Append("update USERINFO set ");
					strSql.Append("CardNo=@CardNo ");
					strSql.Append("where UserID=@UserID");
					// OleDb binds parameters by position, not by name, so this array must follow
					// the order of the placeholders in the SQL.
					OleDbParameter[] parameters = {					       
					        new OleDbParameter("@CardNo", OleDbType.VarChar,24),
					        new OleDbParameter("@UserID", OleDbType.Integer,4)};
            parameters[0].Value =sCardNo;         
            parameters[1].Value =UserID;  
            return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
       }

      /// <summary>
       /// 添加指纹数据
      /// </summary>
       public bool AppUserTemplate(int UserID, int FINGERID, string sTemp)
       { 
           StringBuilder strSql = new StringBuilder();
           strSql.Append("Insert Into TEMPLATE");
           strSql.Append("(UserID,FingerID,TEMPLATE4,UseType,Flag,DivisionFP,status,Valid,bio_type,SN) ");
           // Only UserID, FINGERID and the template bytes vary. The remaining columns get the
           // fixed literals written in the VALUES list.
           strSql.Append("Values(@UserID,@FINGERID,@TEMPLATE4,0,1,10,0,1,0,0)");
					OleDbParameter[] parameters = {
					        new OleDbParameter("@UserID", OleDbType.Integer,4),
					        new OleDbParameter("@FINGERID", OleDbType.Integer,4),
					        new OleDbParameter("@TEMPLATE4", OleDbType.Binary)};
         parameters[0].Value =UserID;
         parameters[1].Value =FINGERID;
         // sTemp must be Base64 text. Anything else makes Convert.FromBase64String throw before
         // the insert runs.
         parameters[2].Value =Convert.FromBase64String(sTemp);
         return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
       }

      /// <summary>
      /// 设置指纹数据
      /// </summary>
       public bool SetUserTemplate(int UserID, int FINGERID, string sTemp)
       { 
           StringBuilder strSql = new StringBuilder();
           strSql.Append("update TEMPLATE set ");
					strSql.Append("TEMPLATE4=@TEMPLATE4 ");
					strSql.Append("where UserID=@UserID ");
                    strSql.Append("and FINGERID=@FINGERID");
					// TEMPLATE4 comes first here because it comes first in the SET clause; the
					// positional binding requires this order.
					OleDbParameter[] parameters = {					      
					        new OleDbParameter("@TEMPLATE4", OleDbType.Binary),
					        new OleDbParameter("@UserID", OleDbType.Integer,4),
					        new OleDbParameter("@FINGERID", OleDbType.Integer,4)};                  
           parameters[0].Value = Convert.FromBase64String(sTemp);            
           parameters[1].Value =UserID;      
           parameters[2].Value =FINGERID;   
           // Returns false when no template exists yet for this UserID and finger. AppUserTemplate
           // is the method that creates one.
           return DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
       }
       

   }
}
