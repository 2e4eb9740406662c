using System.Data;
using DBUtility.WEBEditionName;

namespace Singletons
{
    // Holders of WLTManageController's rights page: each forwards to the account set's web edition.

    internal static class StaticHolder0222
    {
        /// <summary>The statement that sets one user's right.</summary>
        internal static string Invoke(BaseWEBEditionName edition, string loginId, string rightsId, string state)
            => "update WLTRights set Status='" + (state ?? "").Replace("'", "''") + "' where LoginID='" + (loginId ?? "").Replace("'", "''") + "' and RightsID='" + (rightsId ?? "").Replace("'", "''") + "';";
    }

    internal static class EmptyHolder130
    {
        internal static int Invoke(BaseWEBEditionName edition, string sql, string dbName) => edition.SaveData(sql, dbName) ? 1 : 0;
    }
}
