/*
 * Holds one template row for the batch Add and Update in ITemplate. TEMPLATE4 is the raw byte
 * array, the change and create times are nullable, and IsUpdate is a bool kept beside the column
 * values; the remaining settings are ints that default to 0.
 */
using System;

namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 指纹模板 (TEMPLATE)
    /// </summary>
    public class Template
    {
        public int TEMPLATEID { get; set; }
        public int USERID { get; set; }
        public int FINGERID { get; set; }
        public byte[] TEMPLATE4 { get; set; }
        public int Valid { get; set; }
        public int Flag { get; set; }
        public int USETYPE { get; set; }
        public int DivisionFP { get; set; }
        public int status { get; set; }
        public int bio_type { get; set; }
        public int SN { get; set; }
        public string change_operator { get; set; }
        public DateTime? change_time { get; set; }
        public string create_operator { get; set; }
        public DateTime? create_time { get; set; }
        public bool IsUpdate { get; set; }
    }
}
