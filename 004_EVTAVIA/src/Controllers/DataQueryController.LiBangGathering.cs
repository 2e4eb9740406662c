/*
 * Controller actions for payment-collection ("gathering") and card-collection screens, each
 * returning its result serialized as a JSON string. The paged list actions pass SetDbContext(),
 * the filters and the controller itself to DB methods and copy the returned rows and total count
 * into a response. UpdatelGathering works in two passes over the same comma-separated ids: first
 * it updates status and submits per-row delivery data, then it submits one gathering model per id
 * and saves through the phone interface. Catch blocks report ErrorCode 9999 with the text from
 * Exceptional.Eatch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL.Interface;
using DBUtility;
using static DBUtility.DispatchBillPubClass;
using static Model.Web_Query;
using static Model.JsonClass;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController : BaseController
    {
        /// <summary>
        /// 获得设置的发货方式作业流程
        /// </summary>
        /// <returns></returns>
        public string GetDispatchModeWorkflow()
        {
            WebResResult response = new WebResResult();
            response.ErrorCode = 0;
            try
            {
                // Stays 0 if nothing is assigned, but ExecuteSingle's own result replaces it as
                // soon as the query runs.
                var Workflow = 0;
                using (DbContext ntt = CoreDb.SetDbContext(CoreDb.Connection(), this))
                {
                    // The query has "top 1" and no ORDER BY, so if the table holds several rows,
                    // which one is read is not fixed.
                    Workflow = ntt.ExecuteSingle<int>(0, CoreString.Format("select top 1 [DispatchModeWorkflow] from [dbo].[DispatchModeWorkflow]", new object[0]), commandType: System.Data.CommandType.Text);

                    response.Data = Workflow;
                    // Returning inside the using block still disposes the context, after the JSON
                    // is built.
                    return CoreJson.JsonToString(response);
                }
            }
            catch (Exception ex)
            {
                response.ErrorCode = 9999;
                response.ErrorInfo = Exceptional.Eatch(ex);
                return CoreJson.JsonToString(response);
            }

        }

        /// <summary>
        /// 获得列表
        /// </summary>
        /// <returns></returns>
        public string GetWltLiBangByBillGathering(string ktypeID, string stypeID, int page, int pageSize, string begindate, string enddate)
        {
            var resp = new ResponseData();
            try
            {
                var totalCount = 0;
                // totalCount is filled through ref with the count of all matching rows, while dt
                // holds only the requested page.
                var dt = DB.GetWltLiBangByBillGathering(SetDbContext(), ktypeID, stypeID, ref totalCount, page, pageSize,this,begindate,enddate);
                resp.ErrorCode = 0;
                resp.TotalCount = totalCount;
                resp.ItemList = dt;
                return CoreJson.JsonToString(resp);
                   
            }
            catch (Exception ex)
            {
                resp.ErrorCode = 9999;
                resp.ErrorInfo = Exceptional.Eatch(ex);
                return CoreJson.JsonToString(resp);
            }
        }

        /// <summary>
        /// 确认收款
        /// </summary>
        /// <returns></returns>
        public string UpdatelGathering(string sysID, int bsGatheringStatus)
        {
            var resp = new ResponseData();

            // This model, stepsSend, BllDelivery and basePhoneInterface are created once and
            // shared by every row of every id in the first pass.
            var bcList = new Model.JsonClass.SubmitSaleBillDispatchData();
            bcList.billID = CoreGuid.NewGuid().ToString("N");
            bcList.userID = this;

            bcList.dispatchType = CoreCompatible.销售单货单流程;
            var basePhoneInterface = DBUtility.PhoneInterface.BasePhoneInterface.GetPhoneInterface(CurrentUser.EditionName);

            var BllDelivery = new BLL.Interface.DeliveryBLL();
            var stepsSend = new Model.JsonClass.DispatchData();

            bcList.supplierTypeID = CoreSession.LogonUser.符合车辆类型;

            // The SQL is one batch: an update followed by a select that finds the return-mode rows
            // through SBS_SaleDailyDetail.
            var sqlBack = string.Empty;
            // Overwritten for each id, so after the loop it holds only the last id's rows.
            DataTable returnModeBillId = new DataTable();

            using (var dbContext = CoreDb.SetDbContext(CoreDb.Connection(), this))
            {
                sqlBack = CoreString.Join(
                    "update BS_Gathering set GatheringStatus=@GatheringStatus where SysID =@SysID",
                    " select *  from [dbo].[LB_ReturnOfComingModeOfBillID] where [SaleChildBillID]=(select top(1) SaleChildBillID  from SBS_SaleDailyDetail where SysID =@SysID)");
                // A null sysID becomes an empty string, which Split turns into one empty id, so
                // the batch still runs once. For "a,b" it runs twice.
                foreach (var oneSysID in (sysID ?? string.Empty).Split(new char[] { ',' }))
                {
                    // One call for each comma-separated id both sets GatheringStatus for the row
                    // with that SysID and returns the return-mode rows; the lookup uses the first
                    // SaleChildBillID of that SysID.
                    returnModeBillId = dbContext.ExecuteDataTable(sqlBack, new { SysID = oneSysID, GatheringStatus = bsGatheringStatus }, commandType: System.Data.CommandType.Text);
                    // stepsSend is reused, so each submission sees the current row's values
                    // written over the previous ones.
                    foreach (DataRow row in returnModeBillId.Rows)
                    {
                        stepsSend.发货业务员编码 = row["saleSalesmanID"].ToString();
                        stepsSend.发货业务员名称 = row["saleSalesmanID"].ToString();
                        stepsSend.是否在途 = row["isOnPassage"].ToString();
                        // One submission per returned row: an id with three return-mode rows
                        // causes three calls, and an id with none causes none.
                        BllDelivery.SubmitBsGathering(basePhoneInterface, this, bcList, stepsSend);
                    }
                }
            }




            // The try covers only the second pass. A database or submission error in the first
            // pass escapes the method instead of producing a 9999 response.
            try
            {
                // Success is set before any submission; only an exception in this block changes it
                // to 9999.
                resp.ErrorCode = 0;
                resp.ErrorInfo = "成功";
                // sysID may hold several ids joined by commas; each piece is submitted on its own
                // below, as each piece was for the update above.
                if (CoreString.IsNullOrWhiteSpace(sysID) == false)
                {
                    var sBINFOSArray = sysID.Split(new char[] { ',' });
                    foreach (var sBINFO in sBINFOSArray)
                    {
                        var returnResList = new List<ReturnResData>();
                        var dealInfo = "";
                        var saleDelivery = new List<Model.JsonClass.DispatchData>();
                        // A new model and BLL object are built for each id, so no state carries
                        // over between ids.
                        var BBLLDelivery = new BLL.Interface.DeliveryBLL();
                        var bcLists = new Model.JsonClass.SubmitBsGatheringModel();
                        var returnInfo = "";
                        bcLists.sBINFO = sBINFO;
                        bcLists.supplierTypeID = "";
                        bcLists.inAdvanceWork = "";
                        // The same status used in the SQL update is passed to the BLL, which
                        // receives an empty SubmitSaleBillBackModel in the other model slot.
                        bcLists.gatheringStatus = bsGatheringStatus;
                        bcLists.userID = this;
                        bcLists.accountID = CoreSession.LogonUser.UserID;
                        bcLists.ipAddress = CoreSession.LogonUser.SessionKey;
                        BBLLDelivery.SubmitBsGatheringNoNeedCheckLogin(this, Steps.销售单自动生成调度单发货,
                            null, null, null, new Model.Web_Query.SubmitBSBillBackModel(), bcLists, ref returnResList, ref dealInfo, ref saleDelivery, ref returnInfo);
                    }
                }

                // SaveDB on the interface shared with the first pass runs once, after all ids are
                // submitted. The response does not depend on its result.
                var result = basePhoneInterface.SaveDB();
                return CoreJson.JsonToString(resp);
            }
            catch (Exception ex)
            {
                resp.ErrorCode = 9999;
                resp.ErrorInfo = Exceptional.Eatch(ex);
                return CoreJson.JsonToString(resp);
            }
        }

        /// <summary>
        /// 过磅单收款
        /// </summary>
        /// <param name="ktypeID"></param>
        /// <param name="stypeID"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <param name="begindate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public string GetWltLiBangByBuyOrderGathering(string ktypeID, string stypeID, int page, int pageSize, string begindate, string enddate)
        {
            var resp = new ResponseData();
            try
            {
                var totalCount = 0;
                // Same shape as GetWltLiBangByBillGathering, but reads through the buy-order query
                // with the same filters and paging.
                var dt = DB.GetWltLiBangByBuyOrderGathering(SetDbContext(), ktypeID, stypeID, ref totalCount, page, pageSize, this, begindate, enddate);
                resp.ErrorCode = 0;
                resp.TotalCount = totalCount;
                resp.ItemList = dt;
                return CoreJson.JsonToString(resp);

            }
            catch (Exception ex)
            {
                resp.ErrorCode = 9999;
                resp.ErrorInfo = Exceptional.Eatch(ex);
                return CoreJson.JsonToString(resp);
            }
        }

        /// <summary>
        /// 查询领卡列表（根据销售单号查询，支持多个）
        /// </summary>
        /// <returns></returns>
        public string GetWltLiBangByBillBackEntryData(string BillCode, int Page, int PageSize)
        {
            WebResResult response = new WebResResult();
            // Preset to failure so that both a blank BillCode and an exception return 9999; only
            // the query path sets 0.
            response.ErrorCode = 9999;
            try
            {
                if (CoreString.IsNullOrWhiteSpace(BillCode))
                {
                    // On failure the message goes in Data rather than ErrorInfo, so callers read
                    // Data in both cases.
                    response.Data = "销售单号不能为空";
                }
                else
                {
                    int total = 0;
                    // BillCode is passed through RemoveNewLineCharacter before the query, and
                    // total returns the full match count for paging.
                    DataTable det = DB.GetWltLiBangByBillBackEntryData(SetDbContext(), CoreString.RemoveNewLineCharacter(BillCode), ref total, Page, PageSize, this);
                    response.Total = total;
                    response.ErrorCode = 0;
                    response.Data = det;
                }
                return CoreJson.JsonToString(response);
            }
            catch (Exception ex)
            {
                response.ErrorInfo = Exceptional.Eatch(ex);
                // ErrorInfo keeps the exception text, while Data is replaced with a generic
                // message for display.
                response.Data = "网络错误，请稍后再试";
                return CoreJson.JsonToString(response);
            }
        }

        /// <summary>
        /// 领卡（支持多个）
        /// </summary>
        /// <param name="billCode"></param>
        /// <returns></returns>
        public string GetWltLiBangByBillBackEntry(string billCode)
        {
            // ErrorCode is assigned only on success and in the catch, so the blank-input and
            // failed-submission paths keep WebResResult's default value.
            WebResResult response = new WebResResult();
            try
            {
                if (CoreString.IsNullOrWhiteSpace(billCode))
                {
                    response.ErrorInfo = "销售单号不能为空";
                    // The same message goes in both fields.
                    response.Data = "销售单号不能为空";
                    return CoreJson.JsonToString(response);
                }

                var resList = new List<ReturnResData>();
                var dealInfo = "";
                var saleDelivery = new List<Model.JsonClass.DispatchData>();
                var BLLDelivery = new BLL.Interface.DeliveryBLL();
                var returnInfo = "";
                var submitBsBackGateCard = new Model.Web_Query.SubmitBSBillBackModel();
                // The whole billCode string goes into sBINFOs unsplit, so the BLL handles multiple
                // codes.
                submitBsBackGateCard.sBINFOs = billCode;
                submitBsBackGateCard.supplierTypeID = "";
                submitBsBackGateCard.inAdvanceWork = "";
                submitBsBackGateCard.userID = this;
                submitBsBackGateCard.accountID = CoreSession.LogonUser.UserID; 
                submitBsBackGateCard.ipAddress = this.iP;

                // Compared with UpdatelGathering, the model slots are swapped: here
                // SubmitSaleBillBackModel carries the data and an empty SubmitBsGatheringModel
                // fills the other slot. The step is the empty-truck-exit one.
                BLLDelivery.SubmitBsGatheringNoNeedCheckLogin(this, Steps.追溯送货单空车出门, null, null, null, submitBsBackGateCard,
                   new Model.JsonClass.SubmitBsGatheringModel(), ref resList, ref dealInfo, ref saleDelivery, ref returnInfo);
                
                // Success depends on an exact match of returnInfo with "处理成功"; any other text,
                // including empty, is returned in Data as the failure reason.
                if (returnInfo == "处理成功")
                {
                    response.ErrorCode = 0;
                    response.Data = "领卡成功!";
                    return CoreJson.JsonToString(response);
                }
                else
                {
                    response.Data = returnInfo;
                    return CoreJson.JsonToString(response);
                }
            }
            catch (Exception ex)
            {
                response.ErrorCode = 9999;
                // Unlike GetWltLiBangByBillBackEntryData, Data is left unset here, so the client
                // gets only the exception text.
                response.ErrorInfo = Exceptional.Eatch(ex);
                return CoreJson.JsonToString(response);
            }
        }
    }
}
