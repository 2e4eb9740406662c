using System.Configuration;

namespace DBUtility
{
    public static partial class PubConstant
    {
        /// <summary>The cloud-print service's address (appSettings "CloudPrint").</summary>
        public static string CloudPrint { get { return ConfigurationManager.AppSettings["CloudPrint"]; } }
    }
}
