using System.Data;

namespace DBUtility
{
    public partial class DataTableHelper
    {
        /// <summary>One zero-based page of the phone's page size (12 rows); no page given is the whole table.</summary>
        public DataTable GetNewPageDataTable(DataTable dt, string page)
        {
            int p;
            if (string.IsNullOrEmpty(page) || !int.TryParse(page, out p)) return dt;
            DataTable result = dt.Clone();
            for (int i = p * 12; i < dt.Rows.Count && i < (p + 1) * 12; i++) result.ImportRow(dt.Rows[i]);
            return result;
        }
    }
}
