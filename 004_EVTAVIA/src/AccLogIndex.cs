using System;
using System.Data;
using System.Web.Mvc;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    public static partial class LoginUtility
    {
        /// <summary>The connection settings of the account sets (the shop is one of them).</summary>
        public static IConnectionStringProvider GetCompanyInfo() => ConnectionStringProvider.GetConnection();
    }

    // The shop's visit records (ShopController.PassShopsAndVisits.cs): the visit configuration, the salesmen and their
    // access log with its visit targets, all in the shop's database.
    public class AccLogIndex
    {
        /// <summary>The company's records; the shop passed to each call names their database.</summary>
        public AccLogIndex(string companyId) { }

        /// <summary>The shop's active salesmen.</summary>
        public DataTable GetUserList(string shopId)
        {
            return WebDb.TableOf(shopId, "select * from sp_account where status='on' and is_del='N' and shop_id=@shopId", new { shopId });
        }

        /// <summary>The salesman's visit records in the time span, newest first, one page.</summary>
        public DataTable GetVisiTableList(string userId, int page, int pageSize, string startTime, string endTime, out int recordCount, string shopId)
        {
            string where = " from score_accesslog where shop_id=@shopId"
                + (string.IsNullOrEmpty(userId) ? "" : " and user_id=@userId")
                + (string.IsNullOrEmpty(startTime) ? "" : " and creation_time>=@startTime")
                + (string.IsNullOrEmpty(endTime) ? "" : " and creation_time<=@endTime");
            return Paged(shopId, "select count(*)" + where + "; select *" + where + " order by creation_time desc", new { shopId, userId, startTime, endTime, skip = Skip(page, pageSize), pageSize }, out recordCount);
        }

        /// <summary>The visit targets of one visit bill (of the chosen bill type when given), one page.</summary>
        public DataTable GetVisitPlanInfoList(string selectType, string billId, int page, int pageSize, string startTime, string endTime, out int recordCount, string shopId)
        {
            string where = " from score_accesslog alg join score_visittarget ay on alg.id=ay.access_id and alg.shop_id=ay.shop_id where alg.shop_id=@shopId and alg.bill_id=@billId"
                + (string.IsNullOrEmpty(selectType) ? "" : " and alg.billtype=@selectType")
                + (string.IsNullOrEmpty(startTime) ? "" : " and alg.creation_time>=@startTime")
                + (string.IsNullOrEmpty(endTime) ? "" : " and alg.creation_time<=@endTime");
            return Paged(shopId, "select count(*)" + where + "; select alg.*, ay.CallBackTypeID, ay.result" + where + " order by alg.creation_time desc", new { shopId, billId, selectType, startTime, endTime, skip = Skip(page, pageSize), pageSize }, out recordCount);
        }

        private static int Skip(int page, int pageSize) { return Math.Max(page - 1, 0) * pageSize; }

        private static DataTable Paged(string shopId, string sql, object param, out int recordCount)
        {
            using (DbContext db = new DbContext(WebDb.ConnectionOf(shopId)))
            {
                DataSet ds = db.ExecuteDataSet(sql + " offset @skip rows fetch next @pageSize rows only", param);
                recordCount = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                return ds.Tables[1];
            }
        }
    }

    public static class AppjiaBinding
    {
        /// <summary>Whether the shop's visit configuration is switched on (Status 1), as the shop actions answer: "true"/"false".</summary>
        public static ActionResult VisitBinding(BaseController controller)
        {
            string shopId = LoginUtility.GetShopID(controller);
            bool on = WebDb.TableOf(shopId, "select count(*) from score_visitconfig where shop_id=@shopId and Status=1", new { shopId }).Rows[0][0].ToString() != "0";
            return new JsonResult { Data = DataConvert.ToString(on) };
        }
    }
}
