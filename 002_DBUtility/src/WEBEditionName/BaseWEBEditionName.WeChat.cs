using System.Data;

namespace DBUtility.WEBEditionName
{
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>The web user's detail row (WebUserInfoDetail) of the login name in the account set.</summary>
        public DataTable GetUserLogin(string dbName, string loginName, string sessionLogo)
        {
            using (var db = DbContext.Create(dbName))
            {
                return CommandDbContext.CommandDataTable(db, "Select * From WebUserInfoDetail Where LoginID = @LoginID",
                    new { LoginID = loginName ?? "" }, null, null, CommandType.Text);
            }
        }
    }
}
