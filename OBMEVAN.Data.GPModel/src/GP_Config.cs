/*
 * Holds one device row keyed by ReaderID, with SerialNumber as the other key IGP_Config accepts;
 * Routes is one string, and VSSite is the only bool.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 巡更机 (GP_Device)
    /// </summary>
    public class GP_Config
    {
        public int ReaderID { get; set; }
        public string SerialNumber { get; set; }
        public int IsOnlyRFMachine { get; set; }
        public string Routes { get; set; }
        public int DateFmt { get; set; }
        public int VSMode { get; set; }
        public bool VSSite { get; set; }
        public int IdleMinute { get; set; }
    }
}
