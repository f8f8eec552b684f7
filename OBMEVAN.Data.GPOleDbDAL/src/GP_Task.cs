/*
 * Keeps recurring patrol tasks per route and expands them into dated GP_Plan rows. Each task has a
 * time-of-day start and finish, an OutOfDay flag for finishes on the next day, and a
 * seven-character Weeks mask. Task times are written as HH:mm:ss text and combined with a date
 * through CDate(date + ' ' + time) in the queries. AppendBatchToPlan walks all routes, and
 * AppendToPlan deletes a route's plans starting after the database's current time, then
 * regenerates Style 2 plans up to now through AddPlan in spans under 1000 days. Update and Delete
 * run AppendToPlan before changing a task, so plans up to the present are generated from the task
 * as it stood.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Globalization;
using System.Collections.Generic;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.DBUtility;

namespace OBMEVAN.Data.GPOleDbDAL
{
    public class GP_Task : IGP_Task
    {
        #region Constructor

        public GP_Task()
        { }

        #endregion

        #region IGP_Task

        public int GetID(GPModel.GP_Task model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select TaskID from GP_Task ");
            strSql.Append("where RouteID = @RouteID ");
            // Finds the task whose times, placed on the model's start date, equal the model's
            // start and finish. For a 22:00 to 06:00 task with OutOfDay set, the finish compared
            // is 06:00 on the next day. @Date is sent as DBDate, a date without a time.
            strSql.Append("and CDate(@Date + ' ' + StartTime) = @StartTime ");
            strSql.Append("and DateAdd('d',abs(OutOfDay),CDate(@Date + ' ' + FinishTime)) = @FinishTime ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@RouteID", OleDbType.Integer),
					new OleDbParameter("@Date", OleDbType.DBDate),
					new OleDbParameter("@StartTime", OleDbType.Date),
                    new OleDbParameter("@FinishTime", OleDbType.Date)};
            parameters[0].Value = model.RouteID;
            parameters[1].Value = model.StartTime.Date;
            parameters[2].Value = model.StartTime;
            parameters[3].Value = model.FinishTime;

            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

        public bool ContainsRecord(int RouteID, DateTime dtStart, DateTime dtFinish,int iExtend)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("Select TaskID from GP_Task ");
            strSql.Append("Where RouteID = @RouteID ");
            // This overlap test looks only at the occurrence on dtStart's date: the task must end
            // at or after the widened start and begin at or before the widened finish.
            strSql.Append("and DateAdd('d',abs(OutOfDay),CDate(@Date + ' ' + FinishTime)) >= @StartTime ");
            strSql.Append("and CDate(@Date + ' ' + StartTime) <= @FinishTime ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@RouteID", OleDbType.Integer),
					new OleDbParameter("@Date", OleDbType.DBDate),
					new OleDbParameter("@StartTime", OleDbType.Date),
                    new OleDbParameter("@FinishTime", OleDbType.Date)};
            parameters[0].Value = RouteID;
            parameters[1].Value = dtStart.Date;
            // iExtend widens the window by that many minutes on both sides; a negative value
            // narrows it.
            parameters[2].Value = dtStart.AddMinutes(-iExtend);
            parameters[3].Value = dtFinish.AddMinutes(iExtend);

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }

        // 获取最小任务时长
        public int GetMinTaskLength(int RouteID)
        {
            StringBuilder strSql = new StringBuilder();
            // Both times are placed on today's Date() so DATEDIFF can count minutes, and OutOfDay
            // adds a day to the finish. Example: 22:00 to 06:00 with OutOfDay gives 480, and 08:00
            // to 10:00 without it gives 120. The smallest value over the route's tasks is
            // returned.
            strSql.Append("SELECT Min(abs(DATEDIFF('n',");
            strSql.Append("DateAdd('d',abs(OutOfDay),CDate(CStr(Date()) + ' ' + FinishTime)),");
            strSql.Append("CDate(CStr(Date()) + ' ' + StartTime) ))) ");
            strSql.Append("From GP_Task Where RouteID = @RouteID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@RouteID", OleDbType.Integer,4)};
            parameters[0].Value = RouteID;

            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

        // 获取任务间隔时长
        public int GetMinTaskIntervals(int RouteID)
        {
            StringBuilder strSql = new StringBuilder();
            // Pairs every task's start with every other task's finish (the TaskIDs must differ)
            // and takes the smallest absolute gap in minutes. Example: tasks 08:00-10:00 and
            // 10:30-12:00 give gaps of 30 and 240, so the result is 30.
            strSql.Append("SELECT Min(abs(DATEDIFF('n',");
            strSql.Append("CDate(CStr(Date()) + ' ' + TS.StartTime),TF.FinishTime))) ");
            strSql.Append("From GP_Task TS,(SELECT TaskID,");
            strSql.Append("DateAdd('d',abs(OutOfDay),CDate(CStr(Date()) + ' ' + FinishTime)) AS FinishTime ");
            strSql.Append("From GP_Task Where RouteID = @RouteID) AS TF ");
            strSql.Append("Where TS.RouteID = @RouteID AND TS.TaskID <> TF.TaskID");
            OleDbParameter[] parameters = {
                    new OleDbParameter("@RouteID", OleDbType.Integer,4)};
            parameters[0].Value = RouteID;

            return DbHelperOleDb.GetID(strSql.ToString(), parameters);
        }

        private bool AddPlan(int routeid, DateTime start, DateTime finish)
        {
            bool ret = false;
            try
            {
                // The start date is written as an invariant yyyy-MM-dd literal and placed inside
                // #...# delimiters in the SQL below.
                string sDate = start.Date.ToString("yyyy'-'MM'-'dd", CultureInfo.InvariantCulture);

                // GP_IDENTITY supplies day offsets: each id becomes a TaskDate equal to the start
                // date plus id days, cross-joined with the route's tasks, so the span covered
                // depends on the ids present. A date qualifies when its occurrence starts after
                // the task's CreateTime and within (start, finish], on a weekday whose Weeks
                // character is 1, and when no Style 1 plan on any route holds that date. Weekday
                // returns 1 for Sunday, so 0111110 means Monday to Friday.
                string strSql = "Insert Into GP_Plan(PlanDate,StartTime,FinishTime,OutOfDay,RouteID,Pin2,Style) "
                    + "SELECT TD.TaskDate,TK.StartTime,TK.FinishTime,TK.OutOfDay,TK.RouteID,0 AS Pin2,2 AS Style "
                    + "FROM GP_Task as TK,(SELECT CStr(DATEADD('d' , id , #" + sDate + "#)) as TaskDate FROM GP_IDENTITY) as TD "
                    + "Where CDate(TD.TaskDate + ' ' + TK.StartTime) > TK.CreateTime and TK.RouteID = @RouteID "
                    + "and CDate(TD.TaskDate + ' ' + TK.StartTime) > @StartTime "
                    + "and CDate(TD.TaskDate + ' ' + TK.StartTime) <= @FinishTime "
                    + "and mid(TK.Weeks,Weekday(TD.TaskDate),1) = '1' "
                    + "and TD.TaskDate not in (SELECT PlanDate FROM GP_Plan Where CDate(Plandate) > #" + sDate + "# And Style = 1) ";

                OleDbParameter[] parameters = {
                    new OleDbParameter("@RouteID", OleDbType.Integer),
                    new OleDbParameter("@StartTime", OleDbType.Date),
                    new OleDbParameter("@FinishTime", OleDbType.Date)};

                parameters[0].Value = routeid;
                parameters[1].Value = start;
                parameters[2].Value = finish;

                // The affected-row count is ignored; only an exception makes the result false.
                DbHelperOleDb.ExecuteSql(strSql, parameters);
                ret = true;
            }
            catch
            {
            }

            return ret;
        }

        private bool DelPlan(int routeid, DateTime time)
        {
            bool ret = false;
            try
            {
                // Removes the route's plans of every style that start after the given time.
                string strSql = "Delete From GP_Plan Where RouteID = @RouteID and CDate(PlanDate + ' ' + StartTime) > @Time ";
                OleDbParameter[] parameters = {
                    new OleDbParameter("@RouteID", OleDbType.Integer),
                    new OleDbParameter("@Time", OleDbType.Date)};

                parameters[0].Value = routeid;
                parameters[1].Value = time;

                DbHelperOleDb.ExecuteSql(strSql, parameters);
                ret = true;
            }
            catch
            {
            }

            return ret;
        }

        private bool AppendToPlan(int routeid)
        {
            bool ret = true;
            // The aggregates return one row. MaxStart is the latest Style 2 plan start not after
            // Now(), MinTime is the earliest task creation time, and CurTime is the database
            // clock. The left join keeps MinTime when no plan exists yet.
            string strSql = "SELECT Max(CDate(P.PlanDate + ' ' + P.StartTime)) AS MaxStart,Min(T.CreateTime) AS MinTime,Now() AS CurTime "
                + "FROM GP_Task T LEFT JOIN GP_Plan P ON (P.RouteID = T.RouteID and P.Style = 2 and CDate(P.PlanDate  + ' ' + P.StartTime) <= Now()) "
                + "WHERE T.RouteID = " + routeid;
            DataSet ds = DbHelperOleDb.Query(strSql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                DateTime time = DateTime.Parse(ds.Tables[0].Rows[0]["CurTime"].ToString());
                // Plans after CurTime are removed first, so after regeneration the route only has
                // plans up to CurTime.
                ret = DelPlan(routeid, time);
                if (ret)
                {
                    DateTime start;
                    // Without a generated plan, generation starts one minute before the earliest
                    // task was created. If the route has no tasks, it starts at CurTime, and the
                    // time > start test below then adds nothing. Otherwise it resumes at MaxStart,
                    // which AddPlan's strict lower bound leaves out.
                    if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MaxStart"].ToString()))
                    {
                        if (string.IsNullOrEmpty(ds.Tables[0].Rows[0]["MinTime"].ToString()))
                        {
                            start = time;
                        }
                        else
                        {
                            start = DateTime.Parse(ds.Tables[0].Rows[0]["MinTime"].ToString()).AddMinutes(-1);
                        }
                    }
                    else
                    {
                        start = DateTime.Parse(ds.Tables[0].Rows[0]["MaxStart"].ToString());
                    }

                    if (time > start)
                    {
                        // Splits long spans into 999-day calls. Example: a span of 2500 days runs
                        // two chunks of 999 days, leaving 1501 and then 502, followed by a last
                        // call from start to CurTime. Each chunk's end is the exclusive start of
                        // the next call, so boundary dates are never added twice.
                        int diff = (time.Date - start.Date).Days;
                        while (diff >= 1000)
                        {
                            DateTime fin = start.AddDays(999);
                            ret = AddPlan(routeid, start, fin);
                            if (!ret) break;
                            start = fin;
                            diff -= 999;
                        }

                        if (ret)
                        {
                            ret = AddPlan(routeid, start, time);
                        }
                    }
                }
            }

            return ret;
        }

        public bool AppendBatchToPlan()
        {
            bool ret = true;
            string strSql = "SELECT RouteID From GP_Route ";
            DataSet ds = DbHelperOleDb.Query(strSql);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Stops at the first route whose regeneration fails and returns false; the
                    // remaining routes are skipped.
                    ret = AppendToPlan(int.Parse(ds.Tables[0].Rows[i]["RouteID"].ToString()));
                    if (!ret) break;
                }
            }

            return ret;
        }

        public bool AddBatch(List<GPModel.GP_Task> list)
        {
            List<string> SQLStringList = new List<string>();
            string strSql = string.Empty;
            bool ret = true;
            for (int i = 0; i < list.Count; i++)
            {
                // Times are written as invariant HH:mm:ss text and OutOfDay as True or False.
                // Quotes in Weeks are doubled, a null Weeks becomes empty, and CreateTime takes
                // the database's Now().
                strSql = "Insert Into GP_Task(RouteID,StartTime,FinishTime,OutOfDay,Weeks,Flag,CreateTime) "
                    + string.Format("Values ({0},", list[i].RouteID)
                    + string.Format("'{0}',", string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss}", list[i].StartTime))
                    + string.Format("'{0}',", string.Format(CultureInfo.InvariantCulture, "{0:HH:mm:ss}", list[i].FinishTime))
                    + string.Format("{0},'{1}',{2},Now())", list[i].OutOfDay, (list[i].Weeks ?? string.Empty).Replace("'", "''"), list[i].Flag);
                SQLStringList.Add(strSql);
            }

            // All the inserts are passed together to ExecuteTrans; an empty list returns true
            // without touching the database.
            if (list.Count > 0)
            {
                ret = DbHelperOleDb.ExecuteTrans(SQLStringList);
            }

            return ret;
        }

        public bool Update(GPModel.GP_Task model)
        {
            // Only Weeks and Flag change, while the times and OutOfDay stay as stored. If plan
            // regeneration fails, the task is left unchanged and false is returned.
            bool ret = AppendToPlan(model.RouteID);
            if (ret)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("Update GP_Task set ");
                strSql.Append(string.Format("Weeks='{0}',Flag={1} ", (model.Weeks ?? string.Empty).Replace("'", "''"), model.Flag));
                strSql.Append(string.Format("Where TaskID = {0} ", model.TaskID));

                ret = DbHelperOleDb.ExecuteSql(strSql.ToString()) > 0;
            }

            return ret;
        }

        public bool Delete(int RouteID,int TaskID)
        {
            // RouteID is used only for plan regeneration; the row is deleted by TaskID alone.
            bool ret = AppendToPlan(RouteID);
            if (ret)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("delete from GP_Task ");
                strSql.Append("where TaskID=@TaskID");
                OleDbParameter[] parameters = {
                    new OleDbParameter("@TaskID", OleDbType.Integer,4)};
                parameters[0].Value = TaskID;

                ret = DbHelperOleDb.ExecuteSql(strSql.ToString(), parameters) > 0;
            }

            return ret;
        }


        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT TaskID,RouteID,StartTime,FinishTime,OutOfDay,Weeks,Flag ");
            strSql.Append("FROM GP_Task ");
            // A blank strWhere lists all tasks; a null one throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append("Where " + strWhere + " ");
            }
            strSql.Append("ORDER BY StartTime,TaskID");
            return DbHelperOleDb.Query(strSql.ToString());
        }

        public GPModel.GP_Task GetModel(string strWhere)
        {
            DataSet ds = GetList(strWhere);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                return DataConvert(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        public GPModel.GP_Task DataConvert(DataRow dr)
        {
            OBMEVAN.Data.GPModel.GP_Task model = new OBMEVAN.Data.GPModel.GP_Task();
            if (dr["TaskID"] != null && dr["TaskID"].ToString() != "")
            {
                model.TaskID = int.Parse(dr["TaskID"].ToString());
            }
            if (dr["RouteID"] != null && dr["RouteID"].ToString() != "")
            {
                model.RouteID = int.Parse(dr["RouteID"].ToString());
            }
            // If StartTime comes back as a bare time such as 08:00:00, DateTime.Parse gives that
            // time on today's date.
            if (dr["StartTime"] != null && dr["StartTime"].ToString() != "")
            {
                model.StartTime = DateTime.Parse(dr["StartTime"].ToString());
            }
            if (dr["FinishTime"] != null && dr["FinishTime"].ToString() != "")
            {
                model.FinishTime = DateTime.Parse(dr["FinishTime"].ToString());
            }
            if (dr["OutOfDay"] != null && dr["OutOfDay"].ToString() != "")
            {
                // bool.Parse accepts the True or False text that a boolean column produces; any
                // other text throws.
                model.OutOfDay = bool.Parse(dr["OutOfDay"].ToString());
            }
            if (dr["Weeks"] != null && dr["Weeks"].ToString() != "")
            {
                model.Weeks = dr["Weeks"].ToString();
            }
            if (dr["Flag"] != null && dr["Flag"].ToString() != "")
            {
                model.Flag = int.Parse(dr["Flag"].ToString());
            }
            return model;
        }
        #endregion
    }
}
