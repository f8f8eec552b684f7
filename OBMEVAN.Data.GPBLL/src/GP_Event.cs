/*
 * Business layer for event types, forwarding to an IGP_Event data-access service from the
 * IApplication. GetModelList seeds the table: when an unfiltered query finds no rows, it adds one
 * default event and reads again, so the event list is not left empty. DataTableToList can also ask
 * the data layer to convert time fields on each model.
 */
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;
using OBMEVAN.Utils;

namespace OBMEVAN.Data.GPBLL
{
	/// <summary>
	/// GP_Event
	/// </summary>
	public class GP_Event
	{
		private readonly IGP_Event dal;
        private IApplication _ia;
        public GP_Event(IApplication ia)
		{
            _ia = ia;
            object o = ia.GetService(typeof(IGP_Event));
            if (o != null)
            {
                dal = o as IGP_Event;
            }
		}

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int EventID)
		{
			return dal.Exists(EventID);
		}
		/// <summary>
		/// 通过其它字段获得表ID
		/// </summary>
		public int GetID(string Field, string Value)
		{
			// Looks up a row ID by matching Field against Value; both are passed through
			// unchanged.
			return dal.GetID(Field, Value);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_Event model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_Event model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int EventID)
		{
			return dal.Delete(EventID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string EventIDlist)
		{
			return dal.DeleteList(EventIDlist);
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_Event GetModel(int EventID)
		{
			return dal.GetModel(EventID);
		}
		
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public OBMEVAN.Data.GPModel.GP_Event GetModel(DataRow dr)
		{
			return dal.DataConvert(dr);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 导入缺省数据
		/// </summary>
		private void AppDefaultEvent()
		{
			OBMEVAN.Data.GPModel.GP_Event model = new OBMEVAN.Data.GPModel.GP_Event();
			// Only the name is set, taken from the localized text for key SNormal; the other
			// fields keep their model defaults.
			model.EventName = SysDialogs.GetText("SNormal");
			Add(model);
		}

		/// <summary>
		/// 获得数据列表
		/// strWhere为null时候查全部
		/// </summary>
		public List<OBMEVAN.Data.GPModel.GP_Event> GetModelList(string strWhere)
		{
			DataSet ds = GetList(strWhere);
			// Seeding happens only when strWhere is null or empty and the first table exists and
			// is empty; a filtered query with no rows returns an empty list without adding
			// anything.
			if ((ds != null)&&(ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count == 0) && (string.IsNullOrEmpty(strWhere)))
			{
				AppDefaultEvent();
				// Re-reads so the returned list includes the default event just added.
				ds = GetList(strWhere);
			}
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// 得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <param name="bTimeConvert">时间转换</param>
		/// <returns></returns>
		public List<OBMEVAN.Data.GPModel.GP_Event> DataTableToList(DataTable dt, bool bTimeConvert = false)
		{
			List<OBMEVAN.Data.GPModel.GP_Event> listResault = new List<OBMEVAN.Data.GPModel.GP_Event>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					OBMEVAN.Data.GPModel.GP_Event model = dal.DataConvert(dt.Rows[i]);
					if (bTimeConvert)
					{
						// TimeDataConvert updates the model through ref after the basic
						// conversion, so it runs only when bTimeConvert is true, which is off by
						// default.
						dal.TimeDataConvert(ref model, dt.Rows[i]);
					}
					listResault.Add(model);
				}
			}
			return listResault;
		}
		#endregion
	}
}
