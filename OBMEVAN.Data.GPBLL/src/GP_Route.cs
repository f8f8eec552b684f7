/*
 * Business layer for patrol routes, forwarding queries and edits to an IGP_Route service found
 * through the IApplication. When rows become models, DataTableToList also derives each route's
 * start and finish tag from its Tags string.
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
	/// GP_Route
	/// </summary>
	public class GP_Route
	{
		/// <summary>
		/// Null when the application returns no IGP_Route service or one of another type.
		/// </summary>
		private readonly IGP_Route dal;
        private IApplication _ia;
        private static bool m_isloadall;
        private static bool m_isUpdate;
        public GP_Route(IApplication ia)
		{
            _ia = ia;
            object o = ia.GetService(typeof(IGP_Route));
            if (o != null)
            {
                dal = o as IGP_Route;
            }

		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int RouteID)
		{
			return dal.Exists(RouteID);
		}
		/// <summary>
		/// 得到最大ID
		/// </summary>
		/// <returns></returns>
		public int GetMaxID()
		{
			return dal.GetMaxID();
		}
		/// <summary>
        /// 通过其它字段获得表ID
		/// </summary>
        public int GetID(string Field, string Value)
		{
            return dal.GetID(Field, Value);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_Route model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_Route model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int RouteID)
		{
			return dal.Delete(RouteID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string Route_IDlist)
		{
			return dal.DeleteList(Route_IDlist);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
        /// <summary>
        /// 获得一个实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Route GetModel(string strWhere)
        {
            return dal.GetModel(strWhere);
        }


		/// <summary>
		/// 获得数据列表
		///strWhere 为null时候查全部
		/// </summary>
		public List<OBMEVAN.Data.GPModel.GP_Route> GetModelList(string strWhere)
		{
			// Reads the first table, so the data layer must return at least one; each row then
			// goes through the tag parsing in DataTableToList.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// /得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
        /// <param name="bTimeConvert">时间转换</param>
		/// <returns></returns>
        public List<OBMEVAN.Data.GPModel.GP_Route> DataTableToList(DataTable dt, bool bTimeConvert = false)
		{
            // Models are added in row order; an empty table gives an empty list.
            List<OBMEVAN.Data.GPModel.GP_Route> listResault = new List<OBMEVAN.Data.GPModel.GP_Route>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
                    OBMEVAN.Data.GPModel.GP_Route model = dal.DataConvert(dt.Rows[i]);
                    // Tags is split on both commas and semicolons; a null Tags throws here.
                    string[] Tags = model.Tags.Split(new char[] { ',', ';' });
                    // The first entry is the start tag and the last is the finish tag, so 3,7;9
                    // gives StartTag 3 and FinishTag 9, and a single tag 5 gives 5 for both. An
                    // empty or non-numeric entry makes Int32.Parse throw FormatException, which
                    // ends the whole list.
                    model.StartTag = Int32.Parse(Tags[0]);
                    model.FinishTag = Int32.Parse(Tags[Tags.Length - 1]);
					listResault.Add(model);
				}
			}
			return listResault;
		}
	}
}
