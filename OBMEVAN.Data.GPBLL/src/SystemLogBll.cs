/*
 * Business layer for system log records keyed by an int ID, forwarding to an ISystemLog
 * data-access service resolved from the IApplication. List methods read through GetList and
 * convert rows with DataTableToList. InitTable hands table initialisation to the data layer.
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
	/// SystemLog
	/// </summary>
	public class SystemLogBll
	{
		/// <summary>
		/// Null when the application returns no ISystemLog service or one of another type.
		/// </summary>
		private readonly ISystemLog dal;
        private IApplication _ia;
        public SystemLogBll(IApplication ia)
		{
            _ia = ia;
            object o = ia.GetService(typeof(ISystemLog));
            if (o != null)
            {
                dal = o as ISystemLog;
            }
		}

		#region  BasicMethod
		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		return dal.GetMaxId();
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int ID)
		{
			return dal.Exists(ID);
		}

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(SystemLog model)
        {
            // Unlike Update and Delete, Add returns an int from the data layer rather than a bool.
            return dal.Add(model);
        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(SystemLog model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int ID)
		{
			
			return dal.Delete(ID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string IDlist )
		{
			return dal.DeleteList(IDlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public SystemLog GetModel(int ID)
		{
			return dal.GetModel(ID);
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
		public List<SystemLog> GetModelList(string strWhere)
		{
			// Reads the first table of the result, so the data layer must return at least one.
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// /得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns></returns>
		public List<SystemLog> DataTableToList(DataTable dt)
		{
			// One model per row in row order; an empty table gives an empty list.
			List<SystemLog> listResault = new List<SystemLog>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					SystemLog model = dal.DataConvert(dt.Rows[i]);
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
		/// <summary>
		/// 初始化记录
		/// </summary>
		public void InitTable()
		{
			dal.InitTable();
		}
		#endregion
	}
}
