namespace DBUtility.WEBEditionName
{
    /// <summary>The statements of the clothing edition's vehicle-loading pages.</summary>
    internal static class ERPA8WoolSweaterWEBsql
    {
        /// <summary>The detail rows of one loading bill, as the loading-bill detail export lists them.</summary>
        internal static string BelratorCarLoadBillBodyDetailExcel(string billId)
        {
            return "select No,isnull(t.clgoodsname,hgname) AS clgoodsname,tdepotaddress,TUNNAGE from dbo.tbl_carloadbody t where BILLID = N'" + (billId ?? "").Replace("'", "''") + "'";
        }
    }
}
