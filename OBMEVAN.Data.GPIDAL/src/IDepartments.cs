/*
 * Declares department add, update, delete by DEPTID, where-filtered listing and row conversion; no
 * single-record load is offered.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层部门
    /// </summary>
    public interface IDepartments
    {
        int Add(Departments model);
        bool Update(Departments model);
        bool Delete(int DEPTID);
        DataSet GetList(string strWhere);
        Departments DataConvert(DataRow dr);
    }
}
