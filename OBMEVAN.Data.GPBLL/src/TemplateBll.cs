/*
 * Hands batches of Template models to the ITemplate service the application supplies. The
 * constructor looks that service up once through IApplication.GetService, and Add and Update
 * return its bool unchanged, so the service must be registered before this object is built.
 */
using System.Collections.Generic;
using OBMEVAN.Data.GPModel;
using OBMEVAN.Data.GPIDAL;
using OBMEVAN.Framework;

namespace OBMEVAN.Data.GPBLL
{
    /// <summary>
    /// Template
    /// </summary>
    public class TemplateBll
    {
        private readonly ITemplate dal;

        public TemplateBll(IApplication ia)
        {
            object o = ia.GetService(typeof(ITemplate));
            if (o != null)
            {
                dal = o as ITemplate;
            }
        }

        /// <summary>
        /// 批量增加指纹模板
        /// </summary>
        public bool Add(List<Template> list)
        {
            return dal.Add(list);
        }

        /// <summary>
        /// 批量更新指纹模板
        /// </summary>
        public bool Update(List<Template> list)
        {
            return dal.Update(list);
        }
    }
}
