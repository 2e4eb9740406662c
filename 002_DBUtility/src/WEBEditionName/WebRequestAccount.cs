using System;
using System.Web;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// The account set of the running web request: the web pages' base controller publishes the
    /// signed-in user's database under the request item "DBName".
    /// </summary>
    public static class WebRequestAccount
    {
        public const string ItemKey = "DBName";

        public static string DbName
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context == null ? "" : Convert.ToString(context.Items[ItemKey]);
            }
        }

        public static DbContext Open() { return DbContext.Create(DbName); }
    }
}
