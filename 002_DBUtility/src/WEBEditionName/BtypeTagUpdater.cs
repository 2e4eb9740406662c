/*
 * Runs one SQL statement, built from a stored template and the quoted type id, against the
 * database named by the caller.
 */
using Model;
using Singletons;
using System.Data;
using System.Text;

namespace DBUtility.WEBEditionName
{
    partial class BtypeTagUpdater : GroupModelV18Rev5
    {
        public static void UpdateBtypeUpdateTag(string DbName, string typeid)
        {
            // Passes typeid through QuoteSafeText before it is formatted into the template.
            string sql = string.Format(StringResources.GetString(2494438), QuoteSafeText(typeid.ToString()));
            // DbName is appended directly to the server prefix to form the connection string.
            int ret = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), DbName), sql);
        }
    }
}
