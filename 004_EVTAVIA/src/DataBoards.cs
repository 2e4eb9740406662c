using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The account-set context of the data boards.</summary>
    public static class DapperFactory
    {
        public static DbContext FetchContext(BaseController controller) { return new DbContext(controller.ConnectionString); }
    }

    /// <summary>The data boards' SQL texts: hidden (not in the first commit); each holds its own name.</summary>
    public static class SystemPreviewSql
    {
        public const string GetDataBoardByCarTracking = "GetDataBoardByCarTracking";
        public const string GetDataBoardByCarTrackingCount = "GetDataBoardByCarTrackingCount";
    }

    public static class SQLJsonManager
    {
        /// <summary>What joins the IDs of an IN ('...') list.</summary>
        public const string ResourceFolder = "','";
    }
}

namespace EVTAVIA
{
    public static partial class Common
    {
        /// <summary>The data boards of the signed-in user's account set (the connection key names the user's server connection).</summary>
        public static DataBoards Instance(string connectionKey) { return new DataBoards(); }
    }

    /// <summary>The dispatch and payment-confirmation boards (the account set's procedures).</summary>
    public class DataBoards
    {
        private static System.Data.DataTable Table(WebUser user, string procedure, object param)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection().GetConnectionString(user == null ? "" : user.DBName)))
                return db.ExecuteDataTable(procedure, param, null, null, System.Data.CommandType.StoredProcedure);
        }

        /// <summary>The counts of the dispatch board: waiting, dispatched today, today's tasks, receipts and bills to come back.</summary>
        public bool GetDataNoDispatchSituation(WebUser user, out int waitDispatch, out int todayDispatch, out int todayDispatchTask, out int waitReturn, out int waitBill)
        {
            System.Data.DataTable t = Table(user, "Belrator_GetDataNoDispatchSituation", null);
            System.Data.DataRow r = t.Rows.Count > 0 ? t.Rows[0] : null;
            waitDispatch = r == null ? 0 : System.Convert.ToInt32(r[0]);
            todayDispatch = r == null ? 0 : System.Convert.ToInt32(r[1]);
            todayDispatchTask = r == null ? 0 : System.Convert.ToInt32(r[2]);
            waitReturn = r == null ? 0 : System.Convert.ToInt32(r[3]);
            waitBill = r == null ? 0 : System.Convert.ToInt32(r[4]);
            return r != null;
        }

        /// <summary>One page of the bills whose payment is to be confirmed (bill code, model IDs); total gets their number.</summary>
        public System.Data.DataTable FetchDBPlatformData(string billCode, string sysId, int page, int pageSize, out int total, WebUser user)
        {
            System.Data.DataTable all = Table(user, "Belrator_FetchDBPlatformData", new { BillCode = billCode ?? "", SysID = sysId ?? "" });
            total = all.Rows.Count;
            System.Data.DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }
    }

    public static class getNoDispatchSituation
    {
        /// <summary>The dispatch board's counts as one reply.</summary>
        public static object getDispatchUnitAndCompany(int waitDispatch, int todayDispatch, int todayDispatchTask, int waitReturn, int waitBill)
        {
            return new { WaitDispatchCount = waitDispatch, TodayDispatchCount = todayDispatch, TodayDispatchTaskCount = todayDispatchTask, WaitReturn = waitReturn, WaitBillValue = waitBill };
        }
    }
}
