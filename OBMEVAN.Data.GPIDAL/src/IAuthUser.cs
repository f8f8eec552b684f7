/*
 * Declares operator account access by int id; GetID looks an id up from a field name and value
 * pair.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层操作员
    /// </summary>
    public interface IAuthUser
    {
        int GetID(string Field, string Value);
        int Add(AuthUser model);
        bool Update(AuthUser model);
        AuthUser DataConvert(DataRow dr);
        AuthUser GetModel(int id);
        DataSet GetList(string strWhere);
    }
}
