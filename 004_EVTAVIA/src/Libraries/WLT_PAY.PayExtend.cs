using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace WLT_PAY
{
    // The payment library's members of the payment-account pages (WLTManageController.GetWeChatBindingStatus,
    // GetGraspPayData): the binding page's HTTP call and the account set's WeChat payment records.

    /// <summary>The WeChat binding service's client of a company.</summary>
    public class WXPayExtend
    {
        public ApiClient GetApiClient(string companyId) { return new ApiClient(); }

        public class ApiClient
        {
            /// <summary>GETs the address and reads the answer as a number (0 when it is none).</summary>
            public int HttpGetInt(string url)
            {
                int value;
                return int.TryParse(EVTAVIA.RequestHelper.HttpGet(url).Trim(), out value) ? value : 0;
            }
        }
    }

    public static class ScanPayExtend
    {
        /// <summary>One page of the account set's payment records (WLT_PAY_BILLTEMP) matching the filters that are given; nAll is the match count.</summary>
        public static DataTable GetWXPayDataForPage(string connectionString, string businessId, string stypeId, string atypeId, string userId, int page, int pageSize, out int nAll, string companyId, string sysNo)
        {
            const string where = " from WLT_PAY_BILLTEMP where (@Business_ID='' or Business_ID=@Business_ID) and (@STypeID='' or STypeID=@STypeID)"
                + " and (@ATypeID='' or ATypeID=@ATypeID) and (@UserID='' or UserID=@UserID)";
            System.Func<SqlParameter[]> args = () => new[] { new SqlParameter("@Business_ID", businessId ?? ""), new SqlParameter("@STypeID", stypeId ?? ""),
                new SqlParameter("@ATypeID", atypeId ?? ""), new SqlParameter("@UserID", userId ?? ""),
                new SqlParameter("@first", (page - 1) * pageSize + 1), new SqlParameter("@last", page * pageSize) };
            nAll = System.Convert.ToInt32(SqlHelper.ExecuteDataTable(connectionString, "select count(1)" + where, args()).Rows[0][0]);
            return SqlHelper.ExecuteDataTable(connectionString, "select * from (select *, ROW_NUMBER() over (order by TradeBillID desc) as RowNo" + where
                + ") t where RowNo between @first and @last", args());
        }
    }
}
