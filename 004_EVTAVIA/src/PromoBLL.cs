using System.Web;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The promotion customers of a bill (WLTManageController.DelPromoBtypeByID): the page's posted values,
    // the signed-in user's values and the removal through the web edition of the user's account set.

    /// <summary>The values a page posts (form or query string), empty when absent.</summary>
    public class PostedValues
    {
        private readonly HttpRequestBase request;
        public PostedValues(HttpRequestBase request) { this.request = request; }
        public string GetString(string key) { return request[key] ?? ""; }
    }

    /// <summary>The signed-in user's values: account set, user id and the account set's connection.</summary>
    public class CurUserValues
    {
        public CurUserValues(WebUser user) { User = user; }
        public WebUser User { get; private set; }
        public string DBName { get { return User == null ? "" : User.DBName; } }
        public string UserID { get { return User == null ? "" : User.UserID; } }

        public string GetString(string key)
        {
            if (key == "outsideMySQLConnection") return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, DBName);
            if (key == "dbname") return DBName;
            return key == "userid" ? UserID : "";
        }
    }

    public class PromoBLL
    {
        private readonly PostedValues values;
        public PromoBLL(PostedValues values) { this.values = values; }

        /// <summary>Removes the bill's promotion customers through the edition; the operator is the signed-in user.</summary>
        public bool DelPromoBtypeByID(string btypeId, string billNumberId, CurUserValues user, string billType, string client)
        {
            return WebEditionName(user).DelPromoBtypeByID(btypeId, billNumberId, user.DBName, billType, user.UserID);
        }

        private static DBUtility.WEBEditionName.BaseWEBEditionName WebEditionName(CurUserValues user)
        {
            return DBUtility.WEBEditionName.WEBEditionNameFactory.Create(user.User == null ? "" : user.User.EditionName);
        }
    }
}
