using System;

namespace DBUtility.WEBEditionName
{
    /// <summary>Count and page statements built around a page's select statements (SQL Server).</summary>
    internal static class WebSqlBuilder
    {
        internal const string DESC = "DESC";

        internal static long ConvertToInt64(object value) { return value == null || value is DBNull ? 0 : Convert.ToInt64(value); }

        /// <summary>The number of distinct rows of "SELECT countColumns, selectBody" (selectBody: the select list on from FROM).</summary>
        internal static string SelectCountReturnQuery(string selectBody, string countColumns)
        {
            return "SELECT COUNT(1) FROM (SELECT " + countColumns + ", " + selectBody + ") AS t_count;";
        }

        /// <summary>
        /// One page (rows per page, page from 1) of the data statement, ordered by sortField. A data
        /// statement left open (it selects from a derived table it does not close) holds its own filter
        /// and is closed as t_rows1; a closed one (a join on schemes s) is limited to the schemes of the
        /// key statement.
        /// </summary>
        internal static string SelectJoinDataPageSqlReturnQuery(string dataSql, string keySql, int page, int rows, bool keyOrder, string sortField, string direction, string keySortField)
        {
            int open = dataSql.Split('(').Length - dataSql.Split(')').Length;
            string data = open > 0 ? dataSql + new string(')', open) + " AS t_rows1"
                : dataSql + " WHERE s.SchemeId IN (SELECT k.SchemeId FROM (" + keySql + ") AS k)";
            int first = (Math.Max(page, 1) - 1) * rows + 1;
            return "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY t_rows.[" + sortField + "] " + direction + ") AS RowNum, t_rows.* FROM (" + data + ") AS t_rows) AS t_page"
                + " WHERE t_page.RowNum BETWEEN " + first + " AND " + (first + rows - 1) + " ORDER BY t_page.RowNum;";
        }
    }
}
