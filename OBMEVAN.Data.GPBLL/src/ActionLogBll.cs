/*
 * Business-layer access to action log records. The constructor asks the application's service
 * lookup for the data access object, and each method then forwards its arguments to that object
 * and returns its result unchanged. GetModelList and GetAllList build on GetList. DataTableToList
 * turns the first table of a returned DataSet into model objects row by row, using the data
 * layer's own row converter.
 */
using System.Data;
using System.Collections.Generic;
using GPDAL = OBMEVAN.Data.GPIDAL;
using GPModel = OBMEVAN.Data.GPModel;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// ActionLog
    /// </summary>
    public class ActionLogBll
    {
        private OBMEVAN.Framework.IApplication _ia;
        /// <summary>
        /// Assigned only in the constructor, and null when the lookup returns nothing or an object
        /// that does not implement IActionLog, since the as cast yields null on a type mismatch;
        /// every method here dereferences it, so the service must be registered before they are
        /// called.
        /// </summary>
        private readonly OBMEVAN.Data.GPIDAL.IActionLog dal;
        public ActionLogBll(OBMEVAN.Framework.IApplication ia)
        {
            _ia = ia;
            object s = ia.GetService(typeof(OBMEVAN.Data.GPIDAL.IActionLog));
            if (s != null)
            {
                dal = s as OBMEVAN.Data.GPIDAL.IActionLog;
            }
        }

        #region  BasicMethod

        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return dal.GetMaxId();
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            return dal.Exists(id);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(GPModel.ActionLog model)
        {
            return dal.Add(model);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(GPModel.ActionLog model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {

            return dal.Delete(id);
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string idlist)
        {
            return dal.DeleteList(idlist);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public GPModel.ActionLog GetModel(int id)
        {
            return dal.GetModel(id);
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return dal.GetList(strWhere);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<GPModel.ActionLog> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the DataSet is read; any further tables are ignored.
            return DataTableToList(ds.Tables[0]);
        }

        //将DataTable转换为泛型集合list<model>
        public List<GPModel.ActionLog> DataTableToList(DataTable dt)
        {
            List<GPModel.ActionLog> modelList = new List<GPModel.ActionLog>();
            int rowsCount = dt.Rows.Count;
            // An empty table skips the loop and yields an empty list rather than null.
            if (rowsCount > 0)
            {
                GPModel.ActionLog model;
                for (int n = 0; n < rowsCount; n++)
                {
                    // Each row is converted by the data layer, so the list keeps the table's row
                    // order.
                    model = dal.DataConvert(dt.Rows[n]);
                    modelList.Add(model);
                }
            }
            return modelList;
        }
        /// <summary>
        /// 获得属性列表
        /// </summary>
        public DataSet GetAllList()
        {
            // GetAllList reuses GetList, so whatever the data layer does with the filter string
            // applies here as well.
            return GetList("");
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        public void InitTable()
        {
            dal.InitTable();
        }
        #endregion  BasicMethod
    }
}
