using System.Data;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Data calls of the phone web service's business objects that no edition implements: like the
    /// base's other such members, each reads the account set's stored procedure of its name.
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetDispatchBillList(GetDispatchBillListModel model) { return FirstTable(RunProcedure(model.DbName, "GetDispatchBillList", model)); }

        public virtual DataTable CarDispatchFinishBillList(CarDispatchFinishBillListModel model) { return FirstTable(RunProcedure(model.DbName, "CarDispatchFinishBillList", model)); }

        public virtual DataTable DispatchUserGetBill(DispatchUserGetBillObject model) { return FirstTable(RunProcedure(model.DbName, "DispatchUserGetBill", model)); }

        public virtual DataTable GetMoneyBillList(GetMoneyBillListModel model) { return FirstTable(RunProcedure(model.DbName, "GetMoneyBillList", model)); }
        public virtual DataTable GetMySubmitMoneyBillList(CostApprovalRequestModel model) { return FirstTable(RunProcedure(model.DbName, "GetMySubmitMoneyBillList", model)); }
        public virtual DataTable GetMyApprovalMoneyBillList(CostApprovalRequestModel model) { return FirstTable(RunProcedure(model.DbName, "GetMyApprovalMoneyBillList", model)); }
        public virtual DataTable GetUserKaoQinAuditBillList(GetUserKaoQinAuditBillListObject model) { return FirstTable(RunProcedure(model.DbName, "GetUserKaoQinAuditBillList", model)); }
        public virtual DataTable GetMySubmitWorkflowBillList(WorkflowRequestModel model) { return FirstTable(RunProcedure(model.DbName, "GetMySubmitWorkflowBillList", model)); }
        public virtual DataTable GetMyApprovalWorkflowBillList(WorkflowRequestModel model) { return FirstTable(RunProcedure(model.DbName, "GetMyApprovalWorkflowBillList", model)); }
        public virtual DataTable GetWorkflowBillStatus(BillStatusRequestModel model) { return FirstTable(RunProcedure(model.DbName, "GetWorkflowBillStatus", model)); }
        public virtual DataTable GetManufactureTaskBillQueryOfBillList(GetManufactureTaskBillQueryOfBillList model) { return FirstTable(RunProcedure(model.DbName, "GetManufactureTaskBillQueryOfBillList", model)); }
        public virtual DataTable SubmitPickBillDataByGraspGM(SubmitPickBillDataByGraspGM model) { return FirstTable(RunProcedure(model.DbName, "SubmitPickBillDataByGraspGM", model)); }
        public virtual DataTable SubmitCompletionBillDataByGraspGM(SubmitCompletionBillDataByGraspGM model) { return FirstTable(RunProcedure(model.DbName, "SubmitCompletionBillDataByGraspGM", model)); }
        public virtual DataTable GetBossReport_NEW(GetBossOneReport model) { return FirstTable(RunProcedure(model.DbName, "GetBossReport_NEW", model)); }
        public virtual DataTable GetCustomerVisitReportByUser(GetCustomerVisitReportModel model) { return FirstTable(RunProcedure(model.DbName, "GetCustomerVisitReportByUser", model)); }
        public virtual DataTable GetOrderDesignDetByUserIdAndMonth(GetEmpVisitDataRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetOrderDesignDetByUserIdAndMonth", model)); }
        public virtual DataTable GetBTypeImageList(LookBtypeImageRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetBTypeImageList", model)); }
        public virtual DataTable GetStatsBoardOfInstantSumReports(GetStatsBoardOfInstantSumReportsObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfInstantSumReports", model)); }
        public virtual DataTable GetStatsBoardOfARAPTotalReport(GetStatsBoardOfInstantSumReportsObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfARAPTotalReport", model)); }
        public virtual DataTable GetStatsBoardOfBTypeSaleTopReport(GetStatsBoardOfInstantSumReportsObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfBTypeSaleTopReport", model)); }
        public virtual DataTable GetStatsBoardOfBuyReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfBuyReport", model)); }
        public virtual DataTable GetStatsBoardOfBuyTrendReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfBuyTrendReport", model)); }
        public virtual DataTable GetStatsBoardOfSaleReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfSaleReport", model)); }
        public virtual DataTable GetStatsBoardOfSaleTrendReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfSaleTrendReport", model)); }
        public virtual DataTable GetStatsBoardOfPTypeSaleTopReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfPTypeSaleTopReport", model)); }
        public virtual DataTable GetStatsBoardOfLossCustomerReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfLossCustomerReport", model)); }
        public virtual DataTable GetStatsBoardOfSaleDataReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfSaleDataReport", model)); }
        public virtual DataTable GetStatsBoardOfBusinessAccountReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfBusinessAccountReport", model)); }
        public virtual DataTable GetStatsBoardOfETypeSaleReport(GetStatsBoardOfBuyReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfETypeSaleReport", model)); }
        public virtual DataTable GetStatsBoardOfETypeVisitReport(GetStatsBoardOfETypeVistReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetStatsBoardOfETypeVisitReport", model)); }
        public virtual DataTable GetDifDloadInfoByPType(GetDifDloadInfoByPTypeObject model) { return FirstTable(RunProcedure(model.DbName, "GetDifDloadInfoByPType", model)); }
        public virtual DataTable GetDifDloadInfoByBType(GetDifDloadInfoByBTypeObject model) { return FirstTable(RunProcedure(model.DbName, "GetDifDloadInfoByBType", model)); }
        public virtual DataTable GetBTypeHideConfigDetail(GetBTypeHideConfigDetailModel model) { return FirstTable(RunProcedure(model.DbName, "GetBTypeHideConfigDetail", model)); }
        public virtual DataTable GetATypeTotalReport(GetATypeTotalReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetATypeTotalReport", model)); }
        public virtual DataTable GetATypeDetailTotalReport(GetATypeTotalDetailReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetATypeDetailTotalReport", model)); }
        public virtual DataTable GetPTypeHistorySaleReport(GetPTypeHistorySaleReportObject model) { return FirstTable(RunProcedure(model.DbName, "GetPTypeHistorySaleReport", model)); }
        public virtual DataTable BillSubmitGraspCloudPrint(BillSubmitGraspCloudPrintModel.Root model) { return FirstTable(RunProcedure(model.DbName, "BillSubmitGraspCloudPrint", model)); }
        public virtual DataTable GetUserCloudPrintTeamPrinterList(GetUserCloudPrintTeamPrinterListObj model) { return FirstTable(RunProcedure(model.DbName, "GetUserCloudPrintTeamPrinterList", model)); }
        public virtual DataTable GetSaleAllReport(GetPTypeSaleReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetSaleAllReport", model)); }
        public virtual DataTable GetSaleEmployeeAllReport(GetEmployeeSaleReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetSaleEmployeeAllReport", model)); }
        public virtual DataTable GetSaleDPTAllReport(GetPTypeSaleReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetSaleDPTAllReport", model)); }
        public virtual DataTable BillSubmitOfInventoryControl(BillSubmitOfInventoryControlObject model) { return FirstTable(RunProcedure(model.DbName, "BillSubmitOfInventoryControl", model)); }
        public virtual bool SubmitAuditUserKaoQinAuditBill(SubmitAuditUserKaoQinAuditBillObject model) { return FirstTable(RunProcedure(model.DbName, "SubmitAuditUserKaoQinAuditBill", model)).Rows.Count > 0; }
        public virtual DataTable GetCostReport(GetCostReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetCostReport", model)); }
        public virtual DataTable VipCardRecharge(string DbName, object recharge) { return FirstTable(RunProcedure(DbName, "VipCardRecharge", recharge)); }
        public virtual DataTable GetBSignList(string DbName, int BTypeID, int PagedCount, int PageIndex, int YfMethod) { return FirstTable(RunProcedure(DbName, "GetBSignList", new { BTypeID, PagedCount, PageIndex, YfMethod })); }
        public virtual DataTable GetVisit(string DbName, string LoginName) { return FirstTable(RunProcedure(DbName, "GetVisit", new { LoginName })); }
        public virtual DataTable GetDispatchShareUrl(GetDispatchShareUrlObject model) { return FirstTable(RunProcedure(model.DbName, "GetDispatchShareUrl", model)); }
        public virtual DataTable GetComNotice(GetComNoticeRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetComNotice", model)); }
        public virtual bool NoticeRead(NoticeRead model) { return FirstTable(RunProcedure(model.DbName, "NoticeRead", model)).Rows.Count > 0; }
        public virtual DataTable GetNoticeMessageCount(GetNoticeMessageCount model) { return FirstTable(RunProcedure(model.DbName, "GetNoticeMessageCount", model)); }
        public virtual bool UploadUserPortrayal(UploadUserPortrayalObject model) { return FirstTable(RunProcedure(model.DbName, "UploadUserPortrayal", model)).Rows.Count > 0; }

        /// <summary>The edition named EditionName (the print-upload web method's name for the factory).</summary>
        public static BasePhoneInterface CreateInstance(string EditionName) { return GetPhoneInterface(EditionName); }

        /// <summary>Marks the uploaded print bill as taken over in the account set.</summary>
        public virtual void UpLoadBill(string DbName, string BillNumberID, string BillCode) { RunProcedure(DbName, "UpLoadBill", new { BillNumberID, BillCode }); }
        public virtual DataTable GetBTypeAPTotalLinearReport(GetBTypeAPTotalLinearReportRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetBTypeAPTotalLinearReport", model)); }
    }
}
