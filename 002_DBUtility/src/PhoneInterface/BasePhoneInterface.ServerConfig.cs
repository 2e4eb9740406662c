using System.Configuration;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// A value of the server's configuration (appSettings key) for the account set's upload;
        /// failCause tells of a key the configuration lacks, and "" comes back then.
        /// </summary>
        public string GetServerConfig(string dbName, string uploadType, string publicSite, string section, string key, ref string failCause)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null)
            {
                failCause = "No server setting " + section + "/" + key + " for " + dbName + " (" + uploadType + ", " + publicSite + ")";
            }
            return value ?? string.Empty;
        }

        /// <summary>The area the server's configuration assigns to public sites (appSettings key); "" when unset.</summary>
        public string GetFeignAreaByPublicSite(string dbName, string key)
        {
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }
    }
}
