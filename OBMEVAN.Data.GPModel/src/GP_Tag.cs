/*
 * A plain data class with settable properties and no logic or validation of its own.
 */
namespace OBMEVAN.Data.GPModel
{
    /// <summary>
    /// 巡检点 (GP_Tag)
    /// </summary>
    public class GP_Tag
    {
        public int TagID { get; set; }
        public string TagName { get; set; }
        public string TagSN { get; set; }
        public int Style { get; set; }
        /// <summary>
        /// Defaults to false, so a newly constructed instance stays inactive until this is set.
        /// </summary>
        public bool Active { get; set; }
    }
}
