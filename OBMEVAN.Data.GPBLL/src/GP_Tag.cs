/*
 * Business-layer access to tag records. The constructor takes the data access object from the
 * application's service lookup, and the methods forward IDs, models, field and value pairs or
 * filter strings to it and return its results. Single rows become models through
 * GetModel(DataRow), and whole tables through DataTableToList; both use the data layer's
 * converter. GetModelList and GetAllList build on the same list query.
 */
using System.Data;
using System.Collections.Generic;
using GPDAL = OBMEVAN.Data.GPIDAL;
using GPModel = OBMEVAN.Data.GPModel;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// GP_Tag
    /// </summary>
    public class GP_Tag
    {
        /// <summary>
        /// Null if the lookup finds no service or the object does not implement IGP_Tag; every
        /// method here dereferences it, so a data service must be registered before they are
        /// called.
        /// </summary>
        private readonly OBMEVAN.Data.GPIDAL.IGP_Tag dal;
        private OBMEVAN.Framework.IApplication _ia;
        //判断属性是否已经读入内存
        private static bool m_isloadall;
        private static bool m_isUpdate;
        public GP_Tag(OBMEVAN.Framework.IApplication ia)
        {
            _ia = ia;
            object s = ia.GetService(typeof(OBMEVAN.Data.GPIDAL.IGP_Tag));
            if (s != null)
            {
                dal = s as OBMEVAN.Data.GPIDAL.IGP_Tag;
            }
        }
        #region  BasicMethod

        /// <summary>
        /// 检查是否存在该记录
        /// </summary>
        public bool Exists(int TagID)
        {
            return dal.Exists(TagID);
        }

        /// <summary>
        /// 获取最大的TagID,若没有记录,则返回-1
        /// </summary>
        public int GetMaxID()
        {
            return dal.GetMaxID();
        }

        public int GetID(string Field, string Value)
        {
            // Field and Value are passed through unchanged; the data layer decides which ID comes
            // back for them.
            return dal.GetID(Field, Value);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(GPModel.GP_Tag model)
        {
            return dal.Add(model);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(GPModel.GP_Tag model)
        {
            return dal.Update(model);
        }

        /// <summary>
        /// 删除单条数据
        /// </summary>
        public bool Delete(int TagID)
        {
            return dal.Delete(TagID);
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        public bool DeleteList(string TagIDList)
        {
            return dal.DeleteList(TagIDList);
        }


        /// <summary>
        /// 获得数据实体
        /// </summary>
        public GPModel.GP_Tag GetModel(string strWhere)
        {
            return dal.GetModel(strWhere);
        }
        public GPModel.GP_Tag GetModel(DataRow dr)
        {
            // Converts one row with the same converter that DataTableToList uses, so a single row
            // and a list give models built the same way.
            return dal.DataConvert(dr);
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
        public List<GPModel.GP_Tag> GetModelList(string strWhere)
        {
            DataSet ds = dal.GetList(strWhere);
            // Only the first table of the DataSet is mapped.
            return DataTableToList(ds.Tables[0]);
        }

        //将DataTable转换为泛型集合list<model>
        public List<GPModel.GP_Tag> DataTableToList(DataTable dt)
        {
            List<GPModel.GP_Tag> modelList = new List<GPModel.GP_Tag>();
            int rowsCount = dt.Rows.Count;
            // An empty table gives an empty list, not null.
            if (rowsCount > 0)
            {
                GPModel.GP_Tag model;
                for (int n = 0; n < rowsCount; n++)
                {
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
            // Runs the same query as GetList, so whatever the data layer does with the filter
            // string applies here too.
            return GetList("");
        }
        #endregion  BasicMethod
    }
}
