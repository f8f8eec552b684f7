/*
 * AccMap records are handled by passing each call to an IAccMap data-layer service resolved from
 * the IApplication. The data layer returns rows, and they are turned into models one by one.
 */
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// AccMap
    /// </summary>
    public class AccMapBll
    {
        private readonly IAccMap dal;

        /// <summary>
        /// If the service is not registered, dal stays null, and every method then throws
        /// NullReferenceException.
        /// </summary>
        public AccMapBll(IApplication ia)
        {
            object o = ia.GetService(typeof(IAccMap));
            if (o != null)
            {
                // The "as" cast yields null when the registered object does not implement IAccMap.
                dal = o as IAccMap;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(AccMap model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(AccMap model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {
            return dal.Delete(id);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AccMap GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<AccMap> GetModelList(string strWhere)
        {
            List<AccMap> list = new List<AccMap>();
            // The strWhere filter is passed straight to the data layer, and only the first table
            // of the result is read.
            foreach (DataRow dr in dal.GetList(strWhere).Tables[0].Rows)
            {
                list.Add(dal.DataConvert(dr));
            }
            return list;
        }
    }
}
