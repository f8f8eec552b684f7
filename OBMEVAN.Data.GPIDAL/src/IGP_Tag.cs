/*
 * Declares tag access in the same shape as IGP_Route, keyed by int TagID: GetModel picks by where
 * text, and DeleteList takes all its ids in one string.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层巡检点
    /// </summary>
    public interface IGP_Tag
    {
        bool Exists(int TagID);
        int GetMaxID();
        int GetID(string Field, string Value);
        bool Add(GP_Tag model);
        bool Update(GP_Tag model);
        bool Delete(int TagID);
        bool DeleteList(string TagIDList);
        DataSet GetList(string strWhere);
        GP_Tag GetModel(string strWhere);
        GP_Tag DataConvert(DataRow dr);
    }
}
