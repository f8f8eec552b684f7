/*
 * Business layer for people and the patrol role, forwarding to an IGP_User data-access service
 * found through the IApplication. People are identified by UserID or Pin2: GetUserPin2 maps one to
 * the other, and patrol membership is added or removed by Pin2. Two list methods feed
 * DataTableToList from different queries, GetModelList from the patrol list and GetHisModelList
 * from the history user list. Card numbers and fingerprint templates are written through the same
 * service.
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
	/// GP_User
	/// </summary>
	public class GP_User
	{
		/// <summary>
		/// Null when the application returns no IGP_User service or one of another type.
		/// </summary>
		private readonly IGP_User dal;
		public GP_User(IApplication ia)
		{
            object o = ia.GetService(typeof(IGP_User));
            if (o != null)
            {
                dal = o as IGP_User;
            }
		}

		#region  BasicMethod
		/// <summary>
		/// 得到人员Pin2
		/// </summary>
		public int GetUserPin2(int UserID)
		{
			return dal.GetUserPin2(UserID);
		}
		/// <summary>
		/// 增加巡检员
		/// </summary>
		public bool AddPatrol(int Pin2)
		{
			return dal.AddPatrol(Pin2);
		}
		/// <summary>
		/// 批量增加巡检人员
		/// </summary>
		public bool AddPatrolAll(string Pins)
		{
			// Pins is one string holding several people, passed unchanged.
			return dal.AddPatrolAll(Pins);
		}
		/// <summary>
		/// 删除巡检人员
		/// </summary>
		public bool DelPatrol(int Pin2)
		{
			return dal.DelPatrol(Pin2);
		}
        /// <summary>
        /// 批量删除巡检人员
        /// </summary>
        public bool DelPatrolAll()
        {
            return dal.DelPatrolAll();
        }
		/// <summary>
		/// 获得数据列表
        /// </summary>
        public DataSet GetUserList(string strWhere)
		{
			return dal.GetUserList(strWhere);
		}
		/// <summary>
		/// 巡检人员列表
		/// </summary>
		public DataSet GetPatrolList(string Pins)
		{
			return dal.GetPatrolList(Pins);
		}
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_User GetModel(string Pins)
        {
            // Looks up by a Pins string, unlike the DataRow overload, which only converts a row
            // already read.
            return dal.GetModel(Pins);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_User GetModel(DataRow dr)
        {
            return dal.DataConvert(dr);
        }
        /// <summary>
        /// 获得数据列表
        ///strWhere 为null时候查全部
        ///主要用在巡检人员设置界面
        /// </summary>
        public List<OBMEVAN.Data.GPModel.GP_User> GetModelList(string strWhere)
        {
            // The strWhere argument is passed as the Pins parameter of GetPatrolList, and the
            // first table of its result is converted.
            DataSet ds = dal.GetPatrolList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 获得历史数据列表
        ///strWhere 为null时候查全部
        ///由打印界面使用
        /// </summary>
        public List<OBMEVAN.Data.GPModel.GP_User> GetHisModelList(string strWhere)
        {
            // Same conversion as GetModelList but over GetHisUserList, so both lists share
            // DataTableToList.
            DataSet ds = dal.GetHisUserList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
		/// <summary>
		/// /得到数据列表
		/// </summary>
		/// <param name="dt">DataTable</param>
		/// <returns></returns>
		public List<OBMEVAN.Data.GPModel.GP_User> DataTableToList(DataTable dt)
		{
			// One model per row in row order; an empty table gives an empty list.
			List<OBMEVAN.Data.GPModel.GP_User> listResault = new List<OBMEVAN.Data.GPModel.GP_User>();
			int count = dt.Rows.Count;
			if (count > 0)
			{
				for (int i = 0; i < count; i++)
				{
                    OBMEVAN.Data.GPModel.GP_User model = dal.DataConvert(dt.Rows[i]);
					listResault.Add(model);
				}
			}
			return listResault;
		}
		/// <summary>
		/// 下载设置人员卡号
		/// </summary>
		/// <returns></returns>
		public bool SetUserCardNumber(int UserID, string sCardNo)
		{
			return dal.SetUserCardNumber(UserID, sCardNo);
		}
		/// <summary>
		/// 上传/下载指纹
		/// </summary>
		/// <returns></returns>
		public bool AppUserTemplate(int UserID, int FINGERID, string sTemp)
		{
			// AppUserTemplate and SetUserTemplate take the same user, finger and template
			// arguments; the data layer decides how each one applies them.
			return dal.AppUserTemplate(UserID, FINGERID, sTemp);
		}
		/// <summary>
		/// 上传/下载指纹
		/// </summary>
		public bool SetUserTemplate(int UserID, int FingerID, string sTemp)
		{
			return dal.SetUserTemplate(UserID, FingerID, sTemp);
		}
		#endregion
	}
}
