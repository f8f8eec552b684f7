/*
 * Holds one route keyed by RouteID. Tags, Events, Intervals and Errors are each a single string,
 * so any lists travel as text; StartTag and FinishTag are ints, and RoundMin, BeforeMin and
 * AfterMin default to 0 when unset.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 线路 (GP_Route)
    /// </summary>
    public class GP_Route
    {
        public int RouteID { get; set; }
        public string RouteName { get; set; }
        public string Tags { get; set; }
        public string Events { get; set; }
        public string Intervals { get; set; }
        public string Errors { get; set; }
        public int RoundMin { get; set; }
        public int BeforeMin { get; set; }
        public int AfterMin { get; set; }
        public int Style { get; set; }
        public bool IsBatch { get; set; }
        public bool IsGroup { get; set; }
        public int StartTag { get; set; }
        public int FinishTag { get; set; }
    }
}
