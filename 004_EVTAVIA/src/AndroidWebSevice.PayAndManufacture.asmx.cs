/*
 * Exposes web methods that return JSON strings. They cover daily reports, receipt and payment
 * settlement bills, month periods, payment QR codes, scans, refunds and callbacks, and manufacture
 * bill queries and submissions. Every method takes one string, BelratorValue, reads it into a
 * typed request model with clsBasicTools.ConvertToModel, passes that model to a newly created
 * business-logic object, and turns the result back into a string with
 * clsBasicTools.ModelToJsonData. Because each call builds its own business-logic instance, this
 * class keeps no state between requests and needs no particular call order. The payment callback
 * also logs its raw input, and the two day-sale reports answer with an empty string unless Type_
 * is "1" or "2".
 */
using System;   
using System.Web;   
using System.Web.Services;   
using System.Web.Script.Serialization;   
using System.Web.Script.Services;
using static Model.JsonClass;   
using System.Drawing.Imaging;  
using BLL.Interface;  

namespace EVTAVIA   
{   
    /// <summary>   
    /// AndroidWebSevice 的摘要说明   
    /// </summary>   
    public partial class AndroidWebSevice : System.Web.Services.WebService   
    {   
        /// <summary>
        /// ScriptMethod with ResponseFormat.Json makes the framework answer script callers in JSON,
        /// but the method already returns serialised text. That text therefore goes out as a JSON
        /// string value, not as a nested object.
        /// </summary>
        [WebMethod(Description = "获取单张日报数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]

        public string GetOneDailyData(string BelratorValue)
        {
            // The generic type argument decides which request model the incoming string is read
            // into. Here, as in most methods below, the model type has the same name as the
            // method. Only the day-sale reports share one model.
            GetOneDailyData InparmModel = clsBasicTools.ConvertToModel<GetOneDailyData>(BelratorValue);
            // A new Daily object is created for every request, so nothing from an earlier call is
            // reused by this method.
            Daily BLL = new Daily();
            // The business result goes straight into ModelToJsonData with no checks or changes in
            // between. The client receives exactly the serialised form of whatever Daily returns.
            return clsBasicTools.ModelToJsonData(BLL.GetOneDailyData(InparmModel));
        }

        [WebMethod(Description = "查询日报统计报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]

        public string GetDailyReport(string BelratorValue)
        {
            // Uses the same Daily class as the single-record query above. Only the request model
            // and the Daily method called differ.
            GetDailyReport InparmModel = clsBasicTools.ConvertToModel<GetDailyReport>(BelratorValue);
            Daily BLL = new Daily();
            return clsBasicTools.ModelToJsonData(BLL.GetDailyReport(InparmModel));
        }

        [WebMethod(Description = "获取某人的日报数据列表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]

        public string GetPersonDailyList(string BelratorValue)
        {
            // Same pattern again: the list query differs from the two methods above only in its
            // model type and the Daily method it calls.
            GetPersonDailyList InparmModel = clsBasicTools.ConvertToModel<GetPersonDailyList>(BelratorValue);
            Daily BLL = new Daily();
            return clsBasicTools.ModelToJsonData(BLL.GetPersonDailyList(InparmModel));
        }

        [WebMethod(Description = "获取收付款单结算单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]

        public string GetBillGatherData(string BelratorValue)
        {
            GetBillGatherData InparmModel = clsBasicTools.ConvertToModel<GetBillGatherData>(BelratorValue);
            // Settlement bills are served by Belrator_BTypeNoteBLL rather than Daily, though the
            // convert, call and serialise steps are unchanged.
            Belrator_BTypeNoteBLL BLL = new Belrator_BTypeNoteBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetBillGatherData(InparmModel));
        }

        [WebMethod(Description = "报表：获取辉煌月结期间接口（7.7+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGraspHHMonthPeriod(string BelratorValue)
        {
            // The month-period request goes to its own GetGraspHHMonthPeriodBLL class, again
            // created fresh for this call.
            GetGraspHHMonthPeriod InparmModel = clsBasicTools.ConvertToModel<GetGraspHHMonthPeriod>(BelratorValue);
            GetGraspHHMonthPeriodBLL BLL = new GetGraspHHMonthPeriodBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetGraspHHMonthPeriod(InparmModel));
        }

        [WebMethod(Description="*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGraspPayQrCode(string BelratorValue)
        {
            // This and the next five methods all call Belrator_GraspPayAccount, each through its
            // own new instance. Any link between creating a QR code, querying its status,
            // scanning, refunding and receiving results must be kept by that class or its storage,
            // not by this one.
            GetGraspPayQrCode InparmModel = clsBasicTools.ConvertToModel<GetGraspPayQrCode>(BelratorValue);
            Belrator_GraspPayAccount BLL = new Belrator_GraspPayAccount();
            return clsBasicTools.ModelToJsonData(BLL.GetGraspPayQrCode(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitGraspPayMultiBillShare(string BelratorValue)
        {
            // The multi-bill share submission follows the same convert, call and serialise steps,
            // using its own request model.
            SubmitGraspPayMultiBillShare InparmModel = clsBasicTools.ConvertToModel<SubmitGraspPayMultiBillShare>(BelratorValue);
            Belrator_GraspPayAccount BLL = new Belrator_GraspPayAccount();
            return clsBasicTools.ModelToJsonData(BLL.SubmitGraspPayMultiBillShare(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGraspPayQrCodePayStatus(string BelratorValue)
        {
            // A status query goes through a separate request from the one that creates the QR
            // code, so nothing computed in GetGraspPayQrCode is carried over here.
            GetGraspPayQrCodePayStatus InparmModel = clsBasicTools.ConvertToModel<GetGraspPayQrCodePayStatus>(BelratorValue);
            Belrator_GraspPayAccount BLL = new Belrator_GraspPayAccount();
            return clsBasicTools.ModelToJsonData(BLL.GetGraspPayQrCodePayStatus(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitGraspPayScan(string BelratorValue)
        {
            // The scan submission uses its own request model, SubmitGraspPayScan, and the matching
            // method on Belrator_GraspPayAccount.
            SubmitGraspPayScan InparmModel = clsBasicTools.ConvertToModel<SubmitGraspPayScan>(BelratorValue);
            Belrator_GraspPayAccount BLL = new Belrator_GraspPayAccount();
            return clsBasicTools.ModelToJsonData(BLL.SubmitGraspPayScan(InparmModel));
        }
        
        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitGraspPayScanRefund(string BelratorValue)
        {
            // Refunds use a separate model and method. No data from the scan call above is passed
            // along by this class.
            SubmitGraspPayScanRefund InparmModel = clsBasicTools.ConvertToModel<SubmitGraspPayScanRefund>(BelratorValue);
            Belrator_GraspPayAccount BLL = new Belrator_GraspPayAccount();
            return clsBasicTools.ModelToJsonData(BLL.SubmitGraspPayScanRefund(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string CallBackGraspPayResult(string BelratorValue)
        {
            // The raw payload is logged before conversion, so it is recorded even if the
            // conversion or the business call then throws. For example, a payload abc is written
            // as [CallBackGraspPayResult],[abc].
            LogHelper.WriteInfo(string.Format("[CallBackGraspPayResult],[{0}]", BelratorValue));
            // Only after logging is the callback text read into its model and handed to
            // Belrator_GraspPayAccount.
            CallBackGraspPayResult InparmModel = clsBasicTools.ConvertToModel<CallBackGraspPayResult>(BelratorValue);
            Belrator_GraspPayAccount BLL = new Belrator_GraspPayAccount();
            return clsBasicTools.ModelToJsonData(BLL.CallBackGraspPayResult(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetManufactureBillQueryOfBillHead(string BelratorValue)
        {
            // This method and the ones that follow, up to SubmitCompletionBillDataByGraspGM, all
            // call ManufactureBillQueryBLL, each creating a separate instance.
            GetManufactureBillQueryOfBillHead InparmModel = clsBasicTools.ConvertToModel<GetManufactureBillQueryOfBillHead>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetManufactureBillQueryOfBillHead(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetManufactureBillQueryOfBillBody(string BelratorValue)
        {
            // The bill body is fetched in its own request. Any values needed from the head query
            // must come back in BelratorValue, because this class keeps nothing between calls.
            GetManufactureBillQueryOfBillBody InparmModel = clsBasicTools.ConvertToModel<GetManufactureBillQueryOfBillBody>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetManufactureBillQueryOfBillBody(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitPickBillData(string BelratorValue)
        {
            // Pick-bill submission calls SubmitPickBillData. The variant further down with the
            // ByGraspGM suffix uses a different model and a different method on the same class.
            SubmitPickBillData InparmModel = clsBasicTools.ConvertToModel<SubmitPickBillData>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.SubmitPickBillData(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitCompletionBillData(string BelratorValue)
        {
            // Completion-bill submission follows the same pattern, with its own ByGraspGM variant
            // further down.
            SubmitCompletionBillData InparmModel = clsBasicTools.ConvertToModel<SubmitCompletionBillData>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.SubmitCompletionBillData(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetWorkShopList(string BelratorValue)
        {
            // The workshop list request still passes through a request model, so the client must
            // send a string that ConvertToModel can read even for this list.
            GetWorkShopList InparmModel = clsBasicTools.ConvertToModel<GetWorkShopList>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetWorkShopList(InparmModel));
        }
       

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBillHeadBusineTypeList(string BelratorValue)
        {
            // Business types for bill heads come from the same ManufactureBillQueryBLL class as
            // the manufacture queries.
            GetBillHeadBusineTypeList InparmModel = clsBasicTools.ConvertToModel<GetBillHeadBusineTypeList>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetBillHeadBusineTypeList(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetManufactureTaskBillQueryOfBillList(string BelratorValue)
        {
            // Task-bill queries come in three levels, a list here and then head and body. Each is
            // a separate request with its own model type.
            GetManufactureTaskBillQueryOfBillList InparmModel = clsBasicTools.ConvertToModel<GetManufactureTaskBillQueryOfBillList>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetManufactureTaskBillQueryOfBillList(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetManufactureTaskBillQueryOfBillHead(string BelratorValue)
        {
            GetManufactureTaskBillQueryOfBillHead InparmModel = clsBasicTools.ConvertToModel<GetManufactureTaskBillQueryOfBillHead>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetManufactureTaskBillQueryOfBillHead(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetManufactureTaskBillQueryOfBillBody(string BelratorValue)
        {
            // The task-bill body query mirrors the bill body query above but calls the task-bill
            // method of ManufactureBillQueryBLL.
            GetManufactureTaskBillQueryOfBillBody InparmModel = clsBasicTools.ConvertToModel<GetManufactureTaskBillQueryOfBillBody>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetManufactureTaskBillQueryOfBillBody(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeCostPriceData(string BelratorValue)
        {
            // Cost price data is fetched through ManufactureBillQueryBLL too, using its own
            // request model.
            GetPTypeCostPriceData InparmModel = clsBasicTools.ConvertToModel<GetPTypeCostPriceData>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.GetPTypeCostPriceData(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitPickBillDataByGraspGM(string BelratorValue)
        {
            // Differs from SubmitPickBillData only in its model type and the business method
            // called.
            SubmitPickBillDataByGraspGM InparmModel = clsBasicTools.ConvertToModel<SubmitPickBillDataByGraspGM>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.SubmitPickBillDataByGraspGM(InparmModel));
        }

        [WebMethod(Description = "*************")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitCompletionBillDataByGraspGM(string BelratorValue)
        {
            // Differs from SubmitCompletionBillData only in its model type and the business method
            // called.
            SubmitCompletionBillDataByGraspGM InparmModel = clsBasicTools.ConvertToModel<SubmitCompletionBillDataByGraspGM>(BelratorValue);
            ManufactureBillQueryBLL BLL = new ManufactureBillQueryBLL();
            return clsBasicTools.ModelToJsonData(BLL.SubmitCompletionBillDataByGraspGM(InparmModel));
        }

        [WebMethod(Description = "报表：获取客户当日结算统计表（7.7+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeDaySaleSumReport(string BelratorValue)
        {
            // The summary report and the detail report both read GetBTypeDaySaleModel. They differ
            // only in which GetDaySaleList method runs.
            GetBTypeDaySaleModel InparmModel = clsBasicTools.ConvertToModel<GetBTypeDaySaleModel>(BelratorValue);
            // Trim lets padded values pass: " 2 " becomes "2" and is accepted, while "3" or ""
            // falls to the else branch. The if block is empty, so accepted values simply continue
            // to the query. A null Type_ makes Trim throw before any check.
            if (InparmModel.Type_.Trim() == "1" || InparmModel.Type_.Trim() == "2")
            {
            }
            else
            {
                // A rejected request gets an empty string rather than serialised JSON, so callers
                // must handle an empty body before they parse.
                return "";
            }

            GetDaySaleList BLL = new GetDaySaleList();
            return clsBasicTools.ModelToJsonData(BLL.GetDaySaleReport(InparmModel));
        }

        [WebMethod(Description = "报表：获取客户当日结算明细表（7.7+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeDaySaleDetailReport(string BelratorValue)
        {
            GetBTypeDaySaleModel InparmModel = clsBasicTools.ConvertToModel<GetBTypeDaySaleModel>(BelratorValue);
            // This is the same Type_ check as in the summary report. Change both methods together
            // to keep the accepted values in step.
            if (InparmModel.Type_.Trim() == "1" || InparmModel.Type_.Trim() == "2")
            {
            }
            else
            {
                // As with the summary report, a rejected type returns an empty string and no
                // GetDaySaleList object is created.
                return "";
            }

            GetDaySaleList BLL = new GetDaySaleList();
            return clsBasicTools.ModelToJsonData(BLL.GetDaySaleDetailReport(InparmModel));
        }
    }   
}
