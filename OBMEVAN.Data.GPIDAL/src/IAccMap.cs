/*
 * Declares map record access by int id, plus row-to-model conversion and a list query filtered by
 * raw where text.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层门禁地图
    /// </summary>
    public interface IAccMap
    {
        int Add(AccMap model);
        bool Update(AccMap model);
        bool Delete(int id);
        AccMap GetModel(int id);
        AccMap DataConvert(DataRow dr);
        DataSet GetList(string strWhere);
    }
}
