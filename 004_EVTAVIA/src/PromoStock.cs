using DBUtility;

namespace EVTAVIA
{
    // The promotion stock rows of a bill (WLTManageController.DelPromoStockByID): removed through the web
    // edition of the site's account set; the site code is the account set.
    public class PromoStock
    {
        public static readonly PromoStock Instance = new PromoStock();

        public bool Delete(string companyId, string typeId, string billNumberId, string siteCode, string billType, string employeeCode)
        {
            return WebDb.Edition.DelPromoStockByID(typeId, billNumberId, siteCode, billType, employeeCode);
        }
    }

    public static partial class Common
    {
        public static class Constant
        {
            public static class SqlMeta
            {
                /// <summary>The connection of a site's account set, by site code.</summary>
                public static readonly SiteConnections WLTConnectionStringList = new SiteConnections();
            }
        }

        /// <summary>The values of the current request.</summary>
        public class PreRequestParam
        {
            public static readonly PreRequestParam Instance = new PreRequestParam();

            /// <summary>The company of the request's user.</summary>
            public string CompIDTrans { get { EVTAVIA.Controllers.WebUser u = WebDb.User; return u == null ? "" : u.CompanyID; } }
        }
    }

    public class SiteConnections
    {
        public string this[string siteCode] { get { return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, siteCode); } }
    }

    public static class StringNullExtensions
    {
        public static bool IsNullOrEmpty(this string value) { return string.IsNullOrEmpty(value); }
    }
}
