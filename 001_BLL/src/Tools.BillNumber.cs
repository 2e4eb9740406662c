using System;
using System.Web;

namespace BLL
{
    public static partial class Tools
    {
        /// <summary>A new bill number for the page's draft bill: the current time to the millisecond.</summary>
        public static string BillNumber(HttpRequestBase request)
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        public static class CommonUtil
        {
            /// <summary>The failure's message.</summary>
            public static string GetMessage(Exception ex) { return ex.Message; }
        }
    }
}
