/*
 * Declares device setup access keyed either by the int ReaderID or by the SerialNumber string,
 * with lookups from a serial number to a route or reader id. It also covers table initialisation
 * by one name or an array of names, deletion and counting across any named table, and sync and
 * record queries that take raw where or SQL text from the caller.
 */
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层巡更机设置
    /// </summary>
    public interface IGP_Config
    {
        string GetCurrentDateTime();
        bool IniDataBase(string strTable);
        bool IniDataBase(string[] arrTable);
        int GetMaxID();
        int GetRouteID(string SerialNumber);
        DataSet GetDeviceList(string strWhere);
        int GetReaderID(string SerialNumber);
        bool DeviceExists(int ReaderID);
        bool DeviceExists(string SerialNumber);
        bool DeviceAdd(GP_Config model);
        bool DeviceUpdate(GP_Config model, int iUpdate, bool bReadID);
        bool DeviceDelete(int ReaderID);
        bool DeleteList(string strTable, string strField, List<string> IDlist, string strWhere);
        int GetExistsCount(string strTable, int ID, string strWhere);
        GP_Config DataConvert(DataRow dr);
        DataSet GetSyncPersonnelList(string strWhere);
        DataSet GetSyncTemplateList(string strWhere);
        bool GetSyncRouteList(string Routes, string strWhere);
        DataSet GetRecordData(string strSql);
    }
}
