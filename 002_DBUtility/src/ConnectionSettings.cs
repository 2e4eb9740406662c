using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;

namespace DBUtility
{
    public interface IConnectionStringProvider
    {
        string GetConnectionString(string replaceDBName);
    }

    public partial class ConnectionStringProvider
    {
        /// <summary>The server database that holds the program's own account-set list (appSettings "WltMasterDb").</summary>
        public static readonly string WltMasterDb = ConfigurationManager.AppSettings["WltMasterDb"];
        public const string MasterDb = "master";

        /// <summary>The provider every data-access call uses.</summary>
        public static IConnectionStringProvider GetConnection()
        {
            return new ConnectionStringProvider();
        }

        /// <summary>
        /// The connection string without a database (server, login): appSettings "ConnectionStringPrefix",
        /// else the connectionStrings entry of that name.
        /// </summary>
        public static string ConnectionStringPrefix()
        {
            if (string.IsNullOrEmpty(connectionStringPrefix))
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["ConnectionStringPrefix"];
                connectionStringPrefix = ConfigurationManager.AppSettings["ConnectionStringPrefix"] ?? (setting == null ? null : setting.ConnectionString);
            }
            return connectionStringPrefix;
        }
    }

    public static class DBManager
    {
        public static class InitDBInfo
        {
            /// <summary>Server entries by name: each connectionStrings entry of the configuration.</summary>
            public static readonly Dictionary<string, string> sqlConList = Load();

            private static Dictionary<string, string> Load()
            {
                Dictionary<string, string> list = new Dictionary<string, string>();
                foreach (ConnectionStringSettings setting in ConfigurationManager.ConnectionStrings)
                {
                    list[setting.Name] = setting.ConnectionString;
                }
                return list;
            }
        }
    }

    public static class CompanyHelper
    {
        public static class ConnStrExtension
        {
            /// <summary>The server connection string with its database set to dbName.</summary>
            public static string DbInstance(string prefix, string dbName)
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(prefix ?? string.Empty);
                builder.InitialCatalog = dbName ?? string.Empty;
                return builder.ConnectionString;
            }
        }
    }
}
