/*
 * AuthGroup records are handled by passing each call to an IAuthGroup service resolved from the
 * IApplication. GetModelList turns the returned rows into models, and GetID looks up a group's ID
 * by a field value.
 */
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// AuthGroup
    /// </summary>
    public class AuthGroupBll
    {
        private readonly IAuthGroup dal;

        /// <summary>
        /// If the service is missing, or registered under a type other than IAuthGroup, dal is null
        /// and every method throws NullReferenceException.
        /// </summary>
        public AuthGroupBll(IApplication ia)
        {
            object o = ia.GetService(typeof(IAuthGroup));
            if (o != null)
            {
                dal = o as IAuthGroup;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(AuthGroup model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(AuthGroup model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public AuthGroup GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<AuthGroup> GetModelList(string strWhere)
        {
            List<AuthGroup> list = new List<AuthGroup>();
            // Only Tables[0] of the DataSet from the data layer is read, and each row becomes one
            // model in the same order.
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
            // The field name and value both go to the data layer as they are.
            return dal.GetID(Field, Value);
        }
    }
}
