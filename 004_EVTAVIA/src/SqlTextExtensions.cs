using System.Collections.Generic;

namespace EVTAVIA
{
    public static class SqlTextExtensions
    {
        /// <summary>The SQL text with the named parameter replaced by the value as a quoted literal (quotes doubled).</summary>
        public static string Parameter(this string sql, string name, string value)
        {
            return sql.Replace(name, "N'" + (value ?? "").Replace("'", "''") + "'");
        }
    }

    public static partial class CommonFun
    {
        /// <summary>The codes as one comma list.</summary>
        public static string ConvertListToString(List<string> codes, string connectionString) { return string.Join(",", codes); }
    }
}
