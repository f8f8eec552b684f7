/*
 * Declares parameter storage keyed by the PARANAME string rather than by a number; Add returns
 * nothing, and IsUpdateDB and UpdateDB take no arguments and each return a bool.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层系统参数
    /// </summary>
    public interface IAttParam
    {
        bool Exists(string PARANAME);
        void Add(AttParam model);
        bool Update(AttParam model);
        bool Delete(string PARANAME);
        bool DeleteList(string PARANAMElist);
        AttParam DataConvert(DataRow dr);
        AttParam GetModel(string PARANAME);
        DataSet GetList(string strWhere);
        bool IsUpdateDB();
        bool UpdateDB();
    }
}
