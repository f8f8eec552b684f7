/*
 * Declares task access where a task is found by RouteID and TaskID together, or by a whole model
 * in GetID. ContainsRecord checks one RouteID over a start-to-finish range with an extra int, and
 * tasks are added only in batches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层任务
    /// </summary>
    public interface IGP_Task
    {
        int GetID(GP_Task model);
        bool ContainsRecord(int RouteID, DateTime dtStart, DateTime dtFinish, int iExtend);
        int GetMinTaskLength(int RouteID);
        int GetMinTaskIntervals(int RouteID);
        bool AppendBatchToPlan();
        bool AddBatch(List<GP_Task> list);
        bool Update(GP_Task model);
        bool Delete(int RouteID, int TaskID);
        DataSet GetList(string strWhere);
        GP_Task GetModel(string strWhere);
        GP_Task DataConvert(DataRow dr);
    }
}
