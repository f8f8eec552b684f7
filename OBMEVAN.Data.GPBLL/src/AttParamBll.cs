/*
 * Business layer for AttParam records, each keyed by a PARANAME string. The constructor looks up
 * an IAttParam data-access service from the IApplication, and each public method forwards to that
 * service. GetModelList and DataTableToList turn the DataSet from GetList into AttParam models row
 * by row. IsUpdateDB and UpdateDB pass database upgrade checks through to the same service.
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
	/// AttParam
	/// </summary>
	public class AttParamBll
	{
		/// <summary>
		/// Data-access service resolved once in the constructor; it stays null when the application
		/// has no IAttParam service or returns an object of another type, because the as cast
		/// yields null in that case.
		/// </summary>
		private readonly IAttParam dal;
        private IApplication _ia;
        public AttParamBll(IApplication ia)
		{
            _ia = ia;
            object o = ia.GetService(typeof(IAttParam));
            if (o != null)
            {
                dal = o as IAttParam;
            }
		}

		#region  BasicMethod
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string PARANAME)
		{
			return dal.Exists(PARANAME);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(AttParam model)
		{
			dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(AttParam model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string PARANAME)
		{
			
			return dal.Delete(PARANAME);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string PARANAMElist )
		{
			return dal.DeleteList(PARANAMElist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public AttParam GetModel(string PARANAME)
		{
			return dal.GetModel(PARANAME);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得数据列表
		///strWhere 为null时候查全部
		/// </summary>
		public List<AttParam> GetModelList(string strWhere)
		{
			// Reads the first table of the result, so the data layer must return a DataSet holding
			// at least one table.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// /得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns></returns>
		public List<AttParam> DataTableToList(DataTable dt)
		{
			// Returns a list in every case, empty for a table with no rows, holding one model per
			// row in row order as built by the data layer's DataConvert.
			List<AttParam> listResault = new List<AttParam>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					AttParam model = dal.DataConvert(dt.Rows[i]);
					listResault.Add(model);
				}
			}
			return listResault;
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passes an empty condition to GetList; the data layer decides which rows that
            // selects.
            return GetList("");
        }
		#endregion

        #region 数据升级
        /// <summary>
        /// 是否需要升级
        /// </summary>
        public bool IsUpdateDB()
        {
            return dal.IsUpdateDB();
        }
        /// <summary>
        /// 升级数据库
        /// </summary>
        public bool UpdateDB()
        {
            return dal.UpdateDB();
        }
        #endregion
	}
}
