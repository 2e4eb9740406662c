using System.Data;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The super-distributor promotions (WLTManageController.PeriodPromotion, ImportSaveData, GetProMotion,
    // DeleteProData): the user may work on a supplier's account set (cookie "gys"; the user's own account
    // set when absent); imports and reads go through the web edition of that account set.
    public static class OtherHelper
    {
        private static DBUtility.WEBEditionName.BaseWEBEditionName Edition(WebUser user)
        {
            return WebDb.EditionOf(user);
        }

        /// <summary>The account set worked on is another one than the user's own.</summary>
        public static bool outOtherAccount(string accountSet)
        {
            return !string.IsNullOrEmpty(accountSet) && accountSet != WebDb.DbName;
        }

        /// <summary>Imports the period promotion data of the customers between the dates.</summary>
        public static bool SuperSaleCondition(WebUser user, string linkAccount, string startDate, string endDate, string btypeIds, string userId, string accountSet)
        {
            return Edition(user).ImportPeriodPromotionData("", startDate, endDate, btypeIds, userId, accountSet);
        }

        /// <summary>One page of the promotions the filters name; total is their count.</summary>
        public static DataTable outSuperSaleData(WebUser user, string ptypeId, string startDate, string endDate, string startTime, string endTime, string proName, int page, int pageSize, out int total, string accountSet)
        {
            total = 0;
            return Edition(user).GetPromoGive(ptypeId, startDate, endDate, startTime, endTime, "", proName, pageSize, page, ref total, accountSet);
        }
    }

    /// <summary>The server connection of a signed-in user.</summary>
    public static class userCache
    {
        public static string getUserData(WebUser user) { return SqlHelper.ConnectionString; }
    }
}
