using System;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The helper on the request's account set.</summary>
        private DbHelperSQL dh { get { return WebHelper.GetDB("*", HttpContext.Request); } }

        /// <summary>The same helper under the name the commission report hands on.</summary>
        private DbHelperSQL DBHelper { get { return dh; } }

        /// <summary>The product version record of this server, which the WeChat binding lists read through.</summary>
        private void InitData()
        {
            wltver = new RalmevelProductVersion();
        }

        /// <summary>The qualifier of the objects of the named database ("[name].[dbo].").</summary>
        private static string GetDatabase(string dbName) { return "[" + dbName + "].[dbo]."; }

        /// <summary>The root of the users' head images: this site's address.</summary>
        private string userimguri { get { return Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath; } }
    }
}

namespace EVTAVIA
{
    /// <summary>A WeChat-bound user as the binding list shows it.</summary>
    public class MessageClass
    {
        public string MessageName { get; set; }
        public string UserName { get; set; }
        public string MessageShort { get; set; }
        public string UserId { get; set; }
        public string IsDefaultHimg { get; set; }
        public string HImg { get; set; }
    }
}
