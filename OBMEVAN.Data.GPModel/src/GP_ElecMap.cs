/*
 * Holds one tag placed on a map; IGP_ElecMap.Delete takes MapID and TagID together to pick it, and
 * PointX and PointY are ints.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 电子地图上的巡检点 (GP_MapTag)
    /// </summary>
    public class GP_ElecMap
    {
        public int MapID { get; set; }
        public int TagID { get; set; }
        public string TagName { get; set; }
        public string TagSN { get; set; }
        public int PointX { get; set; }
        public int PointY { get; set; }
    }
}
