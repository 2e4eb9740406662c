using System.Data;
using DBUtility.WEBEditionName;

namespace Singletons
{
    /// <summary>The statements of WLTManageController's rights page, and their save through the account set's web edition.</summary>
    internal static class WLTRightsSql
    {
        /// <summary>The statement that sets one user's right.</summary>
        internal static string UpdateStatus(BaseWEBEditionName edition, string loginId, string rightsId, string state)
            => "update WLTRights set Status='" + (state ?? "").Replace("'", "''") + "' where LoginID='" + (loginId ?? "").Replace("'", "''") + "' and RightsID='" + (rightsId ?? "").Replace("'", "''") + "';";

        /// <summary>Saves the statements; 1 when saved, else 0.</summary>
        internal static int Save(BaseWEBEditionName edition, string sql, string dbName) => edition.SaveData(sql, dbName) ? 1 : 0;
    }
}
