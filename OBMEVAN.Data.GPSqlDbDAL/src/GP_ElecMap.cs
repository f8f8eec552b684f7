/*
 * Stores and reads tag placements on electronic maps (the GP_MapTag table, with X/Y coordinates)
 * and lines drawn between pairs of placed tags (GP_MapLine), running all SQL through DbHelperSQL.
 * Add and Update share one parameter builder, and DeleteList and DelLine share DeleteOnMap, which
 * scopes a delete to one map and can narrow it to listed tags. GetModel runs GetList and turns its
 * first row into a model through DataConvert. GetLastData joins the record and personnel history
 * tables to show the latest reading at each placed tag.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.DBUtility;
namespace OBMEVAN.Data.GPSqlDbDAL
{
	/// <summary>
	/// 数据访问类:GP_ElecMap (GP_MapTag, GP_MapLine)
	/// </summary>
	public class GP_ElecMap:IGP_ElecMap
	{
		public GP_ElecMap()
		{}
		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_ElecMap model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GP_MapTag(MapID,TagID,PointX,PointY) ");
			strSql.Append("values (@MapID,@TagID,@PointX,@PointY) ");

			// A placement is added only when the insert reports at least one affected row.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model)) > 0;
		}

		/// <summary>
		/// 更新一条数据（点位坐标）
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_ElecMap model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update GP_MapTag set ");
			strSql.Append("PointX=@PointX,PointY=@PointY ");
			// Only the coordinates change; MapID and TagID together pick the row, so a tag with no
			// placement on that map affects no rows and the method returns false.
			strSql.Append("where MapID=@MapID and TagID=@TagID");

			return DbHelperSQL.ExecuteSql(strSql.ToString(),Parameters(model)) > 0;
		}

		/// <summary>
		/// 新增和更新共用的参数
		/// </summary>
		private static SqlParameter[] Parameters(OBMEVAN.Data.GPModel.GP_ElecMap model)
		{
			// Parameters are bound by name, so Update can use the same four-item array even though
			// its statement uses MapID and TagID only in the WHERE clause.
			SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.Int,4),
					new SqlParameter("@TagID", SqlDbType.Int,4),
					new SqlParameter("@PointX", SqlDbType.Int,4),
					new SqlParameter("@PointY", SqlDbType.Int,4)};
			parameters[0].Value = model.MapID;
			parameters[1].Value = model.TagID;
			parameters[2].Value = model.PointX;
			parameters[3].Value = model.PointY;
			return parameters;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MapID, int TagID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from GP_MapTag ");
			strSql.Append("where MapID=@MapID and TagID=@TagID");
			SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.Int,4),
					new SqlParameter("@TagID", SqlDbType.Int,4)};
			parameters[0].Value = MapID;
			parameters[1].Value = TagID;

			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0;
		}

		/// <summary>
		/// 批量删除数据，TagIDList为空时删除地图上的全部点位
		/// </summary>
		public bool DeleteList(int MapID, string TagIDList)
		{
			// The filter's {0} is replaced by the parameter names that DeleteOnMap builds from
			// TagIDList.
			return DeleteOnMap("delete from GP_MapTag ", MapID, TagIDList, "TagID in ({0})");
		}

		/// <summary>
		/// 删除地图上的数据：TagIDList不为空时只删除filter选中的（{0}为TagID参数表）
		/// </summary>
		private static bool DeleteOnMap(string delete, int MapID, string TagIDList, string filter)
		{
			// @MapID is placed first so that the list parameters are appended after it in the same
			// collection.
			List<SqlParameter> parameters = new List<SqlParameter>();
			parameters.Add(new SqlParameter("@MapID", SqlDbType.Int, 4));
			parameters[0].Value = MapID;
			StringBuilder strSql=new StringBuilder();
			strSql.Append(delete);
			strSql.Append("where MapID=@MapID");
			// A null or empty TagIDList leaves only the MapID condition, which clears the whole
			// map.
			if (!string.IsNullOrEmpty(TagIDList))
			{
				string ids = IdList.ToParams(TagIDList, parameters);
				// When the list yields no parameter names, the method returns false without
				// running any statement.
				if (ids == "")
				{
					return false;
				}
				// string.Format replaces every {0}, so DelLine's filter gets the same parameter
				// names in both IN lists and matches a line by either end.
				strSql.Append(" and " + string.Format(filter, ids));
			}
			// Returns false when nothing matched, so deleting from an already empty map reports
			// failure.
			return DbHelperSQL.ExecuteSql(strSql.ToString(),parameters.ToArray()) > 0;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT M.MapID,M.TagID,T.TagName,T.TagSN,M.PointX,M.PointY ");
			strSql.Append("FROM GP_MapTag M INNER JOIN GP_Tag T ON M.TagID = T.TagID ");
			// strWhere is appended as given and may use the aliases M and T; a null strWhere
			// throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append("where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_ElecMap GetModel(string strWhere)
		{
			DataSet ds = GetList(strWhere);
			// Only the first matching row is converted; null is returned when the query gives no
			// rows.
			if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
			{
				return DataConvert(ds.Tables[0].Rows[0]);
			}
			return null;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_ElecMap DataConvert(DataRow dr)
		{
			OBMEVAN.Data.GPModel.GP_ElecMap model = new OBMEVAN.Data.GPModel.GP_ElecMap();
			// A DBNull value converts to an empty string, so null columns leave the model's
			// default values; non-numeric text makes int.Parse throw.
			if (dr["MapID"] != null && dr["MapID"].ToString() != "")
			{
				model.MapID = int.Parse(dr["MapID"].ToString());
			}
			if (dr["TagID"] != null && dr["TagID"].ToString() != "")
			{
				model.TagID = int.Parse(dr["TagID"].ToString());
			}
			model.TagName = dr["TagName"].ToString();
			model.TagSN = dr["TagSN"].ToString();
			if (dr["PointX"] != null && dr["PointX"].ToString() != "")
			{
				model.PointX = int.Parse(dr["PointX"].ToString());
			}
			if (dr["PointY"] != null && dr["PointY"].ToString() != "")
			{
				model.PointY = int.Parse(dr["PointY"].ToString());
			}
			return model;
		}

		#endregion  BasicMethod

		#region 电子地图连接线

		/// <summary>
		/// 两点间连接线的ID（不分方向），没有时返回0
		/// </summary>
		public int GetLineID(int MapID, int TagAID, int TagBID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ID from GP_MapLine ");
			strSql.Append("where MapID=@MapID ");
			// Both orders are tested, so a line stored as A-B is found when asked for B-A.
			strSql.Append("and ((TagAID=@TagAID and TagBID=@TagBID) or (TagAID=@TagBID and TagBID=@TagAID))");

			return DbHelperSQL.GetID(strSql.ToString(),LineParameters(MapID, TagAID, TagBID));
		}

		public bool AddLine(int MapID, int TagAID, int TagBID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into GP_MapLine(MapID,TagAID,TagBID) ");
			// The pair is stored in the order given; GetLineID still finds it when asked in the
			// other order.
			strSql.Append("values (@MapID,@TagAID,@TagBID)");

			return DbHelperSQL.ExecuteSql(strSql.ToString(),LineParameters(MapID, TagAID, TagBID)) > 0;
		}

		private static SqlParameter[] LineParameters(int MapID, int TagAID, int TagBID)
		{
			SqlParameter[] parameters = {
					new SqlParameter("@MapID", SqlDbType.Int,4),
					new SqlParameter("@TagAID", SqlDbType.Int,4),
					new SqlParameter("@TagBID", SqlDbType.Int,4)};
			parameters[0].Value = MapID;
			parameters[1].Value = TagAID;
			parameters[2].Value = TagBID;
			return parameters;
		}

		/// <summary>
		/// 删除连接到这些点位的线，TagIDList为空时删除地图上的全部连接线
		/// </summary>
		public bool DelLine(int MapID, string TagIDList)
		{
			return DeleteOnMap("delete from GP_MapLine ", MapID, TagIDList, "(TagAID in ({0}) or TagBID in ({0}))");
		}

		public bool DelLines(string IDList)
		{
			return IdList.Delete("GP_MapLine", "ID", IDList);
		}

		public DataSet GetLines(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT ID,MapID,TagAID,TagBID FROM GP_MapLine ");
			if(strWhere.Trim()!="")
			{
				strSql.Append("where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得地图上各点位的最后一条巡更记录
		/// </summary>
		public DataSet GetLastData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("SELECT T.TagID,T.TagName,G.Pin2,H.Name,H.LastName,G.ReadingTime ");
			strSql.Append("FROM GP_Record G ");
			strSql.Append("INNER JOIN GP_Tag T ON G.TagID = T.TagID ");
			// The person is matched to the personnel version valid at the reading time; with no
			// such version, the name columns come back null.
			strSql.Append("LEFT JOIN GP_HisPersonnel H ON (G.Pin2 = H.Pin2 ");
			strSql.Append("and G.ReadingTime >= H.StartTime and (G.ReadingTime < H.FinishTime or H.FinishTime is null)) ");
			// Tags on any map qualify, not only one map. Each tag keeps the rows whose ReadingTime
			// equals its latest, so readings that share that time all appear.
			strSql.Append("WHERE T.TagID in (SELECT TagID FROM GP_MapTag) ");
			strSql.Append("and G.ReadingTime = (SELECT Max(ReadingTime) FROM GP_Record R WHERE R.TagID = G.TagID) ");
			if(strWhere.Trim()!="")
			{
				// The extra condition is joined with "and" and can use the aliases G, T and H.
				strSql.Append("and "+strWhere+" ");
			}
			strSql.Append("ORDER BY T.TagID");
			return DbHelperSQL.Query(strSql.ToString());
		}

		#endregion
	}
}
