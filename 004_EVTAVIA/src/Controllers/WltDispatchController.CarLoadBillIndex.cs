/*
 * Controller actions for the vehicle loading dispatch screen, each resolving its data access from
 * the current account. GetBelratorCarLoadBillIndex normalises comma-separated filters and returns
 * one page of load bills with a total count. UpdateCarLoadSourceBillStatus and
 * DelCarLoadSourceBillStatus build delimited command strings for the same
 * CommonBll.UpdateCarLoadSourceBillStatus call. The remaining actions trigger re-dispatch or read
 * configuration flags. Most actions first call GetOverdue and treat an empty result as expired;
 * GetRemoveAndRedWord, GetCreateSameMoveState and BoolHaveWltAllowInvalidCarLoadBill skip that
 * check.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using DBUtility;
using Model;
using static Model.Web_Query;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 【物流通】业务处理(装车调度)
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        /// <summary>
        /// 获取物流通车辆装卸信息
        /// </summary>
        /// <returns></returns>
        #region =GetBelratorCarLoadBillIndex 获取数据=
        public string GetBelratorCarLoadBillIndex(string begindate, string enddate, string ktypeid, string billcode, string lodeid, string distributestate, string dispatchstate, string carid, string dispatchuserid, string dischargeruserids, string dispatchbegindate, string dispatchenddate, string isgraspsamemove, int page, int pageSize)
        {
            var jsonData = new ResponseData();
        
            //验证是否过期
            if (string.IsNullOrWhiteSpace(GetOverdue(this)))
            {
                jsonData.Status = ErrorInfoStatus.Failed;
                jsonData.StrResult = WebCommon.Keyword.Faild;
                return ToJson(jsonData);
            }
            try
            {
                // The BLL call fills this through its out parameter with the total matching rows,
                // so the client can page while DataSet holds only the requested page.
                int count;
                var queryBean = new Query_CarLoadBillIndex();
                queryBean.BeginDate = begindate;
                queryBean.EndDate = enddate;
                queryBean.Ktypeid = ktypeid;
                queryBean.Billcode = billcode;
                queryBean.Lodeid = lodeid;
                queryBean.Distributestate = distributestate;
                queryBean.Dispatchstate = dispatchstate;
                queryBean.Carid = carid;
                queryBean.Dispatchuserid = dispatchuserid;
                queryBean.Dischargeruserids = dischargeruserids;
                queryBean.DispatchBeginDate = dispatchbegindate;
                queryBean.DispatchEndDate = dispatchenddate;
                queryBean.IsGraspSameMove = isgraspsamemove;

                if (!string.IsNullOrWhiteSpace(queryBean.Ktypeid))
                {
                    // Leading and trailing commas are trimmed so Split does not yield empty first
                    // or last entries. For example, ",3,5," becomes "3,5" before the list is
                    // converted.
                    queryBean.Ktypeid = queryBean.Ktypeid.Trim(',');
                    queryBean.Ktypeid = queryBean.Ktypeid.StringToSqlStr().Split(',').ArrayToStr();
                }
                if (!string.IsNullOrWhiteSpace(queryBean.Carid))
                {
                    queryBean.Carid = queryBean.Carid.Trim(',');
                    queryBean.Carid = queryBean.Carid.StringToSqlStr().Split(',').ArrayToStr();
                }
                if (!string.IsNullOrWhiteSpace(queryBean.Dispatchuserid))
                {
                    queryBean.Dispatchuserid = queryBean.Dispatchuserid.Trim(',');
                    queryBean.Dispatchuserid = queryBean.Dispatchuserid.StringToSqlStr().Split(',').ArrayToStr();
                }
                // page and pageSize pass through unchanged, and the query is scoped to
                // base.Account.
                var dt = QueryCarLoadBillBLL.GetBelratorCarLoadBillIndex(BLLFactory.Instance.GetQueryCarLoadBillBLL(this), queryBean, page, pageSize, out count, base.Account);
                jsonData.DataSet = dt;
                jsonData.IntResult = count;
                jsonData.Status = ErrorInfoStatus.Success;
                return ToJson(jsonData);
            }
            catch (System.Exception ex)
            {
                jsonData.Status = ErrorInfoStatus.Failed;
                jsonData.StrResult = ShowErrMsg(ex);
                return ToJson(jsonData);
            }
        }
        #endregion
        #region =GetRemoveAndRedWord 重新调度并下红字发运单和提货单=    
        /// <summary>
        /// 重新调度并下红字发运单和提货单
        /// </summary>
        /// <returns></returns>
        public string GetRemoveAndRedWord()
        {
            WebResResult webResResult = WebApiResultService.Instance.CreateNewWebApiResult();
            // Starts as InvalidRquest so the result is only changed to ValidRequestOk after
            // RemoveAndRedWord returns without throwing.
            webResResult.IntResult = (int)(WebApiResultCode.InvalidRquest);
            try
            {
                // Takes no request parameters; the BLL works only from the account's query BLL
                // instance and the account itself.
                CarLoadBillBLL.RemoveAndRedWord(BLLFactory.Instance.GetQueryCarLoadBillBLL(this), base.Account);
                webResResult.IntResult = (int)(WebApiResultCode.ValidRequestOk);
                return webResResult.ToSerializeObject();
            }
            catch (System.Exception ex)
            {
                webResResult.Message = ShowErrMsg(ex);
                webResResult.IntResult = (int)(WebApiResultCode.ServerInternalError);
                return webResResult.ToSerializeObject();
            }
        }
        #endregion
        #region =UpdateCarLoadSourceBillStatus 订单不需要安排车次=   
        /// <summary>
        /// 订单不需要安排车次
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateCarLoadSourceBillStatus(string vchcodes)
        {
            //验证是否过期
            if (string.IsNullOrWhiteSpace(GetOverdue(this)))
            {
                // Unlike the JSON actions, an expired session here redirects to the login action.
                return RedirectToAction(WebCommon.Keyword.WexinController, WebCommon.Keyword.LoginAction);
            }
            try
            {
                // Only entries whose isChecked is exactly the string "true" are kept, so "True" or
                // a boolean-like value elsewhere is skipped. Any deserialization error is caught
                // below and its message returned as content.
                var arrList = JsonConvert.DeserializeObject<List<NoNeedCarLoad>>(vchcodes).Where(t => t.isChecked == "true").ToList();
                string updateSql = "";
                if (arrList.Count > 0)
                {
                    foreach (var item in arrList)
                    {
                        // Each checked entry appends "$billType|accountBill|vchcode|". For
                        // example, two entries A/B/1 and A/B/2 give "$A|B|1|$A|B|2|".
                        string[] arrsql ={ updateSql, "$", item.billType, "|", item.accountBill, "|", item.vchcode, "|" };
                        updateSql = string.Concat(arrsql);
                    }
                    // Success requires a return value of exactly 1; any other value, like an empty
                    // checked list, falls through to the failure content.
                    if (CommonBll.UpdateCarLoadSourceBillStatus(DbHelperFactory.Instance.GetDbHelper(base.Account), updateSql) == 1)
                    {
                        return Content(WebCommon.Keyword.Success);
                    }
                }
                return Content(WebCommon.Keyword.Faild);
            }
            catch (System.Exception ex)
            {
                return Content(ShowErrMsg(ex));
            }
        }
        #endregion
        /// <summary>
        /// 删除提单/发单判断
        /// </summary>
        /// <returns></returns>
        #region =DelCarLoadSourceBillStatus 删除提单/发单判断=
        /// <summary>
        /// /删除提单/发单判断
        /// </summary>
        /// <returns></returns>
        public string DelCarLoadSourceBillStatus(string billType, string accountBill, string billID)
        {
            var jsonData = new ResponseData();
            //验证是否过期
            if (string.IsNullOrWhiteSpace(GetOverdue(this)))
            {
                jsonData.Status = ErrorInfoStatus.Failed;
                jsonData.StrResult = WebCommon.Keyword.Faild;
                return ToJson(jsonData);
            }

            try
            {
                string arr = "";
                // Starts at CONSTDATA so that when any of the three inputs is blank, no database
                // call is made and the result is judged against OTHERS as is.
                int result = WebCommon.Keyword.CONSTDATA;
                if (!string.IsNullOrWhiteSpace(billType) && !string.IsNullOrWhiteSpace(accountBill) && !string.IsNullOrWhiteSpace(billID))
                {
                    // Same BLL method as UpdateCarLoadSourceBillStatus, but this string starts
                    // with ReplaceKeyWord, uses "||" between fields and ends with "$".
                    string[] arrsql ={ WebCommon.Keyword.ReplaceKeyWord, billType, "||", accountBill, "||", billID, "$" };
                    arr = string.Concat(arrsql);
                }
                if (!string.IsNullOrWhiteSpace(arr))
                {
                    result = CommonBll.UpdateCarLoadSourceBillStatus(DbHelperFactory.Instance.GetDbHelper(base.Account), arr);
                }
                // Only OTHERS maps to failure; every other return value, including the untouched
                // initial value, is reported as success.
                if (result == WebCommon.Keyword.OTHERS)
                {
                    jsonData.Status = ErrorInfoStatus.Failed;
                    jsonData.StrResult = WebCommon.Keyword.Faild;
                    return ToJson(jsonData);
                }
                jsonData.Status = ErrorInfoStatus.Success;
                jsonData.StrResult = WebCommon.Keyword.Success;
                return ToJson(jsonData);
            }
            catch (System.Exception ex)
            {
                jsonData.Status = ErrorInfoStatus.Failed;
                jsonData.StrResult = ShowErrMsg(ex);
                return ToJson(jsonData);
            }
        }
        #endregion
        /// <summary>
        /// 生成是否含有允许重发配置
        /// </summary>
        /// <returns></returns>
        #region =GetCreateSameMoveState 生成同行作业=    
        /// <summary>
        /// 生成是否含有允许重发配置
        /// </summary>
        /// <returns></returns>
        public string GetCreateSameMoveState()
        {
            WebResResult webResResult = WebApiResultService.Instance.CreateNewWebApiResult();
            // This method has no expiry check and no try/catch, so errors from the query propagate
            // to the caller.
            var context = DbHelperFactory.Instance.GetDbHelper(base.Account);
            string sql = @"SELECT SI.* FROM Animt_Sysinfo SI WHERE SI.InfoKey='AllowInvalidCarLoadBill'";
            // The "as int?" cast yields null when GetSingle returns null, DBNull or a non-int
            // value, and null is then treated as 0.
            int? singleValue = context.GetSingle(sql) as int?;
            // A value above zero means the AllowInvalidCarLoadBill setting is enabled; zero,
            // negative or missing gives ValidRequestFail.
            webResResult.IntResult = ((singleValue ?? 0) > 0 ? (int)WebApiResultCode.ValidRequestOk : (int)WebApiResultCode.ValidRequestFail);
            return webResResult.ToSerializeObject();
        }
        #endregion

        #region =BoolHaveWltAllowInvalidCarLoadBill 判断是否含有允许重发配置=
        /// <summary>
        /// 判断是否含有允许重发配置
        /// </summary>
        /// <returns></returns>
        public string BoolHaveWltAllowInvalidCarLoadBill()
        {
            var webResResult = WebApiResultService.Instance.CreateNewWebApiResult();
            // The using block disposes the context before the result is serialized.
            using (var context = BLLFactory.Instance.GetDbContext(Account))
            {
                // The statement is assembled by concatenating the SqlString fragments around
                // WltDbName, so the query runs against the database that name identifies.
                string sql = SqlString.SelectWltAllowInvalidCarLoadBill + WltDbName + SqlString.WLTAccountBook;
                int hasValue = context.ExecuteSingle<int>(0, sql);
                // Zero maps to ValidRequestFail and any nonzero value, including negatives, maps
                // to ValidRequestOk.
                webResResult.IntResult = (hasValue == 0 ? (int)WebApiResultCode.ValidRequestFail : (int)WebApiResultCode.ValidRequestOk);
            }
            return webResResult.ToSerializeObject();
        }
        #endregion
    }
}
