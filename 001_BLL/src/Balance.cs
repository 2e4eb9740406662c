using System.Data;
using DBUtility;

namespace BLL
{
    /// <summary>The merchants' profit-sharing settlements (ShareAccount, one row per paid order).</summary>
    public static class Balance
    {
        /// <summary>
        /// The settlements of the merchant (all when empty) paid between the dates, narrowed by the
        /// sharing user, settlement type and pay status when given: the rows in the first table,
        /// their count in <paramref name="DataRow"/>, and the totals per pay status in <paramref name="dt"/>.
        /// </summary>
        public static DataSet GetShareListAccuntData(string Business_ID, string BeginDate, string EndDate, string ShareUser, string BtypeID, string PayStatus, out int DataRow, out DataTable dt)
        {
            const string where = " from ShareAccount s left join Business b on b.Business_ID=s.Business_ID"
                + " where s.oFF_PayTime>=@BeginDate and s.oFF_PayTime<dateadd(day,1,@EndDate)"
                + " and (@Business_ID='' or s.Business_ID=@Business_ID) and (@ShareUser='' or s.ShareUser=@ShareUser)"
                + " and (@BtypeID='' or s.BtypeID=@BtypeID) and (@PayStatus='' or s.PayStatus=@PayStatus)";
            var param = new { Business_ID = Business_ID ?? "", BeginDate = BeginDate ?? "", EndDate = EndDate ?? "", ShareUser = ShareUser ?? "", BtypeID = BtypeID ?? "", PayStatus = PayStatus ?? "" };
            using (DbContext db = new DbContext(DBUtility.PubConstant.ConnectionString))
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(db.ExecuteDataTable("select s.PayStatus as PayStatus_INT, s.oFF_PayTime, s.oFF_id, s.Business_ID, b.RegisterMobile, b.RegisterName, s.OrderCount, s.Amount,"
                    + " s.PlatProfit as PlatProfit_INT, s.ServiceAmount, s.ServiceRate, s.StatusName" + where + " order by s.oFF_PayTime", param));
                DataRow = ds.Tables[0].Rows.Count;
                dt = db.ExecuteDataTable("select s.PayStatus, count(1) as OrderCount, sum(s.Amount) as Amount, sum(s.ServiceAmount) as ServiceAmount, sum(s.PlatProfit) as PlatProfit" + where + " group by s.PayStatus", param);
                return ds;
            }
        }
    }
}
