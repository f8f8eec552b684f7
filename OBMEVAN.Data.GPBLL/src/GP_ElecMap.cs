/*
 * Business layer for electronic map tags and the lines that join pairs of tags, forwarding to an
 * IGP_ElecMap service resolved from the IApplication. Tag rows are keyed by MapID and TagID, while
 * lines are looked up or added by a map and two tag IDs. DeleteList ties the two together by
 * removing lines for the tags it has just deleted.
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
	/// GP_ElecMap
	/// </summary>
	public class GP_ElecMap
	{
		/// <summary>
		/// Stays null when the application returns no IGP_ElecMap service or one of another type.
		/// </summary>
		private readonly IGP_ElecMap dal;
		public GP_ElecMap(IApplication ia)
		{
            object o = ia.GetService(typeof(IGP_ElecMap));
            if (o != null)
            {
                dal = o as IGP_ElecMap;
            }

		}

		#region  BasicMethod
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(OBMEVAN.Data.GPModel.GP_ElecMap model)
		{
			return dal.Add(model);
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(OBMEVAN.Data.GPModel.GP_ElecMap model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int MapID, int TagID)
		{
			
			return dal.Delete(MapID, TagID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(int MapID, string TagIDList)
		{
			// Lines are removed only after the tags themselves were deleted; DelLine's result does
			// not change the return value, so true means the tag deletion succeeded.
			if (dal.DeleteList(MapID, TagIDList))
            {
				DelLine(MapID, TagIDList);
                return true;
            }
			return false;
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			return dal.GetList(strWhere);
		}

        public OBMEVAN.Data.GPModel.GP_ElecMap GetModel(string strWhere)
        {
            return dal.GetModel(strWhere);
        }
		/// <summary>
		/// 获得数据列表
		///strWhere 为null时候查全部
		/// </summary>
		public List<OBMEVAN.Data.GPModel.GP_ElecMap> GetModelList(string strWhere)
		{
			DataSet ds = dal.GetList(strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		/// <summary>
		/// /得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns></returns>
		public List<OBMEVAN.Data.GPModel.GP_ElecMap> DataTableToList(DataTable dt)
		{
			// One model per row in row order via DataConvert; an empty table yields an empty list.
			List<OBMEVAN.Data.GPModel.GP_ElecMap> listResault = new List<OBMEVAN.Data.GPModel.GP_ElecMap>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
					OBMEVAN.Data.GPModel.GP_ElecMap model = dal.DataConvert(dt.Rows[i]);
					listResault.Add(model);
				}
			}
			return listResault;
		}
		#endregion

		#region 电子地图连接线

		public int GetLineID(int MapID, int TagAID, int TagBID)
		{
			return dal.GetLineID(MapID, TagAID, TagBID);
		}
		public bool AddLine(int MapID, int TagAID, int TagBID)
		{
			return dal.AddLine(MapID, TagAID, TagBID);
		}
		/// <summary>
		/// Takes the same MapID and TagIDList string that DeleteList uses, so the data layer
		/// receives the tag list unchanged.
		/// </summary>
		public bool DelLine(int MapID, string TagIDList)
		{
			return dal.DelLine(MapID, TagIDList);
		}
		/// <summary>
		/// Unlike DelLine, takes only an ID list and no MapID.
		/// </summary>
		public bool DelLines(string IDList)
		{
			return dal.DelLines(IDList);
		}

		public DataSet GetLines(string strWhere)
		{
			return dal.GetLines(strWhere);
		}
		/// <summary>
		/// 获得该电子地图的最后一条记录
		/// </summary>
		public DataSet GetLastData(string strWhere)
		{
			return dal.GetLastData(strWhere);
		}
		#endregion
	}
}
