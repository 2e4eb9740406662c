using System.Collections.Generic;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Attendance sign-ins, their notes and the user's attendance of the day and month.</summary>
    public partial class Belrator_UserKaoQin
    {
        public List<ReturnList> SubmitUserKaoQin(SubmitUserKaoQin m, List<string> images)
        {
            return dal.SubmitUserKaoQin(m.DbName, m.EditionName, m.LoginID, m.SignType, m.Longitude, m.Latitude, m.Address, m.Distance, images, m.Say, m.PhoneNum, m.TeamID, m.TimeID);
        }

        public HashObject GetUserKaoQinState(GetUserKaoQinState m) { return Ok(dal.GetUserKaoQinState(m.DbName, m.LoginID, m.TeamID)); }

        public List<ReturnList> SubmitKaoQinSay(SubmitKaoQinSay m) { return dal.SubmitKaoQinSay(m.DbName, m.LoginID, m.SignType, m.SignID, m.Say, m.Date, m.TimeID, m.TeamID); }

        public HashObject GetUserKaoQinList(GetUserKaoQinList m)
        {
            return Ok(dal.GetUserKaoQinList(m.DbName, m.LoginID, m.BeginDate, m.EndDate, m.OneSelf, m.UseID, m.State, m.TeamID, m.PageNum));
        }
    }
}
