using System.Linq;

namespace DBUtility.WEBEditionName
{
    internal partial class ERPA8Top_98_3
    {
        /// <summary>The configured server, for the account-set database to follow.</summary>
        private static IConnectionStringProvider ProdDbContextParam { get { return ConnectionStringProvider.GetConnection(); } }

        /// <summary>
        /// The unit volume/weight columns (positions 6, 9, 12 and 15 are read) that this edition adds to
        /// the product unit rows; it adds none, so every position is empty.
        /// </summary>
        private static string[] Get8TOP98_3_ERPWMTableName(ERPA8Top_98_3 edition, string DBName) { return Enumerable.Repeat("", 16).ToArray(); }

        /// <summary>The given ordering-platform user IDs as a quoted SQL list.</summary>
        private static string GetChildZenmefenIDs(bool includeSelf, string field, string ids) { return Uttily.ConvertCondition(ids); }

        /// <summary>" AND field IN (the cities of the user's display-plan stores)", for a store platform query.</summary>
        private static string GetUserCityIdByDpla(bool withOr, string field, string userCode)
        {
            return (withOr ? " OR " : " AND ") + field + " IN (SELECT city_id FROM c_dp_store WHERE user_code = N'" + (userCode ?? "").Replace("'", "''") + "')";
        }
        /// <summary>The connection string of the account set a bill kind's fields are read from.</summary>
        protected string GetDB_CondString(string billType, string DBName) { return WebDb.ConnectionString(DBName); }
    }
}
