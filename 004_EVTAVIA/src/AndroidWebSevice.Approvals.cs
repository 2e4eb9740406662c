/*
 * Turns JSON text sent by a client into a request object, passes it to a business-layer class, and
 * returns that class's result as JSON text; this is all that every web method below does. Each
 * call builds its own business object and touches no fields, so no state is shared through this
 * class and calls can come in any order. Any order between related calls, such as a list before
 * its head and body, is left to the client. The using static import of Model.JsonClass lets its
 * nested request and response types be named without the JsonClass prefix.
 */
using System.Web.Services;
using BLL.Interface;
using BLL;
using Model;
using static Model.JsonClass;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// WebMethod publishes this as a service operation, with the Description text shown in the
        /// generated service description. ScriptMethod with ResponseFormat.Json makes script
        /// callers get a JSON reply. The method already returns serialized text, so that reply
        /// carries the JSON as a string value, which the client has to parse a second time.
        /// </summary>
        [WebMethod(Description = "职员配送送达率单据列表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDispatchPercentageBillList(string BelratorValue)
        {
            // Every endpoint here follows one pattern: deserialize the JSON in BelratorValue to a
            // request type, hand it to a newly created BLL object, and serialize its result back
            // to a JSON string. The request and response types must match what the app sends and
            // expects, so renaming a property on either side changes the wire format.
            Model.JsonClass.GetDispatchPercentageByEmployee GetList = (Model.JsonClass.GetDispatchPercentageByEmployee)dnLib.Hash.Json2Class<Model.JsonClass.GetDispatchPercentageByEmployee>(BelratorValue);

            // GetDispatchTeamUserBLL also serves the two dispatch account reports at the end, so a
            // change to it reaches all three of these endpoints.
            GetDispatchTeamUserBLL BillbBps = new GetDispatchTeamUserBLL();

            // Nothing here checks the deserialized request for null or catches exceptions, so
            // whatever Json2Class or the business call does with empty or malformed input,
            // including throwing, propagates out of the web method.
            return dnLib.Hash.Class2Json<JuserPercentageDispatch>(BillbBps.GetJuserPercentageDispatch(GetList));
        }

        /// <summary>
        /// CostApprovalRequestModel is the request for both money-bill lists, and
        /// JsonRootObjectGetList is the reply for both money lists and both workflow lists, so a
        /// field added to that reply type shows up in four responses.
        /// </summary>
        [WebMethod(Description = "费用审批：获取我发起的费用审批单据列表 定制+、7.8+ By:DevA")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMySubmitMoneyBillList(string BelratorValue)
        {
            CostApprovalRequestModel model = dnLib.Hash.Json2Class<CostApprovalRequestModel>(BelratorValue);

            // A new MoneyBill is built for each request; this endpoint and the next one differ
            // only in which MoneyBill method they call.
            MoneyBill BillbBps = new MoneyBill();

            return dnLib.Hash.Class2Json<JsonRootObjectGetList>(BillbBps.GetMySubmitMoneyBillList(model));
        }

        [WebMethod(Description = "费用审批：获取我审批的费用审批单据列表 定制+、7.8+ By:DevA")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMyApprovalMoneyBillList(string BelratorValue)
        {
            CostApprovalRequestModel model = dnLib.Hash.Json2Class<CostApprovalRequestModel>(BelratorValue);

            MoneyBill BillbBps = new MoneyBill();

            return dnLib.Hash.Class2Json<JsonRootObjectGetList>(BillbBps.GetMyApprovalMoneyBillList(model));
        }

        /// <summary>
        /// BillStatusRequestModel and BillStatusResponseModel are also used by
        /// GetWorkflowBillStatus, so cost and workflow status calls share one request and reply
        /// shape even though different business classes answer them.
        /// </summary>
        [WebMethod(Description = "费用审批：获取费用审批单据状态 定制+、7.8+ By:DevA")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMoneyBillStatus(string BelratorValue)
        {
            BillStatusRequestModel model = dnLib.Hash.Json2Class<BillStatusRequestModel>(BelratorValue);

            MoneyBill BillbBps = new MoneyBill();

            return dnLib.Hash.Class2Json<BillStatusResponseModel>(BillbBps.GetMoneyBillStatus(model));
        }


        /// <summary>
        /// WorkflowRequestModel is the request for both workflow lists, while the money lists take
        /// CostApprovalRequestModel, so the two kinds of list can take different request fields.
        /// </summary>
        [WebMethod(Description = "流程审批：获取我发起的流程审批单据列表 7.8+ By:DevA")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMySubmitWorkflowBillList(string BelratorValue)
        {
            WorkflowRequestModel model = dnLib.Hash.Json2Class<WorkflowRequestModel>(BelratorValue);

            // Workflow approval lists and status are served by Belrator_UserKaoQin and not by
            // MoneyBill, so these three endpoints change along with that class.
            Belrator_UserKaoQin BillbBps = new Belrator_UserKaoQin();

            return dnLib.Hash.Class2Json<JsonRootObjectGetList>(BillbBps.GetMySubmitWorkflowBillList(model));
        }

        [WebMethod(Description = "流程审批：获取我审批的流程审批单据列表 7.8+ By:DevA")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMyApprovalWorkflowBillList(string BelratorValue)
        {
            WorkflowRequestModel model = dnLib.Hash.Json2Class<WorkflowRequestModel>(BelratorValue);

            Belrator_UserKaoQin BillbBps = new Belrator_UserKaoQin();

            return dnLib.Hash.Class2Json<JsonRootObjectGetList>(BillbBps.GetMyApprovalWorkflowBillList(model));
        }

        [WebMethod(Description = "流程审批：获取流程审批单据状态 7.8+ By:DevA")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetWorkflowBillStatus(string BelratorValue)
        {
            BillStatusRequestModel model = dnLib.Hash.Json2Class<BillStatusRequestModel>(BelratorValue);

            Belrator_UserKaoQin BillbBps = new Belrator_UserKaoQin();

            return dnLib.Hash.Class2Json<BillStatusResponseModel>(BillbBps.GetWorkflowBillStatus(model));
        }

        /// <summary>
        /// The descriptions number the delivery-apply calls first, second and third: this list,
        /// then the head, then the body, and GetBusinessInReport answers all three.
        /// </summary>
        [WebMethod(Description = "配送要货申请：第一个配送申请单据列表接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStoreDeliveryApplyOfBillList(string BelratorValue)
        {
            GetStoreDeliveryApplyOfBillListModel GetList = (GetStoreDeliveryApplyOfBillListModel)dnLib.Hash.Json2Class<GetStoreDeliveryApplyOfBillListModel>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<JGetStoreDeliveryApplyOfBillList>(BillbBps.GetStoreDeliveryApplyOfBillList(GetList));
        }

        [WebMethod(Description = "第二个配送申请单据表头接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStoreDeliveryApplyOfBillHead(string BelratorValue)
        {
            // Head and body each have their own request and reply types, so changing the fields of
            // one does not change the wire format of the other.
            GetStoreDeliveryApplyOfBillHeadModel model = (GetStoreDeliveryApplyOfBillHeadModel)dnLib.Hash.Json2Class<GetStoreDeliveryApplyOfBillHeadModel>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<JGetStoreDeliveryApplyOfBillHead>(BillbBps.GetStoreDeliveryApplyOfBillHead(model));
        }

        [WebMethod(Description = "第三个配送申请单据表身接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStoreDeliveryApplyOfBillBody(string BelratorValue)
        {
            GetStoreDeliveryApplyOfBillBodyModel model = (GetStoreDeliveryApplyOfBillBodyModel)dnLib.Hash.Json2Class<GetStoreDeliveryApplyOfBillBodyModel>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<JGetStoreDeliveryApplyOfBillBody>(BillbBps.GetStoreDeliveryApplyOfBillBody(model));
        }

        /// <summary>
        /// The request types GetStoreDeliveryOfBillHead and GetStoreDeliveryOfBillBody share their
        /// names with the web methods that use them. In a declaration, a cast or a new expression,
        /// C# looks such a name up only as a type, so the local gets the imported type and not the
        /// method.
        /// </summary>
        [WebMethod(Description = "门店配送：第二个单据表头接口（7.8门店配送+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStoreDeliveryOfBillHead(string BelratorValue)
        {
            GetStoreDeliveryOfBillHead model = (GetStoreDeliveryOfBillHead)dnLib.Hash.Json2Class<GetStoreDeliveryOfBillHead>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<JGetStoreDeliveryOfBillHead>(BillbBps.GetStoreDeliveryOfBillHead(model));
        }

        [WebMethod(Description = "门店配送：第三个单据表身接口（7.8门店配送+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStoreDeliveryOfBillBody(string BelratorValue)
        {
            GetStoreDeliveryOfBillBody model = (GetStoreDeliveryOfBillBody)dnLib.Hash.Json2Class<GetStoreDeliveryOfBillBody>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<JGetStoreDeliveryOfBillBody>(BillbBps.GetStoreDeliveryOfBillBody(model));
        }

        /// <summary>
        /// The endpoint is named Submit, but the business call is GetSubmitStoreDeliveryBillCheck.
        /// The submit, edit and delete endpoints below also map to business methods that start with
        /// Get, and sometimes drop the Submit.
        /// </summary>
        [WebMethod(Description = "门店配送：提交门店配送验收单据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitStoreDeliveryBillCheck(string BelratorValue)
        {
            SubmitStoreDeliveryBillCheck model = (SubmitStoreDeliveryBillCheck)dnLib.Hash.Json2Class<SubmitStoreDeliveryBillCheck>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<JGetSubmitStoreDeliveryBillCheck>(BillbBps.GetSubmitStoreDeliveryBillCheck(model));
        }

        /// <summary>
        /// The description says this cost-price lookup takes several products in one call;
        /// GetStockReport serves no other endpoint in this class.
        /// </summary>
        [WebMethod(Description = "获取商品成本价（支持批量）（全系列）7.9 调整")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeStockCostPrice(string BelratorValue)
        {
            PGetPTypeStockCostPrice model = (PGetPTypeStockCostPrice)dnLib.Hash.Json2Class<PGetPTypeStockCostPrice>(BelratorValue);

            GetStockReport BillbBps = new GetStockReport();

            return dnLib.Hash.Class2Json<GetPTypeStockCostPriceModel>(BillbBps.GetPTypeStockCostPrice(model));
        }

        /// <summary>
        /// GetGraspBillFiles handles the summary edit, the attachment edit and the attachment
        /// delete. Its methods take the endpoint name with Submit replaced by Get, or with Get
        /// added in front of Delete, as in GetDeleteBillAccessoryByAccountBill.
        /// </summary>
        [WebMethod(Description = "示例客户甲_示例商行：提交编辑经营历程单据表头摘要和附加说明（定制同步）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitEditBillSummaryByAccountBill(string BelratorValue)
        {
            EditBillSummaryByAccountBill model = (EditBillSummaryByAccountBill)dnLib.Hash.Json2Class<EditBillSummaryByAccountBill>(BelratorValue);

            GetGraspBillFiles BillbBps = new GetGraspBillFiles();

            return dnLib.Hash.Class2Json<EditBillSummaryByAccountBillModel>(BillbBps.GetEditBillSummaryByAccountBill(model));
        }

        [WebMethod(Description = "示例客户甲_示例商行：提交编辑经营历程单据附件 定制同步")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitEditBillAccessoryByAccountBill(string BelratorValue)
        {
            EditBillAccessoryByAccountBill model = (EditBillAccessoryByAccountBill)dnLib.Hash.Json2Class<EditBillAccessoryByAccountBill>(BelratorValue);

            GetGraspBillFiles BillbBps = new GetGraspBillFiles();

            return dnLib.Hash.Class2Json<EditBillAccessoryByAccountBillModel>(BillbBps.GetEditBillAccessoryByAccountBill(model));
        }

        /// <summary>
        /// Deleting an attachment goes through the same GetGraspBillFiles class as editing one,
        /// with its own request and reply types.
        /// </summary>
        [WebMethod(Description = "单据查询：删除经营历程单据附件（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DeleteBillAccessoryByAccountBill(string BelratorValue)
        {
            DeleteBillAccessoryByAccountBill model = (DeleteBillAccessoryByAccountBill)dnLib.Hash.Json2Class<DeleteBillAccessoryByAccountBill>(BelratorValue);

            GetGraspBillFiles BillbBps = new GetGraspBillFiles();

            return dnLib.Hash.Class2Json<DeleteBillAccessoryByAccountBillModel>(BillbBps.GetDeleteBillAccessoryByAccountBill(model));
        }

        /// <summary>
        /// AgreementBillList's method names start with GetGet, so GetDistributionAgreementBillList
        /// maps to GetGetDistributionAgreementBillList and the body endpoint maps to
        /// GetGetDistributionAgreementBillBody.
        /// </summary>
        [WebMethod(Description = "配货协议：获取配货协议单据列表（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDistributionAgreementBillList(string BelratorValue)
        {
            GetDistributionAgreementBillList model = (GetDistributionAgreementBillList)dnLib.Hash.Json2Class<GetDistributionAgreementBillList>(BelratorValue);

            AgreementBillList BillbBps = new AgreementBillList();

            return dnLib.Hash.Class2Json<GetDistributionAgreementBillListModel>(BillbBps.GetGetDistributionAgreementBillList(model));
        }

        [WebMethod(Description = "配货协议：获取配货协议单据表身明细（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDistributionAgreementBillBody(string BelratorValue)
        {
            GetDistributionAgreementBillBody model = (GetDistributionAgreementBillBody)dnLib.Hash.Json2Class<GetDistributionAgreementBillBody>(BelratorValue);

            AgreementBillList BillbBps = new AgreementBillList();

            return dnLib.Hash.Class2Json<GetDistributionAgreementBillBodyModel>(BillbBps.GetGetDistributionAgreementBillBody(model));
        }

        /// <summary>
        /// The agreement price lookup uses the same AgreementBillList as the two agreement-bill
        /// endpoints above, so agreement bills and agreement prices are answered by one business
        /// class.
        /// </summary>
        [WebMethod(Description = "开单：获取往来单位商品销售协议价格（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeDistributionAgreementPrice(string BelratorValue)
        {
            GetPTypeDistributionAgreementPrice model = (GetPTypeDistributionAgreementPrice)dnLib.Hash.Json2Class<GetPTypeDistributionAgreementPrice>(BelratorValue);

            AgreementBillList BillbBps = new AgreementBillList();

            return dnLib.Hash.Class2Json<GetPTypeDistributionAgreementPriceModel>(BillbBps.GetGetPTypeDistributionAgreementPrice(model));
        }

        /// <summary>
        /// GetStockCheckStatus is the name of both this web method and its request type. The
        /// business call is GetGetStockCheckStatus on GetBusinessInReport, the class that also
        /// answers the delivery endpoints above.
        /// </summary>
        [WebMethod(Description = "示例客户乙盘点：获取仓库盘点状态（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockCheckStatus(string BelratorValue)
        {
            GetStockCheckStatus model = (GetStockCheckStatus)dnLib.Hash.Json2Class<GetStockCheckStatus>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<GetStockCheckStatusModel>(BillbBps.GetGetStockCheckStatus(model));
        }


        /// <summary>
        /// SubmitStockCheckNewCheck is likewise both method and request type, and maps to
        /// GetSubmitStockCheckNewCheck on the same GetBusinessInReport.
        /// </summary>
        [WebMethod(Description = "示例客户乙盘点：提交仓库新盘点处理（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitStockCheckNewCheck(string BelratorValue)
        {
            SubmitStockCheckNewCheck model = (SubmitStockCheckNewCheck)dnLib.Hash.Json2Class<SubmitStockCheckNewCheck>(BelratorValue);

            GetBusinessInReport BillbBps = new GetBusinessInReport();

            return dnLib.Hash.Class2Json<SubmitStockCheckNewCheckModel>(BillbBps.GetSubmitStockCheckNewCheck(model));
        }

        /// <summary>
        /// GetGoodsNumber names this web method, the business class built below and that class's
        /// own method. new GetGoodsNumber() creates the class because type positions ignore
        /// methods, and BillbBps.GetGoodsNumber then calls the business method, not this endpoint.
        /// </summary>
        [WebMethod(Description = "批次查询")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGoodsNumber(string BelratorValue)
        {
            GetGoodsNumberRootObject RootObject = (GetGoodsNumberRootObject)dnLib.Hash.Json2Class<GetGoodsNumberRootObject>(BelratorValue);

            GetGoodsNumber BillbBps = new GetGoodsNumber();

            return dnLib.Hash.Class2Json<GetGoodsNumberResponse>(BillbBps.GetGoodsNumber(RootObject));
        }

        /// <summary>
        /// Uses the same GetGoodsNumber business class as the batch lookup above, through
        /// GetBillPTypeCheckGoodsNumber, with its own request and reply types.
        /// </summary>
        [WebMethod(Description = "校验商品批次数据（7.9+）")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string BillPTypeCheckGoodsNumber(string BelratorValue)
        {
            BillPTypeCheckGoodsNumber model = (BillPTypeCheckGoodsNumber)dnLib.Hash.Json2Class<BillPTypeCheckGoodsNumber>(BelratorValue);

            GetGoodsNumber BillbBps = new GetGoodsNumber();

            return dnLib.Hash.Class2Json<BillPTypeCheckGoodsNumberModel>(BillbBps.GetBillPTypeCheckGoodsNumber(model));
        }

        /// <summary>
        /// This report and the detail report below reuse GetDispatchTeamUserBLL from the first
        /// endpoint, each with its own request model and root reply type.
        /// </summary>
        [WebMethod(Description = "获取业务员配送交账统计报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserDispatchAccountReport(string BelratorValue)
        {
            GetUserDispatchAccountReportModel model = (GetUserDispatchAccountReportModel)dnLib.Hash.Json2Class<GetUserDispatchAccountReportModel>(BelratorValue);

            GetDispatchTeamUserBLL BillbBps = new GetDispatchTeamUserBLL();

            return dnLib.Hash.Class2Json<GetUserDispatchAccountReportRootObject>(BillbBps.GetUserDispatchAccountReport(model));
        }

        /// <summary>
        /// The detail report differs from the summary report only in request type, reply type and
        /// business method, so either one can change without altering the other's wire format.
        /// </summary>
        [WebMethod(Description = "获取业务员配送交账明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserDispatchAccountDetailReport(string BelratorValue)
        {
            GetUserDispatchAccountDetailReportModel model = (GetUserDispatchAccountDetailReportModel)dnLib.Hash.Json2Class<GetUserDispatchAccountDetailReportModel>(BelratorValue);

            GetDispatchTeamUserBLL BillbBps = new GetDispatchTeamUserBLL();

            return dnLib.Hash.Class2Json<GetUserDispatchAccountDetailReportRootObject>(BillbBps.GetUserDispatchAccountDetailReport(model));
        }
    }
}
