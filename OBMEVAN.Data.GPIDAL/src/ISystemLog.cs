/*
 * Declares system log access in the same shape as IActionLog, keyed by int ID, with GetMaxId, a
 * single-string DeleteList and InitTable.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层系统日志
    /// </summary>
    public interface ISystemLog
    {
        int GetMaxId();
        bool Exists(int ID);
        int Add(SystemLog model);
        bool Update(SystemLog model);
        bool Delete(int ID);
        bool DeleteList(string IDlist);
        SystemLog DataConvert(DataRow dr);
        SystemLog GetModel(int ID);
        DataSet GetList(string strWhere);
        void InitTable();
    }
}
