/*
 * Exposes one partial slice of the AndroidWebSevice ASMX service: each web method turns a single
 * JSON request string into a typed model, passes it to a business object obtained from BLLFactory,
 * and returns that object's result as JSON text. The methods share no fields and keep no state
 * between calls, so they can be invoked in any order. Any sequencing, such as reading a display
 * plan before signing an agreement, is left to the client or the business layer. Most display plan
 * and agreement endpoints route to CommodityDisplayPlan. Reports, bill permissions, mini-program
 * module data and server data each go to their own business classes.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Linq.Expressions;
using System.ComponentModel;
using System.IO;
using LitJson;
using System.Security.Cryptography;
using System.Net.Http;
using System.Web.UI.HtmlControls;
using System.Web.Http;
using System.Web.Http.Results;
using Newtonsoft.Json;
using EVTAVIA;
using System.Web.Script.Serialization;
using Model;
using System.Web.Script.Services;
using BLL.Interface;
using static Model.JsonClass;
using System.CodeDom.Compiler;
using BLL;
using System.Data.SqlTypes;
using DBUtility;
using System.Web.Http.Validation.Providers;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// Every endpoint takes a single JSON text parameter named BelratorValue, and the mobile
        /// client relies on that name. Each endpoint deserializes it into a request model, hands it
        /// to a business object from BLLFactory, and returns the result already serialized. Because
        /// the return type is string, the ScriptMethod JSON response wraps that text as a JSON
        /// string value, so clients must parse the payload a second time.
        /// </summary>
        [WebMethod(Description = "经营日报")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBusinessDayReport(string BelratorValue)
        {
            // The method has no try/catch, so any exception raised while deserializing propagates
            // to the ASMX runtime and the client gets a fault instead of a JSON result. No
            // business code runs in that case.
            var entity = BelratorValue.FromJson<GetBusinessDayReportModel>();
            // The business object is requested from the factory singleton on every call and not
            // kept afterwards, so nothing carries over between requests at this level.
            var bll = BLLFactory.Instance.Create<TodayData>();
            // The result is serialized before it is returned, which is why the declared return
            // type is string rather than the result model.
            return bll.GetBusinessDayReport(entity).ToJson();
        }




        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description = "获取功能模块帮助链接（7.9发版后+）")]
        public string GetFunctionHelpLink(string BelratorValue)
        {
            // The help-link lookup uses the same TodayData business class as the daily report;
            // only the request model and the called method differ.
            var entity = BelratorValue.FromJson<FunctionHelpLinkModel>();
            var bll = BLLFactory.Instance.Create<TodayData>();
            return bll.GetFunctionHelpLink(entity).ToJson();
        }


        [WebMethod(Description = "陈列：获取陈列活动清单列表（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayPlanList(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetCommodityDisplayPlanListModel>();
            // Every display plan and agreement endpoint that follows also creates
            // CommodityDisplayPlan. A change to how the factory builds that class therefore
            // affects the whole group.
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetCommodityDisplayPlanList(entity).ToJson();
        }




        [WebMethod(Description = " 陈列：获取陈列活动详情数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayPlanData(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetCommodityDisplayPlanDataModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetCommodityDisplayPlanData(entity).ToJson();
        }



        [WebMethod(Description = " 陈列：提交签订陈列协议接口（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitSignAnCommodityDisplayAgreement(string BelratorValue)
        {
            // This is a write operation, but it follows the same path as the read endpoints. No
            // check of the signing data happens in this method; whatever the business call returns
            // is serialized unchanged.
            var entity = BelratorValue.FromJson<SubmitSignAnCommodityDisplayAgreementModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.SubmitSignAnCommodityDisplayAgreement(entity).ToJson();
        }


        [WebMethod(Description = " 陈列：获取陈列协议清单列表（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementList(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetCommodityDisplayAgreementListModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetCommodityDisplayAgreementList(entity).ToJson();
        }


        [WebMethod(Description = " 陈列：获取陈列协议详情数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementData(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetCommodityDisplayAgreementDataModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetCommodityDisplayAgreementData(entity).ToJson();
        }



        [WebMethod(Description = " 陈列管理：获取陈列协议，费用返还单据详情数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementChargeBillData(string BelratorValue)
        {
            // Charge bill data and charge body data come from two endpoints with separate request
            // models, so a client needing both makes two calls.
            var entity = BelratorValue.FromJson<GetCommodityDisplayAgreementChargeBillDataModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetCommodityDisplayAgreementChargeBillData(entity).ToJson();
        }


        [WebMethod(Description = " 陈列：获取陈列协议费用返还数据详情数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCommodityDisplayAgreementChargeBodyData(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetCommodityDisplayAgreementChargeBodyDataModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetCommodityDisplayAgreementChargeBodyData(entity).ToJson();
        }



        [WebMethod(Description = " 陈列管理：提交陈列协议，费用返还单据数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitCommodityDisplayAgreementChargeBill(string BelratorValue)
        {
            // The charge bill submission has no checks in this method, matching the
            // agreement-signing endpoint.
            var entity = BelratorValue.FromJson<SubmitCommodityDisplayAgreementChargeBillModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.SubmitCommodityDisplayAgreementChargeBill(entity).ToJson();
        }

        [WebMethod(Description = " 陈列管理：提交陈列协议，检查单据数据（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitCommodityDisplayAgreementInspectionBill(string BelratorValue)
        {
            // Inspection bills are submitted through their own model and business method, separate
            // from charge bills, although both use CommodityDisplayPlan.
            var entity = BelratorValue.FromJson<SubmitCommodityDisplayAgreementInspectionBillModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.SubmitCommodityDisplayAgreementInspectionBill(entity).ToJson();
        }


        [WebMethod(Description = " 报表：获取业务员配送绩效报表（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchPerformanceReport(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetDispatchPerformanceReportModel>();
            // The dispatch performance report is built by GetDispatchTeamUserBLL, not by a report
            // or display class.
            var bll = BLLFactory.Instance.Create<GetDispatchTeamUserBLL>();
            return bll.GetDispatchPerformanceReport(entity).ToJson();
        }



        [WebMethod(Description = " 单据查询：获取管家婆单据基本信息授权（8.0+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGraspBillBaseInfoPermission(string BelratorValue)
        {
            // Unlike the other endpoints, this one calls Newtonsoft's
            // JsonConvert.DeserializeObject directly instead of FromJson, so plain Json.NET
            // behavior applies. For example, a null BelratorValue makes DeserializeObject throw
            // ArgumentNullException.
            var entity = JsonConvert.DeserializeObject<GetGraspBillBaseInfoPermissionReqModel>(BelratorValue);
            var bll = BLLFactory.Instance.Create<SubmitBill>();
            return bll.GetGraspBillBaseInfoPermission(entity).ToJson();
        }


        [WebMethod(Description = " 批量获取往来单位当前进行中陈列协议数（有效协议数）（返回的客户数要和请求的一直，即为0也返回）（8.1+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeValidDisplayAgreementCount(string BelratorValue)
        {
            // According to its description, the response must list every requested customer,
            // including those whose count is zero. This method does not enforce that; it rests
            // entirely on the business method.
            var entity = BelratorValue.FromJson<GetBTypeValidDisplayAgreementCountModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetBTypeValidDisplayAgreementCount(entity).ToJson();
        }



        [WebMethod(Description = " 获取单个往来单位当前进行中陈列协议数（有效协议数）（8.1+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeValidDisplayAgreementData(string BelratorValue)
        {
            // The single-customer query reuses the batch request model
            // GetBTypeValidDisplayAgreementCountModel, so any change to that model's fields
            // affects both endpoints.
            var entity = BelratorValue.FromJson<GetBTypeValidDisplayAgreementCountModel>();
            var bll = BLLFactory.Instance.Create<CommodityDisplayPlan>();
            return bll.GetBTypeValidDisplayAgreementData(entity).ToJson();
        }

        [WebMethod(Description = "报表：获取员工提成报表（8.1+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPercentageReport(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetPercentageReportInputDto>();
            // The commission report is produced by BaseInterfaceBLL, with
            // GetPercentageReportInputDto as its request type.
            var bll = BLLFactory.Instance.Create<BaseInterfaceBLL>();
            return bll.GetPercentageReport(entity).ToJson();
        }

        [WebMethod(Description = "【小程序】获取物联通子模块产品信息（8.1+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetModularityInfo(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetModularityInfoModel>();
            // Module product information for the mini-program client is served by WeChatBaseBll,
            // separate from the mobile report classes.
            var bll = BLLFactory.Instance.Create<WeChatBaseBll>();
            return bll.GetModularityInfo(entity).ToJson();
        }


        [WebMethod(Description = "报表：获取当日商品单位价格销售单据明细（今日销售）（8.1+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDaySalePTypeUnitPriceDetail(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetDaySalePTypeUnitPriceDetailInputDto>();
            // The per-unit-price sales detail for the current day is delegated to GetDaySaleList.
            var bll = BLLFactory.Instance.Create<GetDaySaleList>();
            return bll.GetDaySalePTypeUnitPriceDetail(entity).ToJson();
        }


        [WebMethod(Description = "获取后台服务器相关数据接口（8.1+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetServerData(string BelratorValue)
        {
            var entity = BelratorValue.FromJson<GetServerDataModel>();
            // Server data is produced by BelratorTool, which is separate from the business report
            // classes.
            var bll = BLLFactory.Instance.Create<BelratorTool>();
            return bll.GetServerData(entity).ToJson();
        }

        /// <summary>
        /// Pairs a returned value with a message, both kept as plain strings. Being nested in the
        /// service class, its full name is qualified by AndroidWebSevice.
        /// </summary>
        public class ReturnValue
        {
            public string ReturnValues { get; set; }

            public string Message { get; set; }
        }
    }
}
