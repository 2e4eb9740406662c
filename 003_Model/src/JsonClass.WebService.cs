using System;
using System.Collections.Generic;

namespace Model
{
    // Members of the request and reply models that the phone web service (004_EVTAVIA AndroidWebSevice) reads and sets.
    // An internal member is another spelling of a request field and holds its value: JSON and form binding see one name.
    public partial class MyCustomerCommunicate
    {
        public string AddID { get; set; }
        public System.DateTime AddTime { get; set; }
        public string BusinessContent { get; set; }
        public string Communication { get; set; }
        public string CustomerID { get; set; }
    }
    public partial class MyCustomerNetwork
    {
        public string AddID { get; set; }
        public string AddRess { get; set; }
        public string BusinessType { get; set; }
        public string Bussiness { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string DetailAddress { get; set; }
        public string IMEI { get; set; }
        public string PhoneType { get; set; }
        public string Province { get; set; }
        public string county { get; set; }
    }
    public partial class Pigeon
    {
        public string Bindid { get; set; }
        public string CreateTime { get; set; }
        public string Imei { get; set; }
        public string Lang { get; set; }
        public string Phone { get; set; }
        public string Types { get; set; }
        public long UserId { get; set; }
        public string Version { get; set; }
    }
    public partial class UploadImage
    {
        public string BillInfo { get; set; }
        public string CreateTime { get; set; }
        public string DjUserAttch { get; set; }
        public string ImgName { get; set; }
        public string Logintoken { get; set; }
        public string Srctype { get; set; }
        public string Yhmoney { get; set; }
        public string Yhnum { get; set; }
    }
    public partial class UploadImage_list
    {
        public string BillId { get; set; }
        public string BillPages { get; set; }
        public string BillPaixu { get; set; }
        public string BillTuxing { get; set; }
        public string DocBase64 { get; set; }
        public string Logintoken { get; set; }
    }
    public partial class JsonClass
    {
        public partial class BTypeARAPTotalBalance
        {
            public string BTypeID { get; set; }
            public string BillTimeBegin { get; set; }
            public string BillTimeEnd { get; set; }
            public string BillType { get; set; }
            public string UserID { get; set; }
        }
        public partial class BTypeBrandYSArApSumTotal
        {
            public string UseType { get; set; }
            public string UserID { get; set; }
        }
        public partial class BTypeBrandYSArApTotalDetail
        {
            public string UseType { get; set; }
            public string UserID { get; set; }
        }
        public partial class BTypeBrandYSTotal
        {
            public string UseType { get; set; }
            public string UserID { get; set; }
        }
        public partial class BaiFangCountRootObject
        {
            public string BranchId { get; set; }
            public string NextNameType { get; set; }
            public string TimeEnd { get; set; }
            public string TimeStar { get; set; }
            public string USERID { get; set; }
            public string UserName { get; set; }
        }
        public partial class BaiFangRootObject
        {
            public string AddTime { get; set; }
            public string CustomerID { get; set; }
            public string DbEditon { get; set; }
            public string EMLoginName { get; set; }
            public string LogID { get; set; }
            public string Month { get; set; }
            public string SellID { get; set; }
            public string Year { get; set; }
        }
        public partial class Belrator_UserObject
        {
            public string MobileCode { get; set; }
            public string UserID { get; set; }
            public string UserName { get; set; }
        }
        public partial class ColligateBillSplitDataModel
        {
            public int EnterValue { get; set; }
            public string Type { get; set; }
        }
        public partial class ColligateSaleDlyAccount
        {
            public string EnterValue { get; set; }
            public string ProjectCode { get; set; }
            public string ProjectName { get; set; }
            public string TodayProductSum { get; set; }
        }
        public partial class DispatchBill
        {
            public string Dis { get; set; }
            public string ShopID { get; set; }
        }
        public partial class EmpSaleCollectionReportModel
        {
            public string MobileCode { get; set; }
        }
        public partial class FinishBTypeNoteRootObject
        {
            public string BTypeNoteID { get; set; }
            public string DbEditon { get; set; }
            public string YwMethod { get; set; }
        }
        public partial class GetATypeTotalDetailReportRootObject
        {
            public string AgentID { get; set; }
            public string PW { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetATypeTotalReportRootObject
        {
            public string AgentID { get; set; }
            public string PW { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetApprovedRootObject
        {
            public string accid { get; set; }
        }
        public partial class GetAuditBillQty
        {
            public string accid { get; set; }
        }
        public partial class GetBTypeAPTotalLinearReportRootObject
        {
            public string UserName { get; set; }
        }
        public partial class GetBTypeAPTotalReportRootObject
        {
            public string UserName { get; set; }
        }
        public partial class GetBTypeDaySaleModel
        {
            public string Type_ { get; set; }
        }
        public partial class GetBTypeVisitListRootObject
        {
            public string BTypeID { get; set; }
            public string DbEditon { get; set; }
            public string PageIndex { get; set; }
            public string PagedCount { get; set; }
            public string YfMethod { get; set; }
        }
        public partial class GetBatchPTypeStockQtyObject
        {
            public string BatchPTypeStockQtyType { get; set; }
            public string LoginName { get; set; }
        }
        public partial class GetBillCodeModel
        {
            public string UseType { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetBillLookFujinObject
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string Page { get; set; }
        }
        public partial class GetBillTypeObject
        {
            public string BusType { get; set; }
            public string LVersionNumber { get; set; }
            public string MobileCode { get; set; }
            public string UserID { get; set; }
            public string VchType { get; set; }
        }
        public partial class GetBossOneReport
        {
            public string CompanyCode { get; set; }
            public string SessionID { get; set; }
        }
        public partial class GetComNoticeRootObject
        {
            public string accid { get; set; }
        }
        public partial class GetCostReportRootObject
        {
            public string Password { get; set; }
            public string UserCode { get; set; }
        }
        public partial class GetDateTime
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
        }
        public partial class GetDaySalePTypeList
        {
            public string menuCode { get; set; }
        }
        public partial class GetDifDloadInfoByBTypeObject
        {
            public string CompanyCode { get; set; }
            public string SessionID { get; set; }
        }
        public partial class GetDifDloadInfoByPTypeObject
        {
            public string CompanyCode { get; set; }
            public string SessionID { get; set; }
        }
        public partial class GetDispatchBillDetailObject
        {
            public string Dis { get; set; }
            public string ShopID { get; set; }
        }
        public partial class GetDocumentClass
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string Page { get; set; }
        }
        public partial class GetDocuments
        {
            public string DefaultClass { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string Name { get; set; }
            public string Page { get; set; }
        }
        public partial class GetEmployeeSaleReportRootObject
        {
            public string AgentID { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetPTypeHistorySaleReportObject
        {
            public string AgentID { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetPTypeImageRootListObject
        {
            public string AgentID { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetPTypeInfoListObject
        {
            public string MobileCode { get; set; }
        }
        public partial class GetPTypeSaleReportRootObject
        {
            public string AgentID { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetPTypeStockQtyObject
        {
            public string BatchPTypeStockQtyType { get; set; }
            public string LoginName { get; set; }
        }
        public partial class GetPTypeUnitListObject
        {
            public string LVersionNumber { get; set; }
            public string MobileCode { get; set; }
            internal string PtypeId { get { return PTypeID; } set { PTypeID = value; } }
        }
        public partial class GetPhotoListObject
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
        }
        public partial class GetProcurementDetailObject
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
        }
        public partial class GetProcurementGoodsStatObject
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
        }
        public partial class GetProcurementSupplierStatObject
        {
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
        }
        public partial class GetReceivableListReportRootObject
        {
            public string UserName { get; set; }
        }
        public partial class GetReportFormPushObject
        {
            public string LVersionNumber { get; set; }
            public string MobileCode { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetSaleDetailReportRootObject
        {
            public string AgentID { get; set; }
            public string UserID { get; set; }
        }
        public partial class GetSignTotalDataObject
        {
            public string EndAddTime { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string NameOrWeiChat { get; set; }
            public string Page { get; set; }
            public string StartAddTime { get; set; }
            public string UsersId { get; set; }
        }
        public partial class GetStatsBoardOfBuyReportObject
        {
            public string CompanyCode { get; set; }
            public string SessionID { get; set; }
        }
        public partial class GetStatsBoardOfInstantSumReportsObject
        {
            public string CompanyCode { get; set; }
            public string SessionID { get; set; }
        }
        public partial class GetStockARTotalReport
        {
            public string Digest { get; set; }
            public string DomainCode { get; set; }
            public string GroupName { get; set; }
            public string sysflag { get; set; }
        }
        public partial class GetStockAreaReportRootObject
        {
            public string BarCode_sn { get; set; }
            public string BetweenZero { get; set; }
            public string BranchId { get; set; }
            public string CPortionedName { get; set; }
            public string CargoName { get; set; }
            public string Cooperation { get; set; }
            public string Digest { get; set; }
            public string DomainCode { get; set; }
            public string GroupName { get; set; }
            public string IfEqualZero { get; set; }
            public string IfGreaterZero { get; set; }
            public string IfLessZero { get; set; }
            public string MinAccount { get; set; }
            public string PTypeBatch { get; set; }
            public string PTypeId { get; set; }
            public string PTypeName { get; set; }
            public string PTypeProperty { get; set; }
            public string PageIndex { get; set; }
            public string PageSize { get; set; }
            public string PrescriptionNumber { get; set; }
            public string Specs { get; set; }
            public string StorageName { get; set; }
            public string Tajing_status { get; set; }
            public string TypeFullName { get; set; }
            public string UserName { get; set; }
            public string WarehouseCode { get; set; }
            public string customerId { get; set; }
            public string sysflag { get; set; }
        }
        public partial class GetStockDetailReportRootObject
        {
            public string Digest { get; set; }
            public string sysflag { get; set; }
        }
        public partial class GetStockReportRootObject
        {
            public string BeginDate { get; set; }
            public string BusinessType { get; set; }
            public string Digest { get; set; }
            public string DomainCode { get; set; }
            public string EndDate { get; set; }
            public string GroupName { get; set; }
            public string MinAccount { get; set; }
            public string WarehouseCode { get; set; }
            public string innerflag { get; set; }
            public string sysflag { get; set; }
        }
        public partial class GetUserKaoQinList
        {
            public string DeviceID { get; set; }
            public string Imei { get; set; }
            public string Lang { get; set; }
            public string Month { get; set; }
            public string Phone { get; set; }
            public string UserCode { get; set; }
            public string UserId { get; set; }
            public string Version { get; set; }
            public string Year { get; set; }
        }
        public partial class GetUserKaoQinState
        {
            public string Imei { get; set; }
            public string Password { get; set; }
            public string UserCode { get; set; }
            public string UserId { get; set; }
        }
        public partial class GetXNStockAreaReport
        {
            public string UserName { get; set; }
        }
        public partial class GetXNStockReportRootObject
        {
            public string UserName { get; set; }
        }
        public partial class GraspBillFile
        {
            public string BillNumber { get; set; }
            public string FileName { get; set; }
            public string FilePath { get; set; }
            public string FileType { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            /// <summary>The user's id: encrypted text from the phone, its decrypted number once the service has read it.</summary>
            public object UsersId { get; set; }
        }
        public partial class GraspBillFileList
        {
            public string BillNumber { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            /// <summary>The user's id: encrypted text from the phone, its decrypted number once the service has read it.</summary>
            public object UsersId { get; set; }
        }
        public partial class GraspBillRedAccountModel
        {
            public string LocalIP { get; set; }
            public string LocalSign { get; set; }
            public string UseType { get; set; }
        }
        public partial class InsertBTypeNoteRootObject
        {
            public string BelratorValue { get; set; }
            public string DbEditon { get; set; }
            public string Token { get; set; }
        }
        public partial class LogUpdatePwdRootObject
        {
            public string AddTime { get; set; }
            public string AgainPwd { get; set; }
            public string LogID { get; set; }
            public string NewPwd { get; set; }
            public string OldPwd { get; set; }
        }
        public partial class LoginRootObject
        {
            public string Lang { get; set; }
            /// <summary>The request's password (JSON matches names without case): the same value as PassWord, which the login check hands on.</summary>
            internal string Password { get { return PassWord; } set { PassWord = value; } }
            public string UserCode { get; set; }
        }
        public partial class MyCustomerCommunicateRootObject
        {
            public string AddTime { get; set; }
            public string BusinessContent { get; set; }
            public string Communication { get; set; }
            public string CustomerID { get; set; }
            public string LogID { get; set; }
        }
        public partial class MyCustomerNetworkRootObject
        {
            public string AddTime { get; set; }
            public string BusinessType { get; set; }
            public string Bussiness { get; set; }
            public string City { get; set; }
            public string Country { get; set; }
            public string DetailAddress { get; set; }
            public string IMEI { get; set; }
            public string LogID { get; set; }
            public string PhoneType { get; set; }
            public string Province { get; set; }
            public string county { get; set; }
        }
        public partial class PhotoReply
        {
            public string ImageID { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Remark { get; set; }
            public string Remark1 { get; set; }
            public string ReplyType { get; set; }
            public string UsersId { get; set; }
            internal string content { get { return Content; } set { Content = value; } }
        }
        public partial class PhotoReplyList
        {
            public string ImageID { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string Page { get; set; }
            public string ReplyType { get; set; }
        }
        public partial class PigeonRootObject
        {
            public string Bindid { get; set; }
            public string Imei { get; set; }
            public string Lang { get; set; }
            public string Password { get; set; }
            public string Phone { get; set; }
            public string Types { get; set; }
            public string UserCode { get; set; }
            public long? UserId { get; set; }
            public string Version { get; set; }
        }
        public partial class ReportDaySumObject
        {
            public string EdDate { get; set; }
            public string MobileCode { get; set; }
            public string StDate { get; set; }
            public string UserID { get; set; }
        }
        public partial class ReturnList
        {
            public string Error { get; set; }
            public string Message { get; set; }
            public string Msg { get; set; }
            public string ResponseDescribe { get; set; }
            public string Result { get; set; }
            public System.Net.HttpStatusCode State { get; set; }
        }
        public partial class RootObject
        {
            public string DomainCode { get; set; }
            public string sysflag { get; set; }
        }
        public partial class ServerTime
        {
            public string Time { get; set; }
        }
        public partial class SubmitExchangePrizeBillObject
        {
            public string BillCode { get; set; }
            public string SubmitDeviceToken { get; set; }
            public string TranType { get; set; }
        }
        public partial class SubmitKaoQinSay
        {
            public string DeviceID { get; set; }
            public string Imei { get; set; }
            public string Lang { get; set; }
            public string Password { get; set; }
            public string Phone { get; set; }
            public string Signed { get; set; }
            public string Signing { get; set; }
            public string UserCode { get; set; }
            public string UserId { get; set; }
            public string Version { get; set; }
        }
        public partial class SubmitMoneyBillModel
        {
            public string BillJson { get; set; }
            public string LVersionNumber { get; set; }
            public string MobileCode { get; set; }
            public string UserID { get; set; }
        }
        public partial class SubmitUserKaoQin
        {
            public string DeviceID { get; set; }
            public string FrmWhere { get; set; }
            public string Img1 { get; set; }
            public string Img2 { get; set; }
            public string Img3 { get; set; }
            public string ImgDay { get; set; }
            public string IsSSS { get; set; }
            public string Lang { get; set; }
            public string NoAddress { get; set; }
            public string Password { get; set; }
            public string Phone { get; set; }
            public string UserCode { get; set; }
            public string UserId { get; set; }
            public string Version { get; set; }
        }
        public partial class TestVersionOfETypeObject
        {
            public string VersionId { get; set; }
        }
        public partial class UpdateWltDatabaseRootObject
        {
            public string AgentID { get; set; }
            public string AppliContext { get; set; }
            public string BriefName { get; set; }
        }
        public partial class UploadImageBillindexList
        {
            internal string billid { get { return Billid; } set { Billid = value; } }
            public string pages { get; set; }
            public string paixu { get; set; }
            public string tablename { get; set; }
            public string tuxing { get; set; }
        }
        public partial class UploadImageRootObject
        {
            public List<UploadImageBillindexList> BillIndexList { get; set; }
            public string accid { get; set; }
            public string syid { get; set; }
        }
        public partial class VipCardConsumptionObject
        {
            public string EndAddTime { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string Page { get; set; }
            public string StartAddTime { get; set; }
            public string Stype { get; set; }
            public string UsersId { get; set; }
            public string VipCard { get; set; }
        }
        public partial class VipCardRechargeObject
        {
            public string EndAddTime { get; set; }
            public string IsToken { get; set; }
            public string IsTokenContent { get; set; }
            public string Limit { get; set; }
            public string Page { get; set; }
            public string StartAddTime { get; set; }
            public string Stype { get; set; }
            public string UsersId { get; set; }
            public string VipCard { get; set; }
        }
        public partial class VipCardRechargeoObject
        {
            public string BTypeID { get; set; }
            public string ClassCode { get; set; }
            public string DbEditon { get; set; }
            public string DepartmentCode { get; set; }
            public string EmployeeCode { get; set; }
            public string ManualNumber { get; set; }
            public string PayMethodID { get; set; }
            public string RechargeRemark { get; set; }
            public string ReckonTime { get; set; }
            public string VipCardCode { get; set; }
            public string WithChange { get; set; }
        }
        public partial class ZtUniqueRootObject
        {
            public string accid { get; set; }
            public string syid { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class Successs
        {
            public string code { get; set; }
        }
        public partial class AddDailyRootObject
        {
            public DailyRequest daily { get; set; }
        }
        public partial class AddPlanRootObject
        {
            public PlanRequest plan { get; set; }
        }
        public partial class BillHeadGetPTypeBySerialRootObject
        {
            public BillHeadGetPTypeBySerialValue BelratorValue { get; set; }
        }
        public partial class GetAnditsRootObject
        {
            public GetAnditsValue BelratorValue { get; set; }
        }
        public partial class GetApprovedRootObject
        {
            public AccountSetUser user { get; set; }
        }
        public partial class GetAuditBillQty
        {
            public AccountSetUser user { get; set; }
        }
        public partial class GetBtypeLastSign
        {
            public GetBtypeLastSignValue BelratorValue { get; set; }
        }
        public partial class GetComNoticeRootObject
        {
            public AccountSetUser user { get; set; }
        }
        public partial class GetGoodsNumberTrackRootObject
        {
            public GetGoodsNumberTrackValue BelratorValue { get; set; }
        }
        public partial class GetPlanRootObject
        {
            public PlanRequest plan { get; set; }
        }
        public partial class GetPriceTrackOnLineRootObject
        {
            public GetPriceTrackOnLineValue BelratorValue { get; set; }
        }
        public partial class GetSerialStockRootObject
        {
            public GetSerialStockValue BelratorValue { get; set; }
        }
        public partial class GetVipCardRootObject
        {
            public GetVipCardValue BelratorValue { get; set; }
        }
        public partial class SubmitAutoSignByOffLineObject
        {
            public SubmitAutoSignByOffLineValue BelratorValue { get; set; }
        }
        public partial class SubmitExchangePrizeBillObject
        {
            public ExchangePrizeUser data { get; set; }
        }
        public partial class TodayDataaRootObject
        {
            public TokenUser mjname { get; set; }
        }
        public partial class UploadImageRootObject
        {
            public UploadImageRow row { get; set; }
        }
        public partial class ZtUniqueRootObject
        {
            public AccountSetUser user { get; set; }
        }
        public class AccountSetUser
        {
            public string accid { get; set; }
        }
        public class BillHeadGetPTypeBySerialValue
        {
            public string SerialNumber { get; set; }
        }
        public class DailyRequest
        {
            public string Content { get; set; }
            public string Contract { get; set; }
            public string Fileid { get; set; }
            public string Industry { get; set; }
            public string PartnerName { get; set; }
            public string Partnercontact { get; set; }
            public string Productclass { get; set; }
            public string Questionnaire { get; set; }
            public string Region { get; set; }
            public string Remark { get; set; }
            public string Smallid { get; set; }
            public string Title { get; set; }
            public string Token { get; set; }
            public string UpId { get; set; }
            public string Userid { get; set; }
            public string Username { get; set; }
            public string isPoll { get; set; }
        }
        public class ExchangePrizeUser
        {
            public string UserNick { get; set; }
        }
        public class GetAnditsValue
        {
            public string BillNumber { get; set; }
            public string IsCurrent { get; set; }
            public string Number { get; set; }
            public string RowsCount { get; set; }
        }
        public class GetBtypeLastSignValue
        {
            public int BTypeID { get; set; }
            public string BillNumber { get; set; }
            public string PageIndex { get; set; }
            public string UserSign { get; set; }
        }
        public class GetGoodsNumberTrackValue
        {
            public string BTypeName { get; set; }
            public string BillDate1 { get; set; }
            public string BillDate2 { get; set; }
            public string BillNumber { get; set; }
            public string GNumber { get; set; }
            public string Number { get; set; }
            public string PTypeName { get; set; }
            public string RowsCount { get; set; }
            public string StockID { get; set; }
        }
        public class GetPriceTrackOnLineValue
        {
            public string PTypeID { get; set; }
        }
        public class GetSerialStockValue
        {
            public string BillNumber { get; set; }
            public string IsCurrent { get; set; }
            public string Number { get; set; }
            public string PTypeID { get; set; }
            public string RowsCount { get; set; }
            public string StockID { get; set; }
        }
        public class GetVipCardValue
        {
            public string BestTime1 { get; set; }
            public string BestTime2 { get; set; }
            public string BillTime1 { get; set; }
            public string BillTime2 { get; set; }
            public string CardNumber { get; set; }
            public string CardTypeID { get; set; }
            public string CreateTime1 { get; set; }
            public string CreateTime2 { get; set; }
            public string Number { get; set; }
            public string RowsCount { get; set; }
            public string Score1 { get; set; }
            public string Score2 { get; set; }
        }
        public class PlanRequest
        {
            public string Content { get; set; }
            public string Fileid { get; set; }
            public string Loginname { get; set; }
            public string Planname { get; set; }
            public string Remark { get; set; }
            public string Smallid { get; set; }
            public string Token { get; set; }
            public string UpId { get; set; }
            public string Userid { get; set; }
            public string Userkc { get; set; }
            public string Userkc2 { get; set; }
            public string Username { get; set; }
        }
        public class SubmitAutoSignByOffLineValue
        {
            public string UserSign { get; set; }
        }
        public class TokenUser
        {
            public string Token { get; set; }
            public string Userid { get; set; }
        }
        public class UploadImageRow
        {
            public string billinfo { get; set; }
            public string devicetoken { get; set; }
            public string djuserattch { get; set; }
            public string imgpath { get; set; }
            public string pzimg { get; set; }
            public string srctype { get; set; }
            public string usertoken { get; set; }
            public string yhmoney { get; set; }
            public string yhnum { get; set; }
        }
    }
}
