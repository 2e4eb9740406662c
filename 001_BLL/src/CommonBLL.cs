using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility;
using DBUtility.PhoneInterface;

namespace BLL
{
    /// <summary>The account set behind a connection string: its database, edition and sales organisations.</summary>
    public static class CommonBLL
    {
        /// <summary>The database the connection string opens.</summary>
        public static string GetDbConn(string connectionString)
        {
            return new SqlConnectionStringBuilder(connectionString ?? "").InitialCatalog;
        }

        /// <summary>The codes of the sales organisations the account set holds (its procedure).</summary>
        public static List<string> GetCurrentOrgCode(string connectionString)
        {
            List<string> codes = new List<string>();
            using (DbContext db = new DbContext(connectionString))
                foreach (DataRow row in db.ExecuteDataTable("Belrator_GetCurrentOrgCode", null, null, null, CommandType.StoredProcedure).Rows)
                    codes.Add(row[0].ToString());
            return codes;
        }

        /// <summary>The phone interface of the database's edition.</summary>
        public static BasePhoneInterface GetPhoneInterface(string dbName)
        {
            return BasePhoneInterface.GetPhoneInterface(BasePhoneInterface.GetAccountSetEditionName(dbName));
        }

        public static TrialPeriodInterface GetInterfaceClass() { return new TrialPeriodInterface(); }
    }

    /// <summary>
    /// Stand-in for the vendor's licence server (trial periods): it is not rebuilt and always
    /// refuses. No registration record, key or setting passes it.
    /// </summary>
    public class TrialPeriodInterface
    {
        /// <summary>Whether the product is within its trial period: always "false" (refused).</summary>
        public string WithinTheTrialPeriod(string productCode, string connectionString) { return "false"; }
    }
}

namespace BLL.EvtaVia
{
    /// <summary>The delivery bills of the account set (its procedures), one page at a time.</summary>
    public static class BillQueryBLL
    {
        /// <summary>The bills of the period, branch, warehouse and states; totalCount gets their number.</summary>
        public static DataTable GetWltLiBangByCirculationData(string dbName, string beginDate, string endDate, string stypeId, string ktypeId, string billState, string givkback, string billCode, string receivable, string checkCompleted, string orgCode, ref int totalCount, int pageSize, int page, string connectionString)
        {
            return Page(connectionString, "Belrator_GetWltLiBangByCirculationData", new { BeginDate = beginDate, EndDate = endDate, StypeID = stypeId ?? "", KtypeID = ktypeId ?? "", BillState = billState ?? "", Givkback = givkback ?? "", BillCode = billCode ?? "", Receivable = receivable ?? "", CheckCompleted = checkCompleted ?? "", OrgCode = orgCode ?? "" }, ref totalCount, page, pageSize);
        }

        /// <summary>The bills of the code; totalCount gets their number.</summary>
        public static DataTable GetLiBangBillByBillCode(string dbName, string billCode, ref int totalCount, int page, int pageSize, string connectionString)
        {
            return Page(connectionString, "Belrator_GetLiBangBillByBillCode", new { BillCode = billCode ?? "" }, ref totalCount, page, pageSize);
        }

        private static DataTable Page(string connectionString, string procedure, object param, ref int total, int page, int pageSize)
        {
            DataTable all;
            using (DbContext db = new DbContext(connectionString))
                all = db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure);
            total = all.Rows.Count;
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }
    }
}
