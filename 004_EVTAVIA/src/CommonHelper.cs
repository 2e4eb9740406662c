using System.Data;
using System.Linq;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>
    /// The requester's role for the statement's user fields (WLTManageController.GetDifBillUserField): the
    /// user's rights teams (BelratorUserLimitMain.TeamID) in the signed-in account set. Role type N is team N.
    /// </summary>
    public static class CommonHelper
    {
        public const string RoleType1 = "1";
        public const string RoleType2 = "2";

        /// <summary>The address the request came from.</summary>
        public static string GetIPAddress(BaseController controller) { return controller.Request.UserHostAddress; }

        /// <summary>The signed-in user's code.</summary>
        public static string GetUserCode(BaseController controller) { return controller.UserID; }

        /// <summary>The user's teams, comma-separated (empty when the user has none).</summary>
        public static string GetUserRole(string ipAddress, string userCode)
        {
            DataTable dt = WebDb.Table("SELECT DISTINCT TeamID FROM dbo.BelratorUserLimitMain WHERE username = @userCode", new { userCode });
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        /// <summary>Whether the comma-separated role holds the role type.</summary>
        public static bool Contain(string role, string roleType) { return (role ?? "").Split(',').Contains(roleType); }
    }
}
