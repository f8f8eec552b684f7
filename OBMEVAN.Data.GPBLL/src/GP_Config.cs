/*
 * Business layer for reader devices and shared database tasks, forwarding to an IGP_Config
 * data-access service found through the IApplication. Device rows come back as DataSets and are
 * turned into GP_Config models, either by DataTableToList or, for a single serial number, by
 * GetDeivceModel. It also clears tables, reads IDs and counts, and builds sync lists.
 * GetSyncRouteList is the one method that reaches another business class: it creates a GP_Route
 * from the stored application to load the route rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;
using OBMEVAN.Utils;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// GP_Config
    /// </summary>
    public class GP_Config
    {
        /// <summary>
        /// Null when the service is absent or of another type; GetDeviceList is the only method
        /// here that checks for that.
        /// </summary>
        private readonly IGP_Config dal;
        /// <summary>
        /// Kept so GetSyncRouteList can create a GP_Route business object with the same
        /// application.
        /// </summary>
        private IApplication _ia;
        public GP_Config(IApplication ia)
        {
            _ia = ia;
            object o = ia.GetService(typeof(IGP_Config));
            if (o != null)
            {
                dal = o as IGP_Config;
            }
        }
        /// <summary>
        /// 获取系统日期
        /// </summary>
        public string GetCurrentDateTime()
        {
            return dal.GetCurrentDateTime();
        }

        /// <summary>
        /// 清空数据库
        /// </summary>
        /// <param name="strTable">表名</param>
        public bool IniDataBase(string strTable)
        {
            return dal.IniDataBase(strTable);
        }
        /// <summary>
        /// Array overload of IniDataBase, handing the whole table list to the data layer in one
        /// call.
        /// </summary>
        public bool IniDataBase(string[] arrTable)
        {
            return dal.IniDataBase(arrTable);
        }
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID()
        {
            return dal.GetMaxID();
        }
        /// <summary>
        /// 得到巡检点ID
        /// </summary>
        public int GetRouteID(string SerialNumber)
        {
            return dal.GetRouteID(SerialNumber);
        }
        /// <summary>
        /// 获得巡更机的信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeviceList(string strWhere)
        {
            // With no data-access service this returns null instead of a DataSet, so callers must
            // test the result.
            if (dal != null)
            {
                return dal.GetDeviceList(strWhere);
            }
            return null;
        }
        /// <summary>
        /// 获得根据序列号获到设备号
        /// </summary>
        /// <returns></returns>
        public int GetReaderID(string SerialNumber)
        {
            return dal.GetReaderID(SerialNumber);
        }
        /// <summary>
        /// 是否存在该巡更记录
        /// </summary>
        public bool DeviceExists(int ReaderID)
        {
            return dal.DeviceExists(ReaderID);
        }
        /// <summary>
        /// 是否存在该巡更记录
        /// </summary>
        public bool DeviceExists(string SerialNumber)
        {
            return dal.DeviceExists(SerialNumber);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool DeviceAdd(OBMEVAN.Data.GPModel.GP_Config model)
        {
            return dal.DeviceAdd(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool DeviceUpdate(OBMEVAN.Data.GPModel.GP_Config model, int iUpdate, bool bReadID = true)
        {
            // bReadID defaults to true; iUpdate and bReadID are passed on unchanged for the data
            // layer to interpret.
            return dal.DeviceUpdate(model, iUpdate, bReadID);
        }

        /// <summary>
        /// 删除一条巡更记录
        /// </summary>
        public bool DeviceDelete(int ReaderID)
        {
            return dal.DeviceDelete(ReaderID);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string strTable, string strField, List<string> IDlist, string strWhere)
        {
            return dal.DeleteList(strTable, strField, IDlist, strWhere);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public OBMEVAN.Data.GPModel.GP_Config GetDeivceModel(string SerialNumber)
        {
            OBMEVAN.Data.GPModel.GP_Config model = null;
            // Doubles every single quote so the serial number stays one SQL string literal, and
            // turns a null serial into an empty one; for example A'1 gives the condition
            // SerialNumber='A''1'.
            DataSet ds = dal.GetDeviceList("SerialNumber='" + (SerialNumber ?? "").Replace("'", "''") + "'");
            // Returns null when there is no table or no matching row; with several matching rows
            // only the first is converted.
            if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                model = dal.DataConvert(ds.Tables[0].Rows[0]);
            }
            return model;
        }
        /// <summary>
        /// 得到数据存在个数
        /// </summary>
        public int GetExistsCount(string strTable, int ID, string strWhere)
        {
            return dal.GetExistsCount(strTable, ID, strWhere);
        }
        /// <summary>
        /// 获得同步数据列表
        /// </summary>
        public DataSet GetSyncPersonnelList(string strWhere="")
        {
            return dal.GetSyncPersonnelList(strWhere);
        }
        /// <summary>
        /// 获得同步的指纹列表
        /// </summary>
        public DataSet GetSyncTemplateList(string strWhere)
        {
            return dal.GetSyncTemplateList(strWhere);
        }
        /// <summary>
        /// 获得同步的线路列表
        /// </summary>
        public DataSet GetSyncRouteList(string Routes, string strWhere = "")
        {
            DataSet ds = new DataSet();
            // The data layer reports success as a bool; only then are the route rows loaded,
            // otherwise an empty DataSet with no tables is returned.
            if (dal.GetSyncRouteList(Routes, strWhere))
            {
                GP_Route grBll = new GP_Route(_ia);
                // Routes is inserted as written into an IN list, so it must be comma-separated
                // IDs; for example 3,5 gives RouteID in (3,5).
                ds = grBll.GetList("RouteID in (" + Routes + ")");
            }
            return ds;
        }
        /// <summary>
        /// 获得记录数据集
        /// </summary>
        public DataSet GetRecordData(string strSql)
        {
            return dal.GetRecordData(strSql);
        }
        /// <summary>
        /// 获得数据列表
        /// strWhere为null时候查全部
        /// </summary>
        public List<OBMEVAN.Data.GPModel.GP_Config> GetModelList(string strWhere)
        {
            // Takes the first table of the device list, so the data layer must return at least one
            // table.
            DataSet ds = dal.GetDeviceList(strWhere);
            return DataTableToList(ds.Tables[0]);
        }
        /// <summary>
        /// 得到数据列表
        /// </summary>
        /// <param name="dt">DataTable</param>
        public List<OBMEVAN.Data.GPModel.GP_Config> DataTableToList(DataTable dt)
        {
            // Builds one model per row in row order through DataConvert; an empty table gives an
            // empty list, never null.
            List<OBMEVAN.Data.GPModel.GP_Config> listResult = new List<OBMEVAN.Data.GPModel.GP_Config>();
            int count = dt.Rows.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    OBMEVAN.Data.GPModel.GP_Config model = dal.DataConvert(dt.Rows[i]);
                    listResult.Add(model);
                }
            }
            return listResult;
        }
    }
}
