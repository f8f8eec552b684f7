/*
 * AuthUser records are handled through an IAuthUser service resolved from the IApplication. Each
 * method passes its call on to that service, and GetModelList turns the returned rows into models.
 */
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// AuthUser
    /// </summary>
    public class AuthUserBll
    {
        private readonly IAuthUser dal;

        /// <summary>
        /// When no IAuthUser service is available, dal stays null and any later call throws
        /// NullReferenceException.
        /// </summary>
        public AuthUserBll(IApplication ia)
        {
            object o = ia.GetService(typeof(IAuthUser));
            if (o != null)
            {
                dal = o as IAuthUser;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(AuthUser model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(AuthUser model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AuthUser GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<AuthUser> GetModelList(string strWhere)
        {
            List<AuthUser> list = new List<AuthUser>();
            // Only the first table is read, and the data layer's DataConvert builds each model
            // from one row.
            foreach (DataRow dr in dal.GetList(strWhere).Tables[0].Rows)
            {
                list.Add(dal.DataConvert(dr));
            }
            return list;
        }

        /// <summary>
        /// 按字段值得到ID，没有时返回0
        /// </summary>
        public int GetID(string Field, string Value)
        {
            return dal.GetID(Field, Value);
        }

        /// <summary>
        /// 获得全部数据列表
        /// </summary>
        public DataSet GetAllList()
        {
            // Passing an empty filter asks the data layer for every row. The raw DataSet is
            // returned without conversion.
            return dal.GetList("");
        }
    }
}
