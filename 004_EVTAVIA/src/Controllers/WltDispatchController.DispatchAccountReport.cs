/*
 * Two actions return dispatch report figures as JSON strings. GetDispatchPerformance runs SQL text
 * from SqlHelper.BulidSql("@WID") through a DbContext and reads the first cell of each of the
 * first three result tables as a count, wrapped in a WebResResult.
 * GetUserDispatchAccountReportdata passes the query model, GetWID() and GetUserUID() to the User
 * business object. That object returns a row table, a total and a summary table, and the summary's
 * first row supplies eleven headline values. Both methods catch every exception and still answer
 * with JSON marked as failed.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Common;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 获取调度绩效数据
        /// </summary>
        /// <returns></returns>
        public string GetDispatchPerformance()
        {
            var res = new WebResResult();
            // The three counts start as "0", so the JSON carries "0" for any count whose table is
            // empty.
            string orderCount = "0";//总订单量
            string pickOrderCount = "0";//已分配订单量
            string pickOrderCoun2 = "0";//已分配订单量
            DataTable[] arrDataTable = new DataTable[] { };
            try
            {
                // The using block disposes the context before the response is built, since the
                // results already sit in arrDataTable.
                using (DBUtility.DbContext dbContext = DbFactory.GetDbContext(GetActionUser(), GetTrueName()))
                {
                    var Sql = SqlHelper.BulidSql("@WID", new object[] { });
                    int? code = null;
                    // Once any table comes back, indexes 0, 1 and 2 are all read, so the batch
                    // must return at least three tables. With fewer, the index throws and the
                    // catch reports failure.
                    arrDataTable = dbContext.ExecuteDataset(Sql, null, null, code, CommandType.Text);
                    if (arrDataTable.Count() > 0)
                    {
                        // A DBNull cell becomes "" through ToString, so a NULL count is sent as
                        // "0" rather than as an empty string.
                        if (arrDataTable[0].Rows.Count > 0)
                            orderCount = arrDataTable[0].Rows[0][0].ToString() == "" ? "0" : arrDataTable[0].Rows[0][0].ToString();
                        if (arrDataTable[1].Rows.Count > 0)
                            pickOrderCount = arrDataTable[1].Rows[0][0].ToString() == "" ? "0" : arrDataTable[1].Rows[0][0].ToString();
                        if (arrDataTable[2].Rows.Count > 0)
                            pickOrderCoun2 = arrDataTable[2].Rows[0][0].ToString() == "" ? "0" : arrDataTable[2].Rows[0][0].ToString();
                        res.ErrorMsg = "调度绩效数据获取成功";
                        res.Status = (int)ResStatus.OK;
                    }
                }
                // This also runs when no table came back. The data then holds the "0" defaults,
                // and ErrorMsg and Status keep whatever WebResResult starts with.
                res.SetData(new
                {
                    orderCount = orderCount,
                    pickOrderCount = pickOrderCount,
                    pickOrderCoun2 = pickOrderCoun2
                });
                return JV.ToJson(res);
            }
            catch (Exception)
            {

                // SetData runs only on the success path, so a failure before it sends the message
                // and status without counts.
                res.ErrorMsg = "调度绩效数据获取失败";
                res.Status = (int)ResStatus.NO;
                return JV.ToJson(res);
            }

        }

        /// <summary>
        /// 获取调度费用报表数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public string GetUserDispatchAccountReportdata(Model.Web_Query.GetUserDispatchAccountReportModel model)
        {
            // Every value starts as "0" and dt starts empty, so the catch branch can always send a
            // complete object.
            DataTable dt = new DataTable();
            string OrderCountTitle = "0";
            string Remark = "0";
            string OrderCountTitle1 = "0";
            string Remark1 = "0";
            string OrderCountTitle2 = "0";
            string Remark2 = "0";
            string OrderCountTitle3 = "0";
            string Remark3 = "0";
            string OrderCountTitle4 = "0";
            string Remark4 = "0";
            string OrderCountTitle5 = "0";
            int total = 0;
            DataTable tab = new DataTable();
            try
            {
                // The call fills total and tab through out parameters, and dt is the set of rows
                // returned to the client.
                dt = BLLFactory<User>.Instance.GetUserDispatchAccountReportdata(DbFactory.GetDbContext(GetActionUser(), GetTrueName()), model, GetWID(), GetUserUID(), out total, out tab);
                // Only the first summary row is read. Its cells are copied without the "" check
                // used above, so a DBNull cell is sent as "" rather than "0".
                if (tab.Rows.Count > 0)
                {
                    // A missing column makes the indexer throw. Because the fields are set in
                    // order, the catch then returns the values read so far. For example, a missing
                    // "派单C" leaves OrderCountTitle, Remark and OrderCountTitle1 filled and the
                    // rest at "0".
                    OrderCountTitle = tab.Rows[0]["订单量"].ToString();
                    Remark = tab.Rows[0]["订单号"].ToString();
                    OrderCountTitle1 = tab.Rows[0]["派单服务量"].ToString();
                    Remark1 = tab.Rows[0]["派单C"].ToString();
                    OrderCountTitle2 = tab.Rows[0]["人工跟进求量"].ToString();
                    Remark2 = tab.Rows[0]["人工跟进量C"].ToString();
                    OrderCountTitle3 = tab.Rows[0]["服务质量差求量"].ToString();
                    Remark3 = tab.Rows[0]["服务质量差C"].ToString();
                    OrderCountTitle4 = tab.Rows[0]["3分钟应答量"].ToString();
                    Remark4 = tab.Rows[0]["3分钟应答量C"].ToString();
                    OrderCountTitle5 = tab.Rows[0]["短信发送量"].ToString();
                }
                return JV.ToJson(new
                {
                    data = dt,
                    success = true,
                    msg = "查询成功",
                    total = total,
                    OrderCountTitle = OrderCountTitle,
                    Remark = Remark,
                    OrderCountTitle1 = OrderCountTitle1,
                    Remark1 = Remark1,
                    OrderCountTitle2 = OrderCountTitle2,
                    Remark2 = Remark2,
                    OrderCountTitle3 = OrderCountTitle3,
                    Remark3 = Remark3,
                    OrderCountTitle4 = OrderCountTitle4,
                    Remark4 = Remark4,
                    OrderCountTitle5 = OrderCountTitle5

                });
            }
            catch (Exception ex)
            {
                // This keeps the same shape as the success object, with success false and the
                // exception message in msg, so the client reads one layout either way.
                return JV.ToJson(new
                {
                    data = dt,
                    success = false,
                    msg = ex.Message,
                    total = total,
                    OrderCountTitle = OrderCountTitle,
                    Remark = Remark,
                    OrderCountTitle1 = OrderCountTitle1,
                    Remark1 = Remark1,
                    OrderCountTitle2 = OrderCountTitle2,
                    Remark2 = Remark2,
                    OrderCountTitle3 = OrderCountTitle3,
                    Remark3 = Remark3,
                    OrderCountTitle4 = OrderCountTitle4,
                    Remark4 = Remark4,
                    OrderCountTitle5 = OrderCountTitle5
                });
            }
        }
    }
}
