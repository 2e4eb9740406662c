using System;

namespace Model
{
    /// <summary>
    /// The signed-in user of the current request, as the lower parts read it. Model does not see
    /// the request: the web program hands the readers in (BaseController sets them).
    /// </summary>
    public static class Common
    {
        public static Func<string> LogoutNameReader;
        public static Func<string> CompanyIDReader;

        /// <summary>The signed-in user's name; "" with no signed-in user.</summary>
        public static string LogoutName { get { return LogoutNameReader == null ? "" : LogoutNameReader() ?? ""; } }

        /// <summary>The signed-in user's company; "" with no signed-in user.</summary>
        public static string CompanyID { get { return CompanyIDReader == null ? "" : CompanyIDReader() ?? ""; } }
    }
}
