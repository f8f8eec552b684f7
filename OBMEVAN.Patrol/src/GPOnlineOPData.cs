using System;
using System.Collections.Generic;
using System.Data;
using OBMEVAN.WorkPublic;

namespace OBMEVAN.Patrol
{
    /// <summary>
    /// 从数据库中取同步至器具的记录. Each record is a line of the reader's tab-separated
    /// Field=Value pairs. The getters give the record count, 0 when there is none, -1 when the data
    /// cannot be read and -2 when the records pass the reader's capacity.
    /// </summary>
    public partial class GPOnlineOP
    {
        /// <summary>
        /// 巡更人员: PIN is the UserID, which the templates name too; PIN2 is the badge number.
        /// </summary>
        private int GetUserInfoFromDB(ref string[] buf)
        {
            DataSet ds = ConfigBll.GetSyncPersonnelList(string.Empty);
            if (ds == null || ds.Tables.Count == 0)
                return -1;
            List<string> rows = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                rows.Add(string.Format("PIN={0}\tName={1}\tCard={2}\tPrivilege={3}\tPIN2={4}",
                    dr["UserID"], dr["Name"], dr["CardNo"], dr["privilege"], dr["Pin2"]));
            }
            m_UserRecordCount = rows.Count;
            return m_UserRecordCount > m_MaxUserCount ? -2 : ToBuffer(ref buf, rows);
        }

        /// <summary>
        /// 指纹模板: the reader takes the template as Base64, and its size in bytes.
        /// </summary>
        private int GetTemplateFromDB(ref string[] buf)
        {
            DataSet ds = ConfigBll.GetSyncTemplateList(string.Empty);
            if (ds == null || ds.Tables.Count == 0)
                return -1;
            List<string> rows = new List<string>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                byte[] template = dr["Template4"] as byte[];
                if (template != null && template.Length > 0)
                {
                    rows.Add(string.Format("Size={0}\tPIN={1}\tFingerID={2}\tValid={3}\tTemplate={4}",
                        template.Length, dr["UserID"], dr["FingerID"], dr["Valid"], Convert.ToBase64String(template)));
                }
            }
            m_TempRecordCount = rows.Count;
            return m_TempRecordCount > m_MaxTempCount ? -2 : ToBuffer(ref buf, rows);
        }

        /// <summary>
        /// 路线地点: one record per site of each route, in the route's order (groups are ';'-separated).
        /// </summary>
        private int GetRouteTagsFromDB(ref string[] buf, List<RouteInfo> routeList)
        {
            List<string> ids = new List<string>();
            foreach (RouteInfo route in routeList)
                ids.AddRange(route.Tags.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries));
            if (ids.Count == 0)
                return 0;
            Dictionary<string, OBMEVAN.Data.GPModel.GP_Tag> tags = new Dictionary<string, OBMEVAN.Data.GPModel.GP_Tag>();
            foreach (OBMEVAN.Data.GPModel.GP_Tag tag in new OBMEVAN.Data.GPBLL.GP_Tag(MainForm._ia).GetModelList(
                "TagID in (" + string.Join(",", ids) + ")"))
                tags[tag.TagID.ToString()] = tag;

            List<string> rows = new List<string>();
            foreach (RouteInfo route in routeList)
            {
                foreach (string id in route.Tags.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (tags.ContainsKey(id))
                        rows.Add(string.Format("ID={0}\tSN={1}\tName={2}\tRouteID={3}",
                            id, tags[id].TagSN, tags[id].TagName, route.ID));
                }
            }
            return ToBuffer(ref buf, rows);
        }

        /// <summary>
        /// 路线事件: one record per event card allowed on each route.
        /// </summary>
        private int GetRouteEventFromDB(ref string[] buf, List<RouteInfo> routeList)
        {
            OBMEVAN.Data.GPBLL.GP_Event bll = new OBMEVAN.Data.GPBLL.GP_Event(MainForm._ia);
            List<string> rows = new List<string>();
            foreach (RouteInfo route in routeList)
            {
                if (string.IsNullOrEmpty(route.Events))
                    continue;
                foreach (OBMEVAN.Data.GPModel.GP_Event ev in bll.GetModelList("EventID in (" + route.Events + ")"))
                    rows.Add(string.Format("ID={0}\tName={1}\tEventCard={2}\tRouteID={3}",
                        ev.EventID, ev.EventName, ev.EventCard, route.ID));
            }
            return ToBuffer(ref buf, rows);
        }

        /// <summary>
        /// 巡更路线: the reader checks the order of the sites only for the ordered styles 0..2.
        /// </summary>
        private int GetRoutesFromDB(ref string[] buf, string routes)
        {
            List<string> rows = new List<string>();
            foreach (OBMEVAN.Data.GPModel.GP_Route route in new OBMEVAN.Data.GPBLL.GP_Route(MainForm._ia).GetModelList(
                "RouteID in (" + routes + ")"))
                rows.Add(string.Format("ID={0}\tName={1}\tOrderlySet={2}",
                    route.RouteID, route.RouteName, route.Style < (int)EPatrolRouteStyle.NoSeq1SKIP ? 1 : 0));
            return ToBuffer(ref buf, rows);
        }

        private static int ToBuffer(ref string[] buf, List<string> rows)
        {
            if (rows.Count > 0)
                buf = rows.ToArray();
            return rows.Count;
        }
    }
}
