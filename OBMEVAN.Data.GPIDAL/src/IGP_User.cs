/*
 * Declares personnel access that mixes two keys: UserID for the card and template setters, and
 * Pin2 for single patrol changes. AddPatrolAll, GetPatrolList and GetModel instead take several
 * pins in one Pins string.
 */
using System.Data;
using OBMEVAN.Data.GPModel;

namespace OBMEVAN.Data.GPIDAL
{
    /// <summary>
    /// 接口层巡更人员
    /// </summary>
    public interface IGP_User
    {
        int GetUserPin2(int UserID);
        bool AddPatrol(int Pin2);
        bool AddPatrolAll(string Pins);
        bool DelPatrol(int Pin2);
        bool DelPatrolAll();
        DataSet GetUserList(string strWhere);
        DataSet GetPatrolList(string Pins);
        DataSet GetHisUserList(string strWhere);
        GP_User GetModel(string Pins);
        GP_User DataConvert(DataRow dr);
        bool SetUserCardNumber(int UserID, string sCardNo);
        bool AppUserTemplate(int UserID, int FINGERID, string sTemp);
        bool SetUserTemplate(int UserID, int FINGERID, string sTemp);
    }
}
