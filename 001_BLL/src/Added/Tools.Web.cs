using System;
using System.Web;

namespace BLL
{
    public static class Tools
    {
        /// <summary>A new bill number for the page's draft bill: the current time to the millisecond.</summary>
        public static string BillNumber(HttpRequestBase request)
        {
            return DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }
}
