using System.Configuration;
using System.Web;
using DBUtility;

namespace EVTAVIA
{
    // The dispatch-bill cancellation of the web pages (WltDispatchController.DispatchInfo.cs and .CancelDispatch.cs): the order
    // system's database, the bill keys' DES text and the request of the controller's context.

    /// <summary>The program's settings (Web.config).</summary>
    public class App_AppSettings
    {
        /// <summary>The connection string of the named connectionStrings entry, else the configured server's.</summary>
        public string ConnectionString(string name)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[name];
            return setting != null ? setting.ConnectionString : SqlHelper.ConnectionString;
        }
    }

    public partial class BLLFactory<T> where T : new()
    {
        public static T GetValue() { return Instance; }
    }

    public static partial class DbContextFactory
    {
        /// <summary>A context on the order system's database: the settings' connection of that name.</summary>
        public static DbContext CreateOmsDbContext(App_AppSettings settings, string connectionName) { return new DbContext(settings.ConnectionString(connectionName)); }
    }

    public static class SecurityCode
    {
        public static string DESEncrypt(string text) { return DBUtility.DESEncrypt.Encrypt(text); }
    }

    public static class HttpContextBaseExtensions
    {
        extension(HttpContextBase context)
        {
            /// <summary>The running request's context.</summary>
            public HttpContext Current { get { return System.Web.HttpContext.Current; } }
        }
    }
}
