using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The business object of one organisation's row in com_mcn_ctrl (the account set, its SysID, the user).</summary>
    public class com_mcn_ctrlBLL
    {
        public com_mcn_ctrlBLL(string dbName, string sysID, WebUser user)
        {
            DbName = dbName;
            SysID = sysID;
            User = user;
        }

        public string DbName { get; private set; }
        public string SysID { get; private set; }
        public WebUser User { get; private set; }
    }
}
