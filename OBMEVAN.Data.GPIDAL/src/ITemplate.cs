/*
 * Declares batch-only template writes; TemplateBll forwards its lists here unchanged.
 */
using System.Collections.Generic;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层指纹模板
    /// </summary>
    public interface ITemplate
    {
        bool Add(List<Template> list);
        bool Update(List<Template> list);
    }
}
