/*
 * Department records are handled by passing each call to an IDepartments service resolved from the
 * IApplication. GetModelList turns the returned rows into models.
 */
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// Departments
    /// </summary>
    public class DepartmentsBll
    {
        private readonly IDepartments dal;

        /// <summary>
        /// A missing or mistyped service leaves dal null, so every later call throws
        /// NullReferenceException.
        /// </summary>
        public DepartmentsBll(IApplication ia)
        {
            object o = ia.GetService(typeof(IDepartments));
            if (o != null)
            {
                dal = o as IDepartments;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(Departments model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(Departments model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int DEPTID)
        {
            return dal.Delete(DEPTID);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Departments> GetModelList(string strWhere)
        {
            List<Departments> list = new List<Departments>();
            // The filter goes to the data layer unchanged, and each row of the first table becomes
            // one model.
            foreach (DataRow dr in dal.GetList(strWhere).Tables[0].Rows)
            {
                list.Add(dal.DataConvert(dr));
            }
            return list;
        }
    }
}
