/*
 * Declares the placement of tags on maps, keyed by MapID and TagID, plus lines that join two tags
 * on one map. Several deletes take their ids packed into a single string, and GetLineID, AddLine
 * and DelLine all name the map first.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层电子地图
    /// </summary>
    public interface IGP_ElecMap
    {
        bool Add(GP_ElecMap model);
        bool Update(GP_ElecMap model);
        bool Delete(int MapID, int TagID);
        bool DeleteList(int MapID, string TagIDList);
        DataSet GetList(string strWhere);
        GP_ElecMap GetModel(string strWhere);
        GP_ElecMap DataConvert(DataRow dr);
        int GetLineID(int MapID, int TagAID, int TagBID);
        bool AddLine(int MapID, int TagAID, int TagBID);
        bool DelLine(int MapID, string TagIDList);
        bool DelLines(string IDList);
        DataSet GetLines(string strWhere);
        DataSet GetLastData(string strWhere);
    }
}
