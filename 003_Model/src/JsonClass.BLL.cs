using System.Collections.Generic;

namespace Model
{
    // Members of the request and reply models that the business layer (001_BLL) reads and sets.
    // The display plans read token as the edition and compid as the database (GraspBaseDataTypeID(compid, token, ...)),
    // and the commission/dispatch/price-password calls pick their edition by UsePassWord: each is the request's
    // EditionName or DbName under the name read, internal so the request carries it under one name.
    public partial class Belrator_FunctionHelpDescription
    {
        public string BusRoute { get; set; }
        public string CargoTrade { get; set; }
        public string LoginStaff { get; set; }
        public string TransferStaff { get; set; }
    }
    public partial class Belrator_PtypeCollectionEntity
    {
        public string FCollectName { get; set; }
        public string FCustomerCode { get; set; }
        public string ID { get; set; }
    }
    public partial class JsonClass
    {
        public partial class BackBTypeValidDisplayAgreementCountModel
        {
            public string clientcode { get; set; }
            public string clientname { get; set; }
            public string num { get; set; }
        }
        public partial class Belrator_LogModel
        {
            public string FullName { get; set; }
            public string LogContent { get; set; }
            public string LogModule { get; set; }
            public string LogMoudle { get; set; }
            public string LogRemark { get; set; }
            public string LogText { get; set; }
            public string SchemeID { get; set; }
            public string SchemeName { get; set; }
            public string ScmBillCode { get; set; }
            public string ScmBillID { get; set; }
            public string UserCode { get; set; }
            public string UserID { get; set; }
            public string UserName { get; set; }
        }
        public partial class BillGatherDataList
        {
            public string HTotalColumn { get; set; }
            public string HTotalShip { get; set; }
        }
        public partial class BillList
        {
            public string AfterShore { get; set; }
            public string ChareTotal { get; set; }
            public string LiquidatedDamages { get; set; }
            public string PreShore { get; set; }
            public string StorageTotal { get; set; }
            public string TraceTotal { get; set; }
        }
        public partial class BillPayList
        {
            public string PayAmount { get; set; }
        }
        public partial class BTypeBrandYSArApSumTotal
        {
            public string CurrencyName { get; set; }
        }
        public partial class BTypeBrandYSArApTotalDetail
        {
            public string CurrencyName { get; set; }
        }
        public partial class DispatchBill
        {
            public string AppType { get; set; }
            public string BillNumber { get; set; }
            public string CreateTime { get; set; }
            public string Data { get; set; }
            public string DataStatus { get; set; }
            public string EmpID { get; set; }
            public string EmpName { get; set; }
            public System.Guid FinalHashValue { get; set; }
            public string FormBarCode { get; set; }
            public string FormCode { get; set; }
            public string InputCode { get; set; }
            public string IsValid { get; set; }
            public string OtherData { get; set; }
            public string Products { get; set; }
            public string Remark { get; set; }
            public int SortNum { get; set; }
            public string Source { get; set; }
            public System.DateTime UpdateTime { get; set; }
        }
        public partial class DispatchData
        {
            public string BillNumber { get; set; }
            public string CreateTime { get; set; }
            public int SortNum { get; set; }
        }
        public partial class DispatchMessPublic
        {
            public string EditChName { get; set; }
            public string strCompId { get; set; }
            public string TASK_CODE { get; set; }
            public string userCode { get; set; }
            public string UserName { get; set; }
        }
        public partial class GetApprovedRootObject
        {
            public string currentpage { get; set; }
        }
        public partial class GetBatchPTypeStockQtyObject
        {
            public string ChackDate { get; set; }
            public string FQty { get; set; }
            public string FTotal { get; set; }
            public string KTypeID_ { get; set; }
            public string Month { get; set; }
            public string SKTypeID_ { get; set; }
            public string Year { get; set; }
            public string YearCount { get; set; }
        }
        public partial class GetBillListByQCodeModel
        {
            public string AppDoc { get; set; }
            public string userChineseName { get; set; }
            public string userCode { get; set; }
            public string userName { get; set; }
        }
        public partial class GetBillReportOfBillListObject
        {
            public string Busrep { get; set; }
            public string IsSelf { get; set; }
            public string Iwhid { get; set; }
        }
        public partial class GetBTypeAPARTotalObject
        {
            public string KTypeID { get; set; }
            public int KTypeRecID { get; set; }
        }
        public partial class GetBTypeBusinessReportObject
        {
            public string BillDate { get; set; }
            public string endBillDate { get; set; }
        }
        public partial class GetBTypeDaySaleModel
        {
            public string BTypeCode { get; set; }
            public string EndDate { get; set; }
            public string PageSize { get; set; }
            public string StartDate { get; set; }
            public string TypeCode { get; set; }
            public string TypeID { get; set; }
            public string UserCode { get; set; }
        }
        public partial class GetBTypeHasDataImageType
        {
            public string session { get; set; }
        }
        public partial class GetBTypeValidDisplayAgreementCountModel
        {
            public string clientcode { get; set; }
            public string[] clientcodes { get; set; }
            internal string compid { get { return DbName; } set { DbName = value; } }
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetBTypeVisitDetailData
        {
            public string BillDate { get; set; }
        }
        public partial class GetBTypeWaitBillGatherListModel
        {
            public string BillNumberID { get; set; }
            public string ISANALYSIS { get; set; }
        }
        public partial class GetBusinessTripDataObject
        {
            public string start { get; set; }
        }
        public partial class GetCheckFillBillListObject
        {
            public string PageIndex { get; set; }
        }
        public partial class GetCollectionTotalSumReportObj
        {
            public string BTypeCode { get; set; }
            public string GTypeCode { get; set; }
            public string IPCode { get; set; }
            public string PTypeName { get; set; }
            public string StartDate { get; set; }
            public string TypeCode { get; set; }
            public string TypeID { get; set; }
            public string UserCode { get; set; }
        }
        public partial class GetCommodityDisplayAgreementChargeBillDataModel
        {
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetCommodityDisplayAgreementChargeBodyDataModel
        {
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetCommodityDisplayAgreementDataModel
        {
            public string cdaid { get; set; }
            internal string compid { get { return DbName; } set { DbName = value; } }
            internal string token { get { return EditionName; } set { EditionName = value; } }
            public string userid { get; set; }
        }
        public partial class GetCommodityDisplayAgreementListModel
        {
            public string rowindex { get; set; }
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetCommodityDisplayPlanDataModel
        {
            internal string compid { get { return DbName; } set { DbName = value; } }
            public string cpid { get; set; }
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetCommodityDisplayPlanListModel
        {
            public string rowindex { get; set; }
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetDailyReport
        {
            public string BillDate { get; set; }
        }
        public partial class GetDaySalePTypeList
        {
            public string PageSize { get; set; }
        }
        public partial class GetDaySalePTypeListOutputDto
        {
            public string CounterSum { get; set; }
            public string DayTurnover { get; set; }
            /// <summary>The day's product rows, with the columns the sales query returns.</summary>
            public List<dynamic> DataList { get; set; }
        }
        public partial class GetDaySalePTypeUnitPriceDetailInputDto
        {
            public string PageSize { get; set; }
        }
        public partial class GetDispatchBillCourse
        {
            internal string UsePassWord { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetDispatchBillListModel
        {
            public string Ordid { get; set; }
            public string Phone { get; set; }
            public string userCode { get; set; }
        }
        public partial class GetDispatchBillStatusListModel
        {
            public string BillStatus { get; set; }
            public string Msg { get; set; }
            public string Ordid { get; set; }
            public string Page { get; set; }
            public string userCode { get; set; }
        }
        public partial class GetDispatchCarLoadBillListModel
        {
            public string userCode { get; set; }
        }
        public partial class GetDispatchGiveBackGoodsReportModel
        {
            public string Authority { get; set; }
        }
        public partial class GetDispatchGiveBackIndexModel
        {
            public string Authority { get; set; }
        }
        public partial class GetDispatchPerformanceReportModel
        {
            public string Authority { get; set; }
        }
        public partial class GetMyDailyReportOfOneDay
        {
            public string WorkformID { get; set; }
        }
        public partial class GetOrderReportOfBTypeObject
        {
            public string page { get; set; }
        }
        public partial class GetOrderReportOfETypeObject
        {
            public string page { get; set; }
        }
        public partial class GetOrderReportOfPTypeObject
        {
            public string page { get; set; }
        }
        public partial class GetPercentageReportInputDto
        {
            public string DigitCodes { get; set; }
            public string OrderBy { get; set; }
            public string OrderField { get; set; }
            public string PageIndex { get; set; }
            internal string UsePassWord { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class GetPercentageRuleDetailModel
        {
            public string ActionTime { get; set; }
            public string WorkerName { get; set; }
            public string WorkerSign { get; set; }
            public int RuleType { get; set; }
            public decimal Weight { get; set; }
            public string OtherType2 { get; set; }
            public decimal GoodQuantity { get; set; }
            public decimal SampleQuantity { get; set; }
            public decimal GoodsRateOne { get; set; }
            public decimal GoodsRateTwo { get; set; }
            public decimal GoodsRateThree { get; set; }
            public decimal SampleRateOne { get; set; }
            public decimal SampleRateTwo { get; set; }
            public decimal SampleRateThree { get; set; }
            public decimal RateOne { get; set; }
            public decimal RateTwo { get; set; }
            public decimal RateThree { get; set; }
            public decimal GoodsWeight { get; set; }
            public decimal SampleWeight { get; set; }
        }
        public partial class GetPersonDailyList
        {
            public string BillDate { get; set; }
        }
        public partial class GetPhotoListObject
        {
            public string CurPage { get; set; }
            public string DataBTypeChar { get; set; }
            public string DataSession { get; set; }
            public string PicType { get; set; }
            public string SearchCondition { get; set; }
            public string SearchKey { get; set; }
            public string session { get; set; }
            public string SysType { get; set; }
            public string UserCode { get; set; }
        }
        public partial class GetProcurementDetailObject
        {
            public string start { get; set; }
        }
        public partial class GetProcurementGoodsStatObject
        {
            public string start { get; set; }
        }
        public partial class GetProcurementSupplierStatObject
        {
            public string start { get; set; }
        }
        public partial class GetPTypeStockQtyObject
        {
            public string CargoID { get; set; }
            public string KTypeID_ { get; set; }
            public string KWTypeID { get; set; }
            public List<StockQtyPTypeList> PTypeQty { get; set; }
            public string SKTypeID_ { get; set; }
            public string YearCount { get; set; }
        }
        public partial class GetSaleBillDispatchData
        {
            public string AppType { get; set; }
            public string PageIndex { get; set; }
            public string RelateID { get; set; }
            public string SheetMode { get; set; }
            public string StorageID { get; set; }
        }
        public partial class GetStockCargoAreaReportObject
        {
            public string SalesManID { get; set; }
        }
        public partial class GetStoreDeliveryApplyOfBillListModel
        {
            public string Page { get; set; }
        }
        public partial class GetStoreDeliveryOfBillList
        {
            public string Page { get; set; }
        }
        public partial class GetTaskScheduleReportObject
        {
            public string cyclicdate { get; set; }
            public string dateDesc { get; set; }
            public string EndDate { get; set; }
            public string MonthNum { get; set; }
            public string Page { get; set; }
            public string strTitle { get; set; }
            public string userCode { get; set; }
        }
        public partial class GetUserDispatchAccountDetailReportModel
        {
            public string Authority { get; set; }
            public string City { get; set; }
            public string Company { get; set; }
            public string District { get; set; }
            public string Province { get; set; }
            public string UserName { get; set; }
            public string UserType { get; set; }
        }
        public partial class GetUserDispatchAccountReportModel
        {
            public string Authority { get; set; }
            public string City { get; set; }
            public string Company { get; set; }
            public string District { get; set; }
            public string Province { get; set; }
            public string UserName { get; set; }
            public string UserType { get; set; }
        }
        public partial class GetWorkerPercentageReportOutputDto
        {
            public string GoodsSumWeight { get; set; }
            public string JcSumWeight { get; set; }
            public string QualitySumWeight { get; set; }
            public List<WorkerPercentageReport> WorkerPercentageDetailsList { get; set; }
            public string YcSumWeight { get; set; }
        }
        public partial class LossCustomerReportObject
        {
            public string DAYS { get; set; }
        }
        public partial class OrderCallList
        {
            public string page { get; set; }
        }
        public partial class PBSGetObject
        {
            public string Pbint { get; set; }
            public string Pbstr { get; set; }
        }
        public partial class PtypeCollectionAddObject
        {
            public string CustomerCode { get; set; }
            public List<string> GetPhoneAddressBookList { get; set; }
        }
        public partial class PTypeRootObject
        {
            public string PTypes { get; set; }
            public string typeid { get; set; }
            public string username { get; set; }
        }
        public partial class SaleBillBelowMinSalePriceOfPasswordModel
        {
            internal string UsePassWord { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class SubmitBsGatheringModel
        {
            public string AppType { get; set; }
            public string EmpID { get; set; }
            public string Remark { get; set; }
            public string State { get; set; }
        }
        public partial class SubmitCommodityDisplayAgreementChargeBillModel
        {
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class SubmitCommodityDisplayAgreementInspectionBillModel
        {
            internal string token { get { return EditionName; } set { EditionName = value; } }
        }
        public partial class SubmitSaleBillDispatchCancel
        {
            public string AppType { get; set; }
        }
        public partial class SubmitSaleBillDispatchData
        {
            public string AppType { get; set; }
            public List<DispatchData> Data { get; set; }
            public string EmpID { get; set; }
            public string Mode { get; set; }
        }
        public partial class SubmitSaleBillDispatchGatheringData
        {
            public string AppType { get; set; }
            public string EmpID { get; set; }
            public System.DateTime GatheringTime { get; set; }
        }
        public partial class SubmitSignAnCommodityDisplayAgreementModel
        {
            public string atype { get; set; }
            internal string compid { get { return DbName; } set { DbName = value; } }
            public string cpid { get; set; }
            public string heightsize { get; set; }
            public string mac { get; set; }
            internal string token { get { return EditionName; } set { EditionName = value; } }
            public string widthsize { get; set; }
        }
        public partial class UserLimits
        {
            public string DBKey { get; set; }
            public string TClass { get; set; }
        }
        public partial class WorkerPercentageReport
        {
            public string CompleteDate { get; set; }
            public string GoodsWeightCount { get; set; }
            public string JcWeightCount { get; set; }
            public string OrderIndex { get; set; }
            public string QualityWeightCount { get; set; }
            public string WorkerId { get; set; }
            public string WorkerName { get; set; }
            public string YcWeightCount { get; set; }
        }
    }
    public partial class Web_Query
    {
        public partial class SubmitBSBillBackModel
        {
            public string AppType { get; set; }
            public string EmpID { get; set; }
            public string Remark { get; set; }
        }
    }
    public partial class WeChatModel
    {
        public partial class GetUserData
        {
            public string DataLimits { get; set; }
            public string EditionFunction { get; set; }
            public string EditionName { get; set; }
            public string LimitsName { get; set; }
            public string LoginName { get; set; }
            public string LoginSite { get; set; }
            public string LoginWord { get; set; }
        }
    }
}
