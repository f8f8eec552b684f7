/*
 * Declares record access with several ways to pick rows: a where string, a whole model, a
 * SinceTime to TillTime range, or every row. Updates can target one ID with a PlanID, all rows
 * matching a where string, or no stated rows in UpdatePlanID; the statistics queries take a
 * StatParam.
 */
using System;
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层巡更记录
    /// </summary>
    public interface IGP_RecordLog
    {
        bool Exists(string strWhere);
        bool Exists(GP_RecordLog model);
        bool Add(GP_RecordLog model);
        bool Update(GP_RecordLog model);
        bool Update(int ID, int PlanID);
        bool Update(int PlanID, string strWhere);
        bool UpdatePlanID();
        bool Delete(GP_RecordLog model);
        bool Delete(string strWhere);
        bool Delete(DateTime SinceTime, DateTime TillTime);
        bool DeleteAll();
        DataSet GetHisTagList(DateTime dtStart, DateTime dtFinish);
        DataSet GetHisEventList(DateTime dtStart, DateTime dtFinish, string IDList = null);
        DataSet GetExceptTask(DateTime time, int PlanID);
        DataSet GetPlanList(StatParam model);
        DataSet GetList(StatParam model);
        GP_RecordLog DataConvert(DataRow dr);
    }
}
