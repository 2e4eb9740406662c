using System.Configuration;

namespace DBUtility
{
    public static partial class PubConstant
    {
        /// <summary>The cloud-print service's address (appSettings "CloudPrint").</summary>
        public static string CloudPrint { get { return ConfigurationManager.AppSettings["CloudPrint"]; } }

        /// <summary>Names the account set the current web request works in (read back by WEBEditionName.WebRequestAccount).</summary>
        public static void SetAccount(string account)
        {
            if (System.Web.HttpContext.Current != null)
                System.Web.HttpContext.Current.Items[WEBEditionName.WebRequestAccount.ItemKey] = account;
        }
    }
}
