using System.Data;
using System;
using System.Security.Cryptography;
using System.Text;

namespace EVTAVIA
{
    // Hashing and encryption helpers of the payment-account pages (WLTManageController 70-74).

    public static class MD5Tools
    {
        /// <summary>The MD5 (lower-case hex) of the text followed by the key.</summary>
        public static string MD5(string text, string key)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes((text ?? "") + (key ?? "")));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }

    public static partial class Comm
    {
        /// <summary>The text DES-encrypted with the program's key.</summary>
        public static string Des_Encrypt(string text) { return DBUtility.DESEncrypt.Encrypt(text ?? ""); }
    }

    public static class DESTools
    {
        public static string Encrypt(string text, string key) { return DBUtility.DESEncrypt.Encrypt(text ?? "", key); }
    }
}

namespace EVTAVIA
{
    /// <summary>The account set of the web request.</summary>
    public static partial class DB
    {
        public static DBUtility.DbContext GetCurrentDb(System.Web.HttpRequestBase request) { return new DBUtility.DbContext(WebDb.ConnectionString); }
    }
}

namespace EVTAVIA
{
    // Delivery payment collection and receipt return (DataQueryController 10): the account set's procedures, one page of their rows.
    public static partial class DB
    {
        private static DataTable Page(DBUtility.DbContext db, string procedure, object param, ref int total, int page, int pageSize)
        {
            DataTable all;
            using (db)
            {
                all = db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure);
            }
            total = all.Rows.Count;
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }

        /// <summary>The sale bills whose payment is to be collected (warehouse, branch, dates).</summary>
        public static DataTable GetWltLiBangByBillGathering(DBUtility.DbContext db, string ktypeId, string stypeId, ref int total, int page, int pageSize, System.Web.Mvc.Controller controller, string beginDate, string endDate)
        {
            return Page(db, "Belrator_GetWltLiBangByBillGathering", new { KtypeID = ktypeId ?? "", StypeID = stypeId ?? "", BeginDate = beginDate, EndDate = endDate }, ref total, page, pageSize);
        }

        /// <summary>The purchase orders whose payment is to be collected.</summary>
        public static DataTable GetWltLiBangByBuyOrderGathering(DBUtility.DbContext db, string ktypeId, string stypeId, ref int total, int page, int pageSize, System.Web.Mvc.Controller controller, string beginDate, string endDate)
        {
            return Page(db, "Belrator_GetWltLiBangByBuyOrderGathering", new { KtypeID = ktypeId ?? "", StypeID = stypeId ?? "", BeginDate = beginDate, EndDate = endDate }, ref total, page, pageSize);
        }

        /// <summary>The returned receipts of the bill.</summary>
        public static DataTable GetWltLiBangByBillBackEntryData(DBUtility.DbContext db, string billCode, ref int total, int page, int pageSize, System.Web.Mvc.Controller controller)
        {
            return Page(db, "Belrator_GetWltLiBangByBillBackEntryData", new { BillCode = billCode ?? "" }, ref total, page, pageSize);
        }
    }
}
