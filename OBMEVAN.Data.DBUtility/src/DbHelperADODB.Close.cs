using ADODB;

namespace OBMEVAN.Data.DBUtility
{
    public partial class DbHelperADODB
    {
        /// <summary>
        /// Closes the recordsets from GetRecordSet and the batch connection when they are open.
        /// Dispose calls it.
        /// </summary>
        public void Close()
        {
            ClearRecordSet();

            if (batConn != null && batConn.State != (int)ObjectStateEnum.adStateClosed)
            {
                batConn.Close();
            }
        }
    }
}
