using System.Collections.Generic;
using System.Linq;

namespace DBUtility
{
    /// <summary>SQL text helpers.</summary>
    public class AnalysisSQL
    {
        /// <summary>The values as an IN list, each quoted (quote doubled inside the value).</summary>
        public string FormatINSQL(IEnumerable<string> values, string quote)
        {
            return string.Join(",", values.Select(v => quote + (v ?? "").Replace(quote, quote + quote) + quote));
        }
    }
}
