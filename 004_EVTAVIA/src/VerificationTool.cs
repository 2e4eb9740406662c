using System.Text.RegularExpressions;

namespace EVTAVIA
{
    /// <summary>Tidies SQL text the actions build over several lines.</summary>
    public static class VerificationTool
    {
        /// <summary>The SQL with its line breaks and indentation runs reduced to single spaces.</summary>
        public static string RemoveSql(string sql)
        {
            return sql == null ? null : Regex.Replace(sql, @"\s+", " ").Trim();
        }
    }
}
