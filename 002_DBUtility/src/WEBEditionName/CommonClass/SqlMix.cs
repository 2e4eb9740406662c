namespace DBUtility.WEBEditionName.CommonClass
{
    /// <summary>Select statements from their parts.</summary>
    internal static class SqlMix
    {
        /// <summary>SELECT columns FROM table WHERE &lt;conditions, each ending in its operator&gt; 1=1 [ORDER BY field [DESC]].</summary>
        internal static string GetTSQLSelect(string dbName, string columns, string table, string where, string orderBy, bool descending)
        {
            return "SELECT " + columns + " FROM " + table + " WHERE " + where + " 1=1" + (string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy + (descending ? " DESC" : ""));
        }

        /// <summary>The statement pattern with its parts filled in.</summary>
        internal static string GetTSQLSelect(string pattern, params string[] parts) { return string.Format(pattern, parts); }
    }

    /// <summary>The database a statement runs on.</summary>
    internal static class CreateGetTSQLObj { internal static string GetTSQL(string dbName) { return dbName; } }
}
