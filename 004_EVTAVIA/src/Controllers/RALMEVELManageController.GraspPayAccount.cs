/*
 * Returns one page of card-to-card transactions for a personal receiving account as JSON. It sends
 * the filters to the payment gateway, reads the JSON list the gateway returns, and fills each
 * row's batch reference from the settlement database. It adds up AMOUNT over all rows and then
 * cuts out the requested page. Gateway failures and exceptions are returned through ResponseData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BLL;
using Model;
using DBUtility;
using System.Text;
using NPOI.HSSF.UserModel;
using System.Net.NetworkInformation;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// GU支付个收账户交易流水（卡转卡）
        /// </summary>
        /// <param name="Business_ID"></param>
        /// <param name="Date">查询日期</param>
        /// <param name="TradeBillID">交易单号</param>
        /// <param name="Pay_Type">支付方式</param>
        /// <param name="Status">交易状态</param>
        /// <param name="Page"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public string GetGraspPayAccountData(string Business_ID, string Date, string TradeBillID, string Pay_Type, string Status, int Page, int PageSize)
        {
            // This object is only serialized on failure paths, because every success branch
            // returns its own anonymous object.
            ResponseData responseData = new ResponseData() { Code = 0 };
            try
            {
                var returnData = new WLT_PAY.GraspPayData() { };
                returnData.Add(Common.SetParam.Retrieval_P9, Business_ID);//机构号
                returnData.Add(Common.SetParam.Retrieval_F37, Date);//查询日期
                returnData.Add(Common.SetParam.Retrieval_R9, TradeBillID);//交易单号
                // A null or empty Pay_Type or Status is sent to the gateway as an empty string.
                returnData.Add(Common.SetParam.Retrieval_R8, !String.IsNullOrEmpty(Pay_Type) ? Pay_Type : "");//支付方式
                returnData.Add(Common.SetParam.Retrieval_R10, String.IsNullOrEmpty(Status) ? "" : Status);//交易状态
                var queryResult = WLT_PAY.GraspPayAction.PayGetAccountData(returnData, WLT_PAY.GraspPayAction.PayTypeEnum.个收交易流水);
                if (queryResult.Status == "success")
                {
                    if (queryResult.Data != null)
                    {
                        if (!string.IsNullOrEmpty(queryResult.Data.GraspRetrieval))
                        {
                            List<WLT_PAY.ResultPayGetAccountData> data = JsonConvert.DeserializeObject<List<WLT_PAY.ResultPayGetAccountData>>(queryResult.Data.GraspRetrieval.Value);
                            if (data.Count > 0)
                            {
                                //添加退款批次号转化
                                StringBuilder str = new StringBuilder();
                                // The query returns the merchant order id only when a joined
                                // settlement detail exists whose status is not '8'. Otherwise the
                                // row gets no batch value.
                                str.AppendFormat(@"select B.MERCHANTORDERID from IBS.[dbo].UT_BTT_SETTLMENT_BILL_DETAIL a
                    join IBS.[dbo].UT_BTT_ADVANCE_BILL B ON B.ADVANCE_BILL_NO=A.USER_BATCH_ID  
                    where A.[status]<>'8' AND B.MERCHANTORDERID = @ORI_TRADE_BILL_ID");
                                for (int index = 0; index < data.Count; index++)
                                {
                                    // A new connection and query run for each row, so larger
                                    // results mean more database round trips.
                                    using (DbContext dbContext = new DbContext(new Conn().ralmevel_bgfund))
                                    {
                                        data[index].USER_BATCH_ID = dbContext.ExecuteScalar<string>(str.ToString(), new { ORI_TRADE_BILL_ID = data[index].ORI_TRADE_BILL_ID });
                                    }
                                }
                                str.Clear();
                            }
                            // The total covers every returned row, not just the page. Example:
                            // with 25 rows, Page 2 and PageSize 10, Skip(10) and Take(10) give
                            // rows 11 to 20, while count stays 25.
                            var allAmt = data.Sum(model => model.AMOUNT.ConvertToDecimal());
                            var result = data.Skip((Page - 1) * PageSize).Take(PageSize).ToList();
                            return JsonConvert.SerializeObject(new { code = 0, data = result, allAmt = allAmt, count = data.Count });
                        }
                        // The gateway sent no retrieval text, so an empty page with a zero total
                        // is returned.
                        return JsonConvert.SerializeObject(new { code = 0, allAmt = 0, data = new List<WLT_PAY.ResultPayGetAccountData>(), count = 0 });
                    }
                    // When Data is null, the reply leaves out allAmt.
                    return JsonConvert.SerializeObject(new { code = 0, data = new List<WLT_PAY.ResultPayGetAccountData>(), count = 0 });
                }
                else
                {
                    // The gateway's message becomes the failure message and is serialized at the
                    // end.
                    responseData.SetFailed(queryResult.Msg);
                }
            }
            catch (Exception e)
            {
                responseData.SetFailed(e.Message);
            }
            return JsonConvert.SerializeObject(responseData);
        }
    }
}
