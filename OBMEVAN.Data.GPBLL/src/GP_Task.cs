/*
 * Business layer for patrol tasks on routes, forwarding every call to an IGP_Task data-access
 * service taken from the IApplication. Besides edits and queries, it passes on overlap checks,
 * task length and interval lookups, and batch insertion. DataTableToList turns the DataSet from
 * GetList into GP_Task models.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;
using OBMEVAN.Utils;

namespace OBMEVAN.Data.GPBLL
{
	/// <summary>
	/// GP_Task
	/// </summary>
	public class GP_Task
	{
		/// <summary>
		/// Null when the IApplication returns no IGP_Task service or one of another type.
		/// </summary>
		private readonly IGP_Task dal;
		public GP_Task(IApplication ia)
		{
            object o = ia.GetService(typeof(IGP_Task));
            if (o != null)
            {
                dal = o as IGP_Task;
            }
		}
		/// <summary>
		/// 获得该任务的ID
		/// </summary>
		public int GetID(OBMEVAN.Data.GPModel.GP_Task model)
		{
			// Takes the whole model as lookup input; no separate key is passed.
			return dal.GetID(model);
		}
		/// <summary>
		/// 是否同路线下存在与待设置的任务重叠的记录
		/// dtStart：dateTimePickerStart.值,
		/// dtFinish：dateTimePickerFinish.值
		/// </summary>
		public bool ContainsRecord(int RouteID, DateTime dtStart, DateTime dtFinish, int iExtend)
		{
			// RouteID, both times and iExtend go to the data layer unchanged, and the data layer
			// decides what counts as an overlap.
			return dal.ContainsRecord(RouteID, dtStart, dtFinish, iExtend);
		}
		/// <summary>
		/// 获取计划巡更的周期（分钟数）
		/// </summary>
		public int GetMinTaskLength(int RouteID)
		{
			return dal.GetMinTaskLength(RouteID);
		}
		/// <summary>
		/// 获取批量放计划时最小的周期间隔
		/// </summary>
		public int GetMinTaskIntervals(int RouteID)
		{
			return dal.GetMinTaskIntervals(RouteID);
		}
		/// <summary>
		/// 追加计划
		/// </summary>
		/// <returns>bool</returns>
		public bool AppendBatchToPlan()
		{
			// Takes no arguments, so whatever it appends is chosen entirely inside the data layer.
			return dal.AppendBatchToPlan();
		}
		/// <summary>
		/// 批量添加数据
		/// </summary>
		public bool AddBatch(List<OBMEVAN.Data.GPModel.GP_Task> list)
		{
			return dal.AddBatch(list);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_Task model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int RouteID, int TaskID)
		{
			// A task is addressed by route and task ID together.
			return dal.Delete(RouteID, TaskID);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="strWhere">条件</param>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得一个实体
        /// </summary>
        /// <param name="strWhere">条件</param>
        public OBMEVAN.Data.GPModel.GP_Task GetModel(string strWhere)
        {
            return dal.GetModel(strWhere);
        }
		/// <summary>
		/// 获得数据列表
		///strWhere 为null时候查全部
		/// </summary>
		public List<OBMEVAN.Data.GPModel.GP_Task> GetModelList(string strWhere)
		{
			// Reads the first table, so the data layer must return at least one.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// /得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns></returns>
		public List<OBMEVAN.Data.GPModel.GP_Task> DataTableToList(DataTable dt)
		{
			// One model per row in row order; an empty table gives an empty list, never null.
			List<OBMEVAN.Data.GPModel.GP_Task> listResault = new List<OBMEVAN.Data.GPModel.GP_Task>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					OBMEVAN.Data.GPModel.GP_Task model = dal.DataConvert(dt.Rows[i]);
					listResault.Add(model);
				}
			}
			return listResault;
		}
	}
}
