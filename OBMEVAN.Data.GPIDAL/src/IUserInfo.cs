/*
 * Declares user access: existence checks by DEPTID or CardNo, a Badgenumber-to-id lookup, and add,
 * update and load by USERID.
 */
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层人员
    /// </summary>
    public interface IUserInfo
    {
        bool ExistsDept(int DEPTID);
        bool ExistsCardNo(string CardNo);
        int GetUserID(string Badgenumber);
        int Add(UserInfo model);
        bool Update(UserInfo model);
        UserInfo GetModel(int USERID);
    }
}
