/*
 * Declares group access by int id; GetID looks an id up from a field name and value pair.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层角色
    /// </summary>
    public interface IAuthGroup
    {
        int GetID(string Field, string Value);
        int Add(AuthGroup model);
        bool Update(AuthGroup model);
        AuthGroup DataConvert(DataRow dr);
        AuthGroup GetModel(int id);
        DataSet GetList(string strWhere);
    }
}
