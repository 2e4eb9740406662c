/*
 * Exposes ASMX web methods for the Android client. They cover expense-request audit, bill red
 * reversal, order detail lines, receivable/payable and prepayment reports, inspection-supplement
 * bills, stock and cargo-location reports, serial checks and bill numbering. Nearly every method
 * takes one string holding a JSON payload, deserializes it into a request model, hands it to a
 * business object from BLL or BLL.Interface, and serializes that result back into a JSON string.
 * Several report methods first call BLL.getReportFormsBLL.ecify with the request's UserID and
 * UseType. When it returns true, they return the raw CustomType.AllErrors[83411] string instead of
 * querying. The methods here read no shared state and need no call order.
 */
using static Model.JsonClass;
using System.Collections.Generic;
using System.Web.Script.Services;
using System.Web.Services;
using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 接口服务
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 订单相关

        #region 费用申请单审核
        /// <summary>
        /// 提交审核费用申请单（7.2）
        /// </summary>
        /// <param name="BelratorValue">费用申请单数据（JSON格式）</param>
        /// <returns></returns>
        [WebMethod(Description = "提交审核费用申请单（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitAuditMoneyBill(string BelratorValue)
        {
            // The non-generic DeserializeObject overload returns object, so the cast fixes the
            // model type. A payload of the JSON literal null gives a null model, which is passed
            // on to MoneyBillAudit unchecked.
            SubmitAuditMoneyBillModel SubmitAuditMoneyBillModel = (SubmitAuditMoneyBillModel)JsonConvert.DeserializeObject(BelratorValue, typeof(SubmitAuditMoneyBillModel));
            BLL.Interface.MoneyBill MoneyBill = new BLL.Interface.MoneyBill();
            // Whatever MoneyBillAudit returns is serialized as-is. The shape of the reply
            // therefore follows that business method's return type.
            return JsonConvert.SerializeObject(MoneyBill.MoneyBillAudit(SubmitAuditMoneyBillModel));
        }
        #endregion


        #region 单据红冲
        /// <summary>
        /// 单据红冲（日结已过 提交至主后台待审核）
        /// </summary>
        /// <param name="BelratorValue">红冲参数（JSON格式）</param>
        /// <returns></returns>
        [WebMethod(Description = "单据红冲功能接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GraspBillRedAccount(string BelratorValue)
        {
            // The red-reversal model carries LocalSign and UseType. The next steps use them before
            // the request is forwarded.
            GraspBillRedAccountModel GraspBillRedAccount = (GraspBillRedAccountModel)JsonConvert.DeserializeObject(BelratorValue, typeof(GraspBillRedAccountModel));
            BLL.Interface.GraspBillRedAccount GraspBillRedAccountBLL = new BLL.Interface.GraspBillRedAccount();
            // LocalIP is computed on the server from LocalSign and UseType and overwrites any
            // LocalIP sent in the JSON. It must be set before GraspBillRedAccountRequest runs,
            // because that call receives the same model object.
            GraspBillRedAccount.LocalIP = BLL.Common.GetLocalIP(GraspBillRedAccount.LocalSign, GraspBillRedAccount.UseType);
            return JsonConvert.SerializeObject(GraspBillRedAccountBLL.GraspBillRedAccountRequest(GraspBillRedAccount));
        }
        #endregion

        #region 订单调用的明细接口（7.3）


        /// <summary>
        /// 单据调用的明细接口（7.3）
        /// </summary>
        /// <param name="BelratorValue">明细数据（JSON格式）</param>
        /// <returns></returns>
        [WebMethod(Description = "订单调用的明细接口（7.3）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetOrderCallBodyList(string BelratorValue)
        {
            // The deserialized model and the BLL method share the name GetOrderCallBodyList. The
            // model goes straight to the report object's method with no prior check.
            GetOrderCallBodyList OCbodyList = (GetOrderCallBodyList)JsonConvert.DeserializeObject(BelratorValue, typeof(GetOrderCallBodyList));
            BLL.Interface.GetBusinessBillReport R = new BLL.Interface.GetBusinessBillReport();
            return JsonConvert.SerializeObject(R.GetOrderCallBodyList(OCbodyList));
        }
        #endregion

        #endregion


        #region 代金券

        #region 客户在线应收应付获取接口（去掉代金券报表）
        /// <summary>
        /// 客户在线应收应付获取接口（去掉代金券报表）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户在线应收应付获取接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeARAPTotalBalance(string BelratorValue)
        {
            // The model's UserID, BTypeID, BillType, BillTimeBegin and BillTimeEnd are read one by
            // one below, so a null model would throw before the business layer is reached.
            BTypeARAPTotalBalance BTypeARAPTotalBalance = (BTypeARAPTotalBalance)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeARAPTotalBalance));
            // A static report method is called with a fresh GetStockReport instance as its first
            // argument, then the individual filter fields rather than the model itself. No ecify
            // check runs for this endpoint.
            return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeARAPTotalBalance(new BLL.Interface.GetStockReport(),
                BTypeARAPTotalBalance.UserID,
                BTypeARAPTotalBalance.BTypeID,
                BTypeARAPTotalBalance.BillType,
                BTypeARAPTotalBalance.BillTimeBegin,
                BTypeARAPTotalBalance.BillTimeEnd));
        }
        #endregion


        #region 客户品牌预收余额接口(减去发放的代金券接口)
        /// <summary>
        /// 客户品牌预收余额接口(减去发放的代金券接口)
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌预收余额接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandYSTotal(string BelratorValue)
        {
            // The request is checked with ecify before any report work. Only a false result lets
            // the brand prepayment total be computed.
            BTypeBrandYSTotal BTypeBrandYSArApTotal = (BTypeBrandYSTotal)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSTotal));
            if (BLL.getReportFormsBLL.ecify(BTypeBrandYSArApTotal.UserID, BTypeBrandYSArApTotal.UseType))
            {
                // The stored error string is returned directly rather than passed through
                // SerializeObject. Callers get it verbatim instead of a serialized report object.
                return CustomType.AllErrors[83411];
            }
            else
                return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandYSTotal(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotal));
        }
        #endregion


        #region 客户品牌预收汇总报表接口
        /// <summary>
        /// 客户品牌预收汇总报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌汇总预收报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandYSArApSumTotal(string BelratorValue)
        {
            // This endpoint, GetBTypeBrandYSArApTotal, GetBTypeBrandArApSumTotal and
            // GetBTypeBrandArApTotal all deserialize into BTypeBrandYSArApSumTotal. They differ
            // only in which static getReportFormsBLL method receives it.
            BTypeBrandYSArApSumTotal BTypeBrandYSArApTotal = (BTypeBrandYSArApSumTotal)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSArApSumTotal));
            if (BLL.getReportFormsBLL.ecify(BTypeBrandYSArApTotal.UserID, BTypeBrandYSArApTotal.UseType))
            {
                return CustomType.AllErrors[83411];
            }
            else
                return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandYSArApSumTotal(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotal));
        }
        #endregion


        #region  客户品牌预收报表接口
        /// <summary>
        /// 客户品牌预收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌预收报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandYSArApTotal(string BelratorValue)
        {
            // This uses the same request model and the same ecify gate as the summary endpoint
            // above. Only the report method called in the else branch differs.
            BTypeBrandYSArApSumTotal BTypeBrandYSArApTotal = (BTypeBrandYSArApSumTotal)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSArApSumTotal));
            if (BLL.getReportFormsBLL.ecify(BTypeBrandYSArApTotal.UserID, BTypeBrandYSArApTotal.UseType))
            {
                return CustomType.AllErrors[83411];
            }
            else
                return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandYSArApTotal(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotal));
        }
        #endregion


        #region 客户品牌预收明细报表接口
        /// <summary>
        /// 客户品牌预收明细报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌预收明细报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandYSArApTotalDetail(string BelratorValue)
        {
            // The detail endpoints use their own BTypeBrandYSArApTotalDetail model, which also
            // exposes UserID and UseType for the ecify gate.
            BTypeBrandYSArApTotalDetail BTypeBrandYSArApTotalDetail = (BTypeBrandYSArApTotalDetail)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSArApTotalDetail));
            if (BLL.getReportFormsBLL.ecify(BTypeBrandYSArApTotalDetail.UserID, BTypeBrandYSArApTotalDetail.UseType))
            {
                return CustomType.AllErrors[83411];
            }
            // This is reached only when ecify returned false. The early return above replaces an
            // else branch.
            return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandYSArApTotalDetail(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotalDetail)); ;
        }
        #endregion
        #endregion

        #region 应收应付报表相关

        #region 客户品牌汇总应收报表接口
        /// <summary>
        /// 客户品牌汇总应收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌汇总应收报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandArApSumTotal(string BelratorValue)
        {
            // This receivables summary reuses the prepayment summary request model and gate. Its
            // report method is GetBTypeBrandArApSumTotal.
            BTypeBrandYSArApSumTotal BTypeBrandYSArApTotal = (BTypeBrandYSArApSumTotal)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSArApSumTotal));
            if (BLL.getReportFormsBLL.ecify(BTypeBrandYSArApTotal.UserID, BTypeBrandYSArApTotal.UseType))
            {
                return CustomType.AllErrors[83411];
            }
            return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandArApSumTotal(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotal)); ;
        }
        #endregion


        #region 客户品牌应收报表接口
        /// <summary>
        /// 客户品牌应收报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌应收报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandArApTotal(string BelratorValue)
        {
            // This has the same model and gate as the receivables summary above; the result comes
            // from GetBTypeBrandArApTotal instead.
            BTypeBrandYSArApSumTotal BTypeBrandYSArApTotal = (BTypeBrandYSArApSumTotal)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSArApSumTotal));
            if (BLL.getReportFormsBLL.ecify(BTypeBrandYSArApTotal.UserID, BTypeBrandYSArApTotal.UseType))
            {
                return CustomType.AllErrors[83411];
            }
            return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandArApTotal(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotal)); ;
        }
        #endregion


        #region  客户品牌应收明细报表接口
        /// <summary>
        /// 客户品牌应收明细报表接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户品牌应收明细报表接口（7.2）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeBrandArApTotalDetail(string BelratorValue)
        {
            // Unlike the prepayment detail endpoint, which shares this model type, this method
            // goes straight to the report call with no ecify check.
            BTypeBrandYSArApTotalDetail BTypeBrandYSArApTotalDetail = (BTypeBrandYSArApTotalDetail)JsonConvert.DeserializeObject(BelratorValue, typeof(BTypeBrandYSArApTotalDetail));
            return JsonConvert.SerializeObject(BLL.Interface.getReportFormsBLL.GetBTypeBrandArApTotalDetail(new BLL.Interface.getReportFormsBLL(), BTypeBrandYSArApTotalDetail));
        }

        #endregion
        #endregion

        #region 仓储相关

        #region 获取（验货补录）单据列表接口7.2+
        /// <summary>
        /// 获取（验货补录）单据列表接口7.2+
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取（验货补录）单据列表接口7.2+")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCheckFillBillList(string BelratorValue)
        {
            // The inspection-supplement bill list is produced by a GetBusinessInReport instance.
            // The detail endpoint below uses GetBusinessBillReport instead.
            GetCheckFillBillListObject GetCheckFillBillList = (GetCheckFillBillListObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetCheckFillBillListObject));
            BLL.Interface.GetBusinessInReport R = new BLL.Interface.GetBusinessInReport();
            return JsonConvert.SerializeObject(R.GetCheckFillBillList(GetCheckFillBillList));
        }
        #endregion


        #region 获取（验货补录）单据表身明细接口7.2+
        /// <summary>
        /// 获取（验货补录）单据表身明细接口7.2+
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取（验货补录）单据表身明细接口7.2+")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCheckFillBillDetail(string BelratorValue)
        {
            // The detail request model is passed unchanged to
            // GetBusinessBillReport.GetCheckFillBillDetail, and its result is serialized.
            GetCheckFillBillDetailObject GetCheckFillBillDetail = (GetCheckFillBillDetailObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetCheckFillBillDetailObject));
            BLL.Interface.GetBusinessBillReport R = new BLL.Interface.GetBusinessBillReport();
            return JsonConvert.SerializeObject(R.GetCheckFillBillDetail(GetCheckFillBillDetail));
        }
        #endregion


        #region 提交单据下载更新状态接口
        /// <summary>
        /// 提交单据下载更新状态接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交单据下载更新状态接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCheckDownLoadState(string BelratorValue)
        {
            // Unlike the other endpoints, this method does not serialize the business result. It
            // turns the boolean from GetCheckDownLoadState into a one-entry ReturnList reply.
            GetCheckDownLoadStateObject GetCheckDownLoadState = (GetCheckDownLoadStateObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetCheckDownLoadStateObject));
            BLL.Interface.GetBusinessInReport R = new BLL.Interface.GetBusinessInReport();
            var success = R.GetCheckDownLoadState(GetCheckDownLoadState);
            // Message starts as the success text, so it is never left unset whichever branch runs.
            var Message = CustomType.AllErrors[79822];
            string ResponseDescribe = "";
            if (success)
            {
                // The success branch repeats the default values. The net effect of success is
                // Message from entry 79822 and an empty description.
                Message = CustomType.AllErrors[79822];
                ResponseDescribe = "";
            }
            else
            {
                // On failure, Message switches to entry 79660 and the explanatory text comes from
                // entry 85045.
                Message = CustomType.AllErrors[79660];
                ResponseDescribe = CustomType.AllErrors[85045];
            }
            // The list and its single entry come from BLL.Common helpers rather than constructors.
            // Only Message, ResponseDescribe and Result are set here.
            List<ReturnList> List = BLL.Common.CustomList<ReturnList>();
            ReturnList ReturnList = BLL.Common.CustomBase<ReturnList>();
            ReturnList.Message = Message;
            // The ResponseDescribe property is always sent empty. The local ResponseDescribe text
            // is written to Result on the next line, so on failure the 85045 text arrives in
            // Result.
            ReturnList.ResponseDescribe = "";
            ReturnList.Result = ResponseDescribe;
            List.Add(ReturnList);
            // The reply is a JSON array holding exactly one ReturnList, whether the update
            // succeeded or not.
            return JsonConvert.SerializeObject(List);
        }
        #endregion


        #region 获取单据编号接口
        /// <summary>
        /// 获取单据编号接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交单据下载更新状态接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBaseInfoAutoCode(string BelratorValue)
        {
            // The numbering request model is handed unchanged to GetBaseInfoAutoCodeBLL, and the
            // generated result is serialized.
            GetBaseInfoAutoCodeObject GetBaseInfoAutoCode = (GetBaseInfoAutoCodeObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetBaseInfoAutoCodeObject));
            BLL.Interface.GetBaseInfoAutoCodeBLL GetBaseInfoAutoCodeBLL = new BLL.Interface.GetBaseInfoAutoCodeBLL();
            return JsonConvert.SerializeObject(GetBaseInfoAutoCodeBLL.GetBaseInfoAutoCode(GetBaseInfoAutoCode));
        }
        #endregion

        #region 商品库存货位分布接口（7.3+）
        /// <summary>
        /// 获取商品库存货位分布接口（7.3+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品库存货位分布接口（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetStockCargoAreaReport(string BelratorValue)
        {
            GetStockCargoAreaReportObject Param = (GetStockCargoAreaReportObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockCargoAreaReportObject));
            // The local variable is named BLL. In the rest of this method the simple name BLL
            // refers to this GetStockReport instance, not the BLL namespace, so the next line
            // calls the instance method.
            BLL.Interface.GetStockReport BLL = new BLL.Interface.GetStockReport();
            return JsonConvert.SerializeObject(BLL.GetStockCargoAreaReport(Param));
        }
        #endregion

        #region 货位商品分布接口（7.3+）
        /// <summary>
        /// 获取货位商品报表接口（7.3+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取货位商品报表接口（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCargoPTypeReport(string BelratorValue)
        {
            // This has the same pattern as the cargo-location report. The local BLL shadows the
            // namespace, and the call goes to GetStockReport.GetCargoPTypeReport.
            GetCargoPTypeReportObject Param = (GetCargoPTypeReportObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetCargoPTypeReportObject));
            BLL.Interface.GetStockReport BLL = new BLL.Interface.GetStockReport();
            return JsonConvert.SerializeObject(BLL.GetCargoPTypeReport(Param));
        }
        #endregion

        #region 开单录入序列号校验接口（7.5+）
        /// <summary>
        /// 开单录入序列号校验接口（7.5+）
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "开单录入序列号校验接口（7.5+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string BillBodyPTypeCheckSerial(string BelratorValue)
        {
            // The serial-number check uses a GetSerialTrack instance, also held in a local named
            // BLL. The whole check model is passed through.
            BillBodyPTypeCheckSerialObject Param = (BillBodyPTypeCheckSerialObject)JsonConvert.DeserializeObject(BelratorValue, typeof(BillBodyPTypeCheckSerialObject));
            BLL.Interface.GetSerialTrack BLL = new BLL.Interface.GetSerialTrack();
            return JsonConvert.SerializeObject(BLL.BillBodyPTypeCheckSerial(Param));
        }
        #endregion

        #region 库存预警报表接口（7.3+）
        /// <summary>
        /// 获取库存预警报表接口（7.3+）
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "获取库存预警报表接口（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetInventoryWarnReport(string BelratorValue)
        {
            // The inventory warning report again goes through GetStockReport. The model reaches
            // the business layer without an ecify check.
            GetInventoryWarnReportObject Param = (GetInventoryWarnReportObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetInventoryWarnReportObject));
            BLL.Interface.GetStockReport BLL = new BLL.Interface.GetStockReport();
            return JsonConvert.SerializeObject(BLL.GetInventoryWarnReport(Param));
        }
        #endregion
        #endregion


        #region 公共服务

        #region 获取物联通单据编号接口
        /// <summary>
        /// 获取物联通单据编号接口
        /// 
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取物联通单据编号接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBillCode(string BelratorValue)
        {
            // This uses the generic DeserializeObject overload, so no cast is needed. The model
            // still has to expose UserID and UseType for the check below.
            GetBillCodeModel GetBillCode = JsonConvert.DeserializeObject<GetBillCodeModel>(BelratorValue);
            // Here a true result from ecify does not reject the request. Both branches still
            // return a bill code, and they differ only in how it is produced.
            if (BLL.getReportFormsBLL.ecify(GetBillCode.UserID, GetBillCode.UseType))
            {
                // When ecify is true, the static parameterless GetBillCode is used, so none of the
                // request's fields affect the code returned.
                return JsonConvert.SerializeObject(BLL.Interface.BillPosting.GetBillCode());
            }
            else
            {
                // When ecify is false, a BillPosting instance builds the code from the full
                // request model.
                BLL.Interface.BillPosting BillPostingBLL = new BLL.Interface.BillPosting();
                return JsonConvert.SerializeObject(BillPostingBLL.GetBillCode(GetBillCode));
            }
        }
        #endregion


        #region 获取往来单位等待结算单据List
        /// <summary>
        /// 获取往来单位等待结算单据List
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取往来单位等待结算单据List（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeWaitBillGatherList(string BelratorValue)
        {
            // The pending-settlement bill list for a trading partner comes from
            // Belrator_BTypeNoteBLL, with the model passed through unchanged and no ecify check.
            GetBTypeWaitBillGatherListModel GetBTypeWaitBillGatherList = (GetBTypeWaitBillGatherListModel)JsonConvert.DeserializeObject(BelratorValue, typeof(GetBTypeWaitBillGatherListModel));
            BLL.Interface.Belrator_BTypeNoteBLL Belrator_BTypeNoteBLL = new BLL.Interface.Belrator_BTypeNoteBLL();
            return JsonConvert.SerializeObject(Belrator_BTypeNoteBLL.GetBTypeWaitBillGatherList(GetBTypeWaitBillGatherList));
        }
        #endregion

        #endregion

    }
}
