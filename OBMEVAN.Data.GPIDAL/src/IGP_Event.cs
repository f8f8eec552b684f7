/*
 * Declares event access by int EventID, with a field-value GetID. TimeDataConvert takes the model
 * by ref along with a DataRow, so it works on a model the caller already holds instead of
 * returning a new one.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层事件
    /// </summary>
    public interface IGP_Event
    {
        bool Exists(int EventID);
        int GetID(string Field, string Value);
        bool Add(GP_Event model);
        bool Update(GP_Event model);
        bool Delete(int EventID);
        bool DeleteList(string Event_IDlist);
        DataSet GetList(string strWhere);
        GP_Event GetModel(int EventID);
        GP_Event DataConvert(DataRow dr);
        void TimeDataConvert(ref GP_Event model, DataRow dr);
    }
}
