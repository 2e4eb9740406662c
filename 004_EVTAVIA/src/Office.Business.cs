using System;
using System.Data;
using System.Data.SqlClient;

namespace EVTAVIA
{
    // The boss dashboard (BossController) and the document pages (DailyOfficeController).

    public static class DB_BossReport
    {
        /// <summary>The boss's one-table report of the organisation between the dates (procedure Belrator_BossOneTable).</summary>
        public static DataTable BossOneTable(string saleOrganizeId, string startDate, string endDate, string fullName, string appType, bool signedIn)
        {
            if (!signedIn) return new DataTable();
            return WebDb.Table("exec Belrator_BossOneTable @SaleOrganizeID, @StartDate, @EndDate, @FullName, @AppType",
                new { SaleOrganizeID = saleOrganizeId ?? "", StartDate = startDate, EndDate = endDate, FullName = fullName ?? "", AppType = appType ?? "" });
        }
    }

    /// <summary>A folder's documents as the document page lists them.</summary>
    public class DocumentList
    {
        public DataTable Data { get; private set; }
        public void SetData(DataTable data) { Data = data; }
    }

    public class BaseReturnResult<T>
    {
        public bool Success { get; set; }
        public string Msg { get; set; }
        public T Data { get; set; }

        public static BaseReturnResult<T> GetSuccessInfo(T data) { return new BaseReturnResult<T> { Success = true, Msg = "", Data = data }; }
        public static BaseReturnResult<T> GetErrorInfo(Exception ex) { return new BaseReturnResult<T> { Success = false, Msg = ex.Message }; }
    }

    public class DocumentReturnResult<T>
    {
        public bool Success { get; set; }
        public string Msg { get; set; }
        public T Data { get; set; }
    }

    public static class BaseStaticDictionaryBLL
    {
        /// <summary>The name of the user of this code (user_base); empty when unknown.</summary>
        public static string GetNameByCode(string userCode)
        {
            return WebDb.Single("", "select top 1 username from user_base where userid=@userCode", new { userCode = userCode ?? "" });
        }
    }
}
