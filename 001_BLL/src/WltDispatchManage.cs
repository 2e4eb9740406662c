using System.Data;
using DBUtility;

namespace BLL
{
    /// <summary>The dispatch and performance reports of the user's company (the server's procedures).</summary>
    public static class WltDispatchManage
    {
        private static DbContext Db() { return new DbContext(ConnectionStringProvider.GetConnection(), ConnectionStringProvider.WltMasterDb); }

        /// <summary>One page of the dispatch report of the period; recordCount gets the rows' number.</summary>
        public static DataTable GetDispatchReportData(string logoutName, string dispatchDateBegin, string dispatchDateEnd, string dispatchUserId, int page, int pageSize, string companyId, out int recordCount)
        {
            DataTable all;
            using (DbContext db = Db())
                all = db.ExecuteDataTable("Belrator_GetDispatchReportData", new { LogoutName = logoutName, DispatchDate_Begin = dispatchDateBegin, DispatchDate_End = dispatchDateEnd, DispatchUserID = dispatchUserId, CompanyID = companyId }, null, null, CommandType.StoredProcedure);
            return Page(all, page, pageSize, out recordCount);
        }

        /// <summary>One page of the performance report the query picks; recordCount gets the rows' number.</summary>
        public static DataTable GetPerformanceReportData(string logoutName, Model.Web_Query.GetPerformanceReportDataModel data, out int recordCount, string companyId)
        {
            return Performance("Belrator_GetPerformanceReportData", logoutName, data, out recordCount, companyId);
        }

        /// <summary>One page of the performance report's details; recordCount gets the rows' number.</summary>
        public static DataTable GetPerformanceReportDetailData(string logoutName, Model.Web_Query.GetPerformanceReportDataModel data, out int recordCount, string companyId)
        {
            return Performance("Belrator_GetPerformanceReportDetailData", logoutName, data, out recordCount, companyId);
        }

        private static DataTable Performance(string procedure, string logoutName, Model.Web_Query.GetPerformanceReportDataModel d, out int recordCount, string companyId)
        {
            DataTable all;
            using (DbContext db = Db())
                all = db.ExecuteDataTable(procedure, new { LogoutName = logoutName, CompanyID = companyId, d.DeliveryBeginDate, d.DeliveryEndDate, d.BTypeID, d.BillBeginDate, d.BillEndDate, d.BillCode, d.UserID, d.SortKey, d.SortOrder }, null, null, CommandType.StoredProcedure);
            return Page(all, d.Page, d.PageSize, out recordCount);
        }

        /// <summary>Rows (page-1)*pageSize .. page*pageSize-1; all rows when no page is asked.</summary>
        private static DataTable Page(DataTable all, int page, int pageSize, out int recordCount)
        {
            recordCount = all.Rows.Count;
            if (page <= 0 || pageSize <= 0) return all;
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }
    }
}
