/*
 * Checks whether a batch of dispatch bills may be marked as departed, and if so dispatches them
 * one by one. The check step packs the fields of every item into two underscore-delimited strings
 * and passes them to a SQL table-valued function. Any rows that function returns block the whole
 * batch. If no rows come back, control passes to the dispatch step, which calls the business layer
 * once per item. Both steps report their outcome as a serialized WebResResult and turn exceptions
 * into an error result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;
using BLL.Interface;
using static Model.JsonClass;
using static Model.Web_Query;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 卸货接口
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 判断当前派车单是否可点击完成发车
        /// </summary>
        /// <param name="CheckData"></param>
        /// <returns></returns>
        public string JudgeCompleteDispatchBillEligibility(List<CompleteDispatchBillModel> CheckData)
        {
            WebResResult wr = new WebResResult();
            wr.success = ERROR.true1;
            try
            {
                #region 定义通用变量
                string sSql = "";
                string sbIds = "";
                string sbDispatchIds = "";
                #endregion

                #region 循环必传参数
                // Each item appends one segment to each string, so the function receives every
                // item in a single call. All values go through SqlText because the strings are
                // spliced into a quoted SQL literal.
                foreach (var v in CheckData)
                {
                    var sDispatchIDs = new string[] { sbDispatchIds, "销售合同明细Id_", SqlText(v.vDispatchDriverPhone), "_测量模式_", SqlText(v.vDispatchDriver), "_扣重", SqlText(v.purchaseSaleStreamId), "_ID_", SqlText(v.vRemark), "_吨位_" };
                    sbDispatchIds = string.Concat(sDispatchIDs);

                    var sIds = new string[] { "_", SqlText(v.vDispatchDriverPhone), "_流向实体_ID_", SqlText(v.vDispatchDriver), "__ID_", SqlText(v.purchaseSaleStreamId), "__操作类型_" };
                    sbIds = sbIds + string.Format(String.Concat(sIds));
                }
                #endregion

                #region 校验派车单是否可完成发车
                // For one item with fields A, B and C, sbIds becomes "_A_流向实体_ID_B__ID_C__操作类型_".
                // TrimEnd strips the trailing underscores, while the leading underscore stays.
                char[] charsToTrim = { '_' };
                string sTrimIds = sbIds.Trim().TrimEnd(charsToTrim);
                char[] charsToTrimEnd = { '_' };
                sbIds = sTrimIds.TrimEnd(charsToTrimEnd);

                using (DbContext c = new DbContext(PubConstant.ConnectionString, this.Ip()))
                {
                    sSql = string.Format("select * from dbo.Financial_Check_DispatchBulkBill('{0}','{1}')", sbIds, sbDispatchIds);
                    DataTable dtCheck = c.ExecuteDataTable(sSql, null, null, null, CommandType.Text);
                    // Each returned row is treated as a blocking reason. The rows are returned as
                    // msg, and no item is dispatched.
                    if (dtCheck.Rows.Count > 0)
                    {
                        wr.success = ERROR.error;
                        wr.msg = dtCheck;
                        return JsonConvert.SerializeObject(wr);
                    }
                    return CompleteDispatchBill(CheckData);
                }
                #endregion
            }
            catch (Exception e)
            {
                wr.success = ERROR.error;
                wr.data = Judge.ReplaceSpecialChar(e);
                wr.msg = "操作异常";
                return JsonConvert.SerializeObject(wr);
            }
        }

        /// <summary>
        /// 发车操作
        /// </summary>
        /// <param name="CheckData"></param>
        /// <returns></returns>
        public string CompleteDispatchBill(List<CompleteDispatchBillModel> CheckData)
        {
            WebResResult wr = new WebResResult();
            wr.success = ERROR.true1;

            try
            {
                int iSuccessCount = 0;//0成功发车条数

                SubmitBill sb = BLL.Interface.SubmitBill.CreateInstance();
                DispatchBill js = new DispatchBill();
                // The operator name and IP are set once. A single DispatchBill object is reused,
                // and every other field is overwritten for each item before Dispatch is called.
                js.vHandCards = this.Name();
                js.ipAddress = this.Ip();
                foreach (var Item in CheckData)
                {
                    js.id = Item.id;
                    js.vLogSrc = Item.vLogSrc;
                    js.vSaleMeasureNo = "";
                    js.vWorkType = "发车";
                    js.vFirstPutPoint = Item.vFirstPutPoint;
                    js.vDispatchDriver = Item.vDispatchDriver;
                    js.vDispatchDriverPhone = Item.vDispatchDriverPhone;
                    js.vDispatchMatch = Item.vDispatchMatch;
                    js.vMeasureMode = Item.vMeasureMode;
                    js.vRemark = Item.vRemark;
                    js.vTransportOrderNos = "";
                    js.vTransportDriver = "";
                    js.vTransportDriverPhone = "";
                    js.vUserId = Judge.GetUserId();
                    js.vIsApp = ERROR.true1;
                    js.vClient = "客户端";
                    js.vDeviceNo = "";
                    js.userAgent = "";
                    js.vOperateTime = Judge.GetNow();

                    // The result is round-tripped through JSON so that only its success flag has
                    // to be read, whatever type Dispatch returns.
                    ReturnList res = JsonConvert.DeserializeObject<ReturnList>(JsonConvert.SerializeObject(sb.Dispatch(js)));
                    if (res.success == ERROR.true1)
                    {
                        iSuccessCount += 1;
                    }
                }

                //成功发车派车单条数大于0的时候再返回成功
                if (iSuccessCount > 0)
                {
                    wr.msg = "发车成功条数";
                    return JsonConvert.SerializeObject(wr);
                }
                else
                {
                    wr.success = ERROR.error;
                    wr.msg = "发车失败";
                    return JsonConvert.SerializeObject(wr);
                }
            }
            catch (Exception e)
            {
                wr.success = ERROR.error;
                wr.data = Judge.ReplaceSpecialChar(e);
                wr.msg = "操作异常";
                return JsonConvert.SerializeObject(wr);
            }
        }

        /// <summary>
        /// Maps null to an empty string and doubles single quotes, so the value can sit inside a
        /// T-SQL string literal. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

    }
}
