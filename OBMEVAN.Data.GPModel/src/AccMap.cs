/*
 * Holds one acc_map row as read by AccMapDal.DataConvert, which leaves a property at its default
 * (0 for ints, null for strings and nullable times) when its cell is empty. AccMapDal.Add never
 * writes id or status; only Update does.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 门禁地图 (acc_map)
    /// </summary>
    public class AccMap
    {
        public int id { get; set; }
        public string change_operator { get; set; }
        public DateTime? change_time { get; set; }
        public string create_operator { get; set; }
        public DateTime? create_time { get; set; }
        public string delete_operator { get; set; }
        public DateTime? delete_time { get; set; }
        public int status { get; set; }
        public string map_name { get; set; }
        public string map_path { get; set; }
        public int area_id { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }
}
