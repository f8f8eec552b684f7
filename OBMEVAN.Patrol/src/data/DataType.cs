/*
 * Names Excel and Csv as data formats, with None as a third value.
 */
namespace OBMEVAN.Patrol.data
{
    public enum DataType
    {
        Excel,
        Csv,
        None
    }
}
