/*
 * Declares action log access by int id, plus GetMaxId, a DeleteList that takes all ids in one
 * string, row conversion, a where-filtered list and InitTable, which takes and returns nothing.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层操作日志
    /// </summary>
    public interface IActionLog
    {
        int GetMaxId();
        bool Exists(int id);
        int Add(ActionLog model);
        bool Update(ActionLog model);
        bool Delete(int id);
        bool DeleteList(string idlist);
        ActionLog DataConvert(DataRow dr);
        ActionLog GetModel(int id);
        DataSet GetList(string strWhere);
        void InitTable();
    }
}
