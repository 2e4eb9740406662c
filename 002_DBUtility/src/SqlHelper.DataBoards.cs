using System;
using System.Data;
using Model;

namespace DBUtility
{
    // The outside-data boards of the web reports (deliveries and dispatches by network): the
    // account set's procedures, one page of their rows.
    public static partial class SqlHelper
    {
        /// <summary>The context of one database (dbName) on the server the connection string names.</summary>
        public static DbContext GetConnection(string connectionString, string dbName) { return new DbContext(connectionString, dbName); }

        public static DataTable QueryDataTable(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }

        public const string WltDataBoardByDeliveryCountSql = "Belrator_WltDataBoardByDeliveryCount";
        public const string WltDataBoardByDeliverySql = "Belrator_WltDataBoardByDelivery";
        public const string WltDataBoardByDispatchCountSql = "Belrator_WltDataBoardByDispatchCount";
        public const string WltDataBoardByDispatchSql = "Belrator_WltDataBoardByDispatch";

        private static DataTable Board(DbContext db, string procedure, object param, int page, int pageSize, out int total, out decimal totalPage)
        {
            DataTable all;
            using (db)
            {
                all = db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure);
            }
            total = all.Rows.Count;
            int size = pageSize > 0 ? pageSize : Math.Max(total, 1);
            totalPage = Math.Ceiling((decimal)total / size);
            DataTable rows = all.Clone();
            for (int i = (Math.Max(page, 1) - 1) * size; i < all.Rows.Count && i < Math.Max(page, 1) * size; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }

        public static DataTable GetWltDataBoardByDelivery(DbContext db, Web_Query.GetWltDataBoardByDeliveryReportModel data, out int total, out decimal totalPage, string accountId, string procedure)
        {
            return Board(db, procedure, new { data.CustomerID, data.DispatchCompany }, data.page, data.PageSize, out total, out totalPage);
        }

        public static DataTable GetWltDataBoardByDispatch(DbContext db, Web_Query.GetWltDataBoardByDispatchReportModel data, out int total, out decimal totalPage, string accountId, string procedure)
        {
            return Board(db, procedure, new { data.CustomerID, data.DispatchCompany }, data.page, data.PageSize, out total, out totalPage);
        }
    }
}
