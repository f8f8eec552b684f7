/*
 * Declares route access by int RouteID, with GetMaxID and a field-value GetID. GetModel selects by
 * where text instead of by id, and DeleteList takes its ids in one string.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层线路
    /// </summary>
    public interface IGP_Route
    {
        bool Exists(int RouteID);
        int GetMaxID();
        int GetID(string Field, string Value);
        bool Add(GP_Route model);
        bool Update(GP_Route model);
        bool Delete(int RouteID);
        bool DeleteList(string RouteIDlist);
        DataSet GetList(string strWhere);
        GP_Route GetModel(string strWhere);
        GP_Route DataConvert(DataRow dr);
    }
}
