using System.Data;
using System.Linq;
using DBUtility;

namespace BLL
{
    /// <summary>The completed orders of the account set (its procedure).</summary>
    public static class Web_ForDW_Info
    {
        /// <summary>
        /// The orders finished in the period: the rows from start on (at most size of them); detail gets every
        /// row, for the totals. The kind and the fields name what the procedure sums; the company is the orders' owner.
        /// </summary>
        public static DataTable GetFinishDataList(string connectionString, int start, int size, ref DataTable detail, string begin, string end, string kind, string fields, string company)
        {
            using (DbContext db = new DbContext(connectionString))
                detail = db.ExecuteDataTable("Belrator_GetFinishDataList", new { Begin = begin, End = end, Kind = kind, Fields = fields, Company = company }, null, null, CommandType.StoredProcedure);
            DataTable rows = detail.Clone();
            foreach (DataRow row in detail.Rows.Cast<DataRow>().Skip(System.Math.Max(start, 0)).Take(size)) rows.ImportRow(row);
            return rows;
        }
    }
}
