/*
 * Exposes delivery, dispatch and two financial report operations as ASMX web methods that return
 * JSON text. Every method except TestServerIP turns its one JSON request string into a model type,
 * hands it to a newly created business-layer object and serialises that object's return value. The
 * methods keep no fields of their own, so nothing passes between requests through them.
 * SubmitDispatchBill and GetDispatchBillDetail first pass the request's ShopID and Dis to
 * IsNullWLTValue, and answer with an empty string when it returns true. GetDispatchBillList calls
 * Data on its business object before it builds the list.
 */
using BLL;
using BLL.Interface;
using static Model.JsonClass;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Script.Services;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// 报表：获取资产负债报表（7.6定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "报表：获取资产负债报表（7.6定制+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBalanceSheetReport(string BelratorValue)
        {
            // Every method here follows one pattern: the whole request arrives as a JSON string in
            // BelratorValue, is turned into a typed model, passed to a business object, and the
            // result is serialised back to a JSON string. Renaming BelratorValue changes the
            // parameter name clients must send.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetBalanceSheetReport>(BelratorValue);
            // The balance sheet and income statement endpoints both use GetOneBossReport, but each
            // creates its own instance, so the two reports share no state through this class.
            var bll = new GetOneBossReport();
            // Because the method returns a string and the response format is JSON, script callers
            // receive this serialised text as a JSON string value that they must parse again, not
            // as a nested object; SOAP callers receive the same text inside the XML envelope.
            return JsonHelper.ConvertToJson(bll.GetBalanceSheetReport(data));

        }

        /// <summary>
        /// 报表：获取损益报表（7.6定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "报表：获取损益报表（7.6定制+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetIncomeStatementReport(string BelratorValue)
        {
            // This uses its own request model, GetIncomeStatementReport, so the JSON a client
            // sends here can differ in shape from the balance sheet request even though both go to
            // the same business class.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetIncomeStatementReport>(BelratorValue);
            var bll = new GetOneBossReport();
            return JsonHelper.ConvertToJson(bll.GetIncomeStatementReport(data));

        }

        /// <summary>
        /// 用来测试客户通输入的地址是否可以连接成功
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "用来测试客户通输入的地址是否可以连接成功")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string TestServerIP()
        {
            // Returns a fixed code and message without reading input or creating a business
            // object, so a successful reply shows only that the address reaches this service, not
            // that the business layer or its data store works.
            return JsonHelper.ConvertToJson(2007116, "请求成功");
        }

        /// <summary>
        /// 业务员主动抢单提交
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "业务员主动抢单提交")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string DispatchUserGetBill(string BelratorValue)
        {
            // A salesperson's bid to take a bill goes to SubmitBill, the same business class that
            // SubmitDispatchBill and SubmitDispatchGiveBackBillList use; any check on whether the
            // bill can still be taken is left to that class.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.DispatchUserGetBillObject>(BelratorValue);
            var bll = new SubmitBill();
            return JsonHelper.ConvertToJson(bll.DispatchUserGetBill(data));
        }

        /// <summary>
        ///  未配送单据取消配送（删除，后台校验是否可删除）（7.6定制+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "未配送单据取消配送（删除，后台校验是否可删除）（7.6定制+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string DispatchBillCancel(string BelratorValue)
        {
            // Cancellation reuses GetBillListByQCodeModel as its request type, so a change to that
            // model also changes what this endpoint accepts. Per the summary, the decision whether
            // the bill may be deleted is made by GetBusinessInReport, not here.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetBillListByQCodeModel>(BelratorValue);
            var bll = new GetBusinessInReport();
            return JsonHelper.ConvertToJson(bll.DispatchBillCancel(data));
        }


        /// <summary>
        /// 提交单据配送数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交单据配送数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchBill(string BelratorValue)
        {
            // The model must be created before the guard below, because the guard reads ShopID and
            // Dis from it.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.DispatchBill>(BelratorValue);
            // When IsNullWLTValue returns true for this ShopID and Dis pair, no business object is
            // created and the bill is not submitted.
            if (IsNullWLTValue(data.ShopID, data.Dis))
            {
                // The empty string is not a JSON object, so a client that parses every reply as a
                // result object must treat an empty body as its own case; this is the only reply
                // that is not produced by JsonHelper.
                return string.Empty;
            }
            var bll = new SubmitBill();
            return JsonHelper.ConvertToJson(bll.SubmitDispatchBill(data));
        }

         /// <summary>
        /// 获取单据配送数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交单据配送数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchBillDetail(string BelratorValue)
        {
            // The request model differs from SubmitDispatchBill's, but both expose ShopID and Dis,
            // which the same guard reads.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchBillDetailObject>(BelratorValue);
            // The same guard as SubmitDispatchBill: if IsNullWLTValue returns true, the caller
            // gets an empty string and BillPosting is never called.
            if (IsNullWLTValue(data.ShopID, data.Dis))
            {
                return string.Empty;
            }
            // Detail lookup goes to BillPosting, while submission of the same data goes to
            // SubmitBill, so a change to the dispatch bill layout may need both classes updated.
            var bll = new BillPosting();
            return JsonHelper.ConvertToJson(bll.GetDispatchBillDetail(data));
        }

        /// <summary>
        /// 配送获取分享URL（7.3+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送获取分享URL（7.3+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchShareUrl(string BelratorValue)
        {
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchShareUrlObject>(BelratorValue);
            // The share URL comes from a TestZT instance, not from one of the dispatch business
            // classes; whatever that class returns is serialised unchanged.
            var test = new TestZT();
            return JsonHelper.ConvertToJson(test.GetDispatchShareUrl(data));
        }

        /// <summary>
        /// 获取仓库发货各状态单据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取仓库发货各状态单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetSaleBillDispatchData(string BelratorValue)
        {
            // The four sale-bill endpoints that follow (state lists, shipping/delivery/receipt
            // operations, payment collection and cancel) each create a separate DeliveryBLL, so
            // nothing links a read here to a later submit except the data that the client sends
            // back.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetSaleBillDispatchData>(BelratorValue);
            var bll = new DeliveryBLL();
            return JsonHelper.ConvertToJson(bll.GetSaleBillDispatchData(data));
        }

        /// <summary>
        /// 提交销售单配送操作单据（发货、配送、回单确认）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交销售单配送操作单据（发货、配送、回单确认）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitSaleBillDispatchData(string BelratorValue)
        {
            // The single request type carries the shipping, delivery and receipt-confirmation
            // operations; this method does not tell them apart and leaves that to DeliveryBLL.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.SubmitSaleBillDispatchData>(BelratorValue);
            var bll = new DeliveryBLL();
            return JsonHelper.ConvertToJson(bll.SubmitSaleBillDispatchData(data));
        }

        /// <summary>
        /// 提交销售单配送收款数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交销售单配送收款数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitSaleBillDispatchGatheringData(string BelratorValue)
        {
            // Payment collection has its own model and call, apart from the dispatch operation
            // submit above, so a client records delivery and payment with two requests.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.SubmitSaleBillDispatchGatheringData>(BelratorValue);
            var bll = new DeliveryBLL();
            return JsonHelper.ConvertToJson(bll.SubmitSaleBillDispatchGatheringData(data));
        }

        /// <summary>
        /// 提交销售单配送取消操作
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交销售单配送取消操作")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitSaleBillDispatchCancel(string BelratorValue)
        {
            // Cancellation passes straight through to DeliveryBLL; this method adds no check of
            // the bill's current state.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.SubmitSaleBillDispatchCancel>(BelratorValue);
            var bll = new DeliveryBLL();
            return JsonHelper.ConvertToJson(bll.SubmitSaleBillDispatchCancel(data));
        }

        /// <summary>
        /// 配送单据列表接口第一部分(订单，草稿，历程)
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送单据列表接口第一部分(订单，草稿，历程)")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchBillList(string BelratorValue)
        {
            // Data and GetDispatchBillList run on the same GetBusinessInReport instance with the
            // same model object.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchBillListModel>(BelratorValue);
            var bll = new GetBusinessInReport();
            // Data runs before the list is fetched, so anything it sets on the instance or on data
            // is seen by GetDispatchBillList; keep this order if the two calls are moved. The list
            // is returned whatever flag holds.
            bool flag = bll.Data(data);
            return JsonHelper.ConvertToJson(bll.GetDispatchBillList(data));
        }

        /// <summary>
        /// 装车单：获取配送装车单单据列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "装车单：获取配送装车单单据列表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchCarLoadBillList(string BelratorValue)
        {
            // Car-load bill lists are built by GetBusinessInReport, the same class that serves the
            // general dispatch bill list and the car's finished-bill list.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchCarLoadBillListModel>(BelratorValue);
            var bll = new GetBusinessInReport();
            return JsonHelper.ConvertToJson(bll.GetDispatchCarLoadBillList(data));
        }

        /// <summary>
        /// 配送：获取配送，单据操作历程记录
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送：获取配送，单据操作历程记录")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchBillCourse(string BelratorValue)
        {
            // Its model type, GetDispatchBillCourse, is also the request type of
            // GetDispatchBillBodyDetail, so both endpoints accept the same JSON shape.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchBillCourse>(BelratorValue);
            var bll = new GetBusinessInReport();
            return JsonHelper.ConvertToJson(bll.GetDispatchBillCourse(data));
        }

        /// <summary>
        /// 配送：提交操作恢复配送接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交操作恢复配送接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchRecover(string BelratorValue)
        {
            // Recover, stop reason and stop (next-delivery) requests all go to
            // GetDispatchTeamUserBLL, each on a fresh instance; a client would normally read the
            // stop reasons before submitting a stop.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.SubmitDispatchRecover>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.SubmitDispatchRecover(data));
        }

        /// <summary>
        /// 配送：获取配送中止原因
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取配送中止原因")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchStopReason(string BelratorValue)
        {
            var data = JsonHelper.ConvertToObject<Model.JsonClass.DispatchStopReason>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchStopReason(data));
        }

        /// <summary>
        /// 配送：提交操作下次配送
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交操作下次配送")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchStop(string BelratorValue)
        {
            // The stop is submitted as its own request, and this method does not check the reason
            // against the list from GetDispatchStopReason; any such check happens in the business
            // layer.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.SubmitDispatchStop>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.SubmitDispatchStop(data));
        }

        /// <summary>
        /// 配送：获取车辆一天配送完成的单据列表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送：获取车辆一天配送完成的单据列表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetCarDispatchFinishBillList(string BelratorValue)
        {
            // The one-day limit named in the summary is not applied here, so any date range comes
            // from the model or the business class.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.CarDispatchFinishBillListModel>(BelratorValue);
            var bll = new GetBusinessInReport();
            return JsonHelper.ConvertToJson(bll.GetCarDispatchFinishBillList(data));
        }

        /// <summary>
        /// 配送：获取配送车辆信息
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送：获取配送车辆信息")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchCarInfo(string BelratorValue)
        {
            // Car information comes from GetBusinessInReport rather than from the team-user class
            // that serves the return-goods endpoints.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchCarInfoModel>(BelratorValue);
            var bll = new GetBusinessInReport();
            return JsonHelper.ConvertToJson(bll.GetDispatchCarInfo(data));
        }

        /// <summary>
        /// 配送：配送还货
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送：配送还货")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchGiveBackGoodsReport(string BelratorValue)
        {
            // The goods-return report, index and product-type body endpoints all go to
            // GetDispatchTeamUserBLL, each with its own request model.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchGiveBackGoodsReportModel>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchGiveBackGoodsReport(data));
        }

        /// <summary>
        /// 配送：提交配送直接还货单据数据（无需还货）（7.9+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送：提交配送直接还货单据数据（无需还货）（7.9+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchGiveBackBillList(string BelratorValue)
        {
            // Direct return-bill submission is handled by SubmitBill, not by the team-user class
            // that reports return goods, so reading and submitting returns touch different
            // business classes.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.SubmitDispatchGiveBackBillList>(BelratorValue);
            var bll = new SubmitBill();
            return JsonHelper.ConvertToJson(bll.SubmitDispatchGiveBackBillList(data));
        }


        [WebMethod(Description = " *")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchGiveBackIndex(string BelratorValue)
        {
            // Same deserialise, call and serialise steps as the other return-goods endpoints, with
            // GetDispatchGiveBackIndexModel as the request type.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchGiveBackIndexModel>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchGiveBackIndex(data));
        }

        [WebMethod(Description = " *")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchGiveBackPTypeBody(string BelratorValue)
        {
            // The product-type body lookup uses its own model and passes the whole request on to
            // GetDispatchTeamUserBLL without any checks here.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchGiveBackPTypeBodyModel>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchGiveBackPTypeBody(data));
        }

        /// <summary>
        /// 获取配送组成员
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取配送组成员")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchTeamUser(string BelratorValue)
        {
            // Team members are read through the same business class that handles stop, recover and
            // return-goods requests.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.DispatchTeamUser>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchTeamUser(data));
        }

        /// <summary>
        ///配送：获取配送单，表身商品明细接口（物联通表）（7.8+）
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "配送：获取配送单，表身商品明细接口（物联通表）（7.8+）")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchBillBodyDetail(string BelratorValue)
        {
            // The request is read as a GetDispatchBillCourse model, the same type as the
            // course-history endpoint, and is handled by BaseInterfaceBLL; a field added to that
            // model for one endpoint is accepted by both.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchBillCourse>(BelratorValue);
            var bll = new BaseInterfaceBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchBillBodyDetail(data));
        }

        /// <summary>
        /// 职员配送送达率报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员配送送达率报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDispatchPercentageByEmployee(string BelratorValue)
        {
            // The delivery rate report is computed inside GetDispatchTeamUserBLL; this method only
            // converts the request and the result to and from JSON.
            var data = JsonHelper.ConvertToObject<Model.JsonClass.GetDispatchPercentageByEmployee>(BelratorValue);
            var bll = new GetDispatchTeamUserBLL();
            return JsonHelper.ConvertToJson(bll.GetDispatchPercentageByEmployee(data));
        }
    }
}
