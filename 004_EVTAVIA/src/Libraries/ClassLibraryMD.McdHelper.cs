using System;

namespace ClassLibraryMD
{
    /// <summary>Text and number helpers of the customer-area pages.</summary>
    public static class McdHelper
    {
        public static string FormatString(string format, params object[] args) { return string.Format(format, args); }

        /// <summary>The value as a whole number; 0 when it isn't one.</summary>
        public static int IntParse(object value) { int n; return int.TryParse(Convert.ToString(value), out n) ? n : 0; }
    }
}

namespace EVTAVIA
{
    /// <summary>The signed-in requester's role: a zone-role user carries its zone in the login cookie "RoleZoneID".</summary>
    public static class Requester
    {
        public static string RoleZoneID
        {
            get
            {
                System.Web.HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies["RoleZoneID"];
                return cookie == null ? "" : cookie.Value;
            }
        }

        public static bool IsXzrRole() { return !string.IsNullOrEmpty(RoleZoneID); }
    }

    /// <summary>The back-end contexts of the customer-area pages: the request's account set.</summary>
    public static class SqlDbContextTools
    {
        public static DBUtility.DbContext GetBackendNotUseResolverMySqlDbContext(string userId) { return DBUtility.WEBEditionName.WebRequestAccount.Open(); }
        public static void DisposeMySqlDbContext(DBUtility.DbContext db) { db.Dispose(); }
    }
}
