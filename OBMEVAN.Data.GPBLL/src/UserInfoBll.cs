/*
 * Forwards each user query and write to the IUserInfo service, which is found through
 * IApplication.GetService when the object is built. The department and card checks, the
 * badge-to-id lookup, insert, update and single load each pass their argument straight through and
 * return the service's result unchanged.
 */
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// UserInfo
    /// </summary>
    public class UserInfoBll
    {
        private readonly IUserInfo dal;

        public UserInfoBll(IApplication ia)
        {
            object o = ia.GetService(typeof(IUserInfo));
            if (o != null)
            {
                // The as cast leaves dal null both when the lookup returns nothing and when the
                // object is not an IUserInfo, so that service must be registered before any method
                // here is called.
                dal = o as IUserInfo;
            }
        }

        /// <summary>
        /// 部门下是否有人员
        /// </summary>
        public bool ExistsDept(int DEPTID)
        {
            return dal.ExistsDept(DEPTID);
        }

        /// <summary>
        /// 卡号是否已被人员使用
        /// </summary>
        public bool ExistsCardNo(string CardNo)
        {
            return dal.ExistsCardNo(CardNo);
        }

        /// <summary>
        /// 由工号得到人员的UserID
        /// </summary>
        public int GetUserID(string Badgenumber)
        {
            return dal.GetUserID(Badgenumber);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(UserInfo model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(UserInfo model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public UserInfo GetModel(int USERID)
        {
            return dal.GetModel(USERID);
        }
    }
}
