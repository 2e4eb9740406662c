using System.Data;
using DBUtility;

namespace BLL.Web_Query
{
    /// <summary>The dispatch performance reports of the account set the context opens (its procedures).</summary>
    public static class WebSearchHandler
    {
        /// <summary>The dispatched orders of the period; count gets their number. The user asks for them.</summary>
        public static DataTable SearchData(DbContext db, Model.Web_Query.GetPerformanceReportDataModel data, ref int count, object user)
        {
            DataTable dt;
            using (db) dt = db.ExecuteDataTable("Belrator_GetDispatchPerformanceReport", data, null, null, CommandType.StoredProcedure);
            count = dt.Rows.Count;
            return dt;
        }

        /// <summary>The dispatch performance board; count gets the rows' number, sums the totals.</summary>
        public static DataTable SearchData(DbContext db, Model.Web_Query.GetWltDataBoardByDispatchPerformanceModel data, ref int count, object user, ref DataTable sums)
        {
            DataSet ds;
            using (db) ds = db.ExecuteDataSet("Belrator_GetWltDataBoardByDispatchPerformance", data, null, null, CommandType.StoredProcedure);
            if (ds.Tables.Count > 1) sums = ds.Tables[1];
            count = ds.Tables[0].Rows.Count;
            return ds.Tables[0];
        }
    }
}
