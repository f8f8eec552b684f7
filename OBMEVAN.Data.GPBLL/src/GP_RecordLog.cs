/*
 * Business-layer access to recorded log entries, with the data access object taken once from the
 * application's service lookup in the constructor. Most methods pass their filter strings, models,
 * IDs or time ranges straight to that object and return its result, including plan updates and
 * deletes by condition or time span. GetPlanList and GetList check that the data object exists and
 * return null otherwise. GetModelList calls GetList and maps the first table of its DataSet to
 * models through DataTableToList, which uses the data layer's row converter.
 */
using System;
using System.Data;
using System.Collections.Generic;
using GPDAL = OBMEVAN.Data.GPIDAL;
using GPModel = OBMEVAN.Data.GPModel;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// GP_RecordLog
    /// </summary>
    public class GP_RecordLog
    {
        /// <summary>
        /// Null when the service lookup returns nothing or an object of another type; only
        /// GetPlanList and GetList test for that before use.
        /// </summary>
        private readonly OBMEVAN.Data.GPIDAL.IGP_RecordLog dal;
        private OBMEVAN.Framework.IApplication _ia;

        public GP_RecordLog(OBMEVAN.Framework.IApplication ia)
        {
            _ia = ia;
            object s = ia.GetService(typeof(OBMEVAN.Data.GPIDAL.IGP_RecordLog));
            if (s != null)
            {
                dal = s as OBMEVAN.Data.GPIDAL.IGP_RecordLog;
            }
        }

        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string strWhere)
        {
            return dal.Exists(strWhere);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(GPModel.GP_RecordLog model)
        {
            return dal.Exists(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(GPModel.GP_RecordLog model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(GPModel.GP_RecordLog model)
        {
            return dal.Update(model);
        }
        /// <summary>
        /// 更新计划
        /// </summary>
        public bool Update(int ID, int PlanID)
        {
            // Overloads are chosen by argument types: a call with (int, int) lands here, and a
            // call with (int, string) goes to the next method.
            return dal.Update(ID, PlanID);
        }
        /// <summary>
        /// 更新计划
        /// </summary>
        public bool Update(int PlanID, string strWhere)
        {
            return dal.Update(PlanID, strWhere);
        }
        /// <summary>
        /// 更新所有
        /// </summary>
        public bool UpdatePlanID()
        {
            return dal.UpdatePlanID();
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(GPModel.GP_RecordLog model)
        {
            return dal.Delete(model);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(string strWhere)
        {
            return dal.Delete(strWhere);
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(DateTime SinceTime, DateTime TillTime)
        {
            return dal.Delete(SinceTime, TillTime);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        public bool DeleteAll()
        {
            return dal.DeleteAll();
        }
        /// <summary>
        /// 获取历史属性列表
        /// </summary>
        public DataSet GetHisTagList(DateTime dtStart, DateTime dtFinish)
        {
            return dal.GetHisTagList(dtStart, dtFinish);
        }

        /// <summary>
        /// 获取历史事件列表
        /// </summary>
        public DataSet GetHisEventList(DateTime dtStart, DateTime dtFinish, string IDlist = null)
        {
            // IDlist defaults to null, so callers may omit it, and the data layer then receives
            // null.
            return dal.GetHisEventList(dtStart, dtFinish, IDlist);
        }

        /// <summary>
        /// 获取执行不成功的任务
        /// </summary>
        public DataSet GetExceptTask(DateTime time, int PlanID)
        {
            return dal.GetExceptTask(time, PlanID);
        }
        public DataSet GetPlanList(GPModel.StatParam model)
        {
            // Guards against a missing data service: the caller gets null instead of a DataSet.
            if (dal != null)
            {
                return dal.GetPlanList(model);
            }
            return null;
        }
        public DataSet GetList(GPModel.StatParam model)
        {
            if (dal != null)
            {
                return dal.GetList(model);
            }
            return null;
        }

        /// <summary>
        /// 获得日志记录数据列表
        /// </summary>
        public List<GPModel.GP_RecordLog> GetModelList(GPModel.StatParam model)
        {
            // Calls this class's GetList, so the result goes through its null guard; a DataSet is
            // expected here because its first table is read next.
            DataSet ds = this.GetList(model);
            return DataTableToList(ds.Tables[0]);
        }

        //将DataTable转换为泛型集合list<model>
        public List<GPModel.GP_RecordLog> DataTableToList(DataTable dt)
        {
            List<GPModel.GP_RecordLog> modelList = new List<GPModel.GP_RecordLog>();
            int rowsCount = dt.Rows.Count;
            // With no rows the loop is skipped and an empty list is returned, never null.
            if (rowsCount > 0)
            {
                GPModel.GP_RecordLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row is converted by the data layer, so the list keeps the table's row
                    // order.
                    model = dal.DataConvert(dt.Rows[n]);
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        #endregion  BasicMethod
    }
}
