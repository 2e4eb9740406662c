using System.Configuration;
using System.Web.Hosting;

namespace DBUtility.Common
{
    /// <summary>The web application's own name and settings (the licence audit's machine key reads them).</summary>
    public class Utils
    {
        private static readonly Utils utils = new Utils();

        public static Utils getUtils() { return utils; }

        /// <summary>The application's name: its virtual path without slashes ("" at the site's root).</summary>
        public string AppName { get { return (HostingEnvironment.ApplicationVirtualPath ?? "").Trim('/'); } }

        /// <summary>The setting of that name (appSettings); the default when there is none.</summary>
        public string GetValue(string name, string defaultValue) { return ConfigurationManager.AppSettings[name ?? ""] ?? defaultValue; }
    }
}
