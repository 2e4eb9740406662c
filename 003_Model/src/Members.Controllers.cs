using System;
using System.Collections.Generic;
using System.Data;

namespace Model
{
    // Members the web management controllers (004_EVTAVIA/src/Controllers) read and set on these models.
    // An internal member is another spelling of a request field and holds its value: form binding sees one name.
    public partial class Web_Query
    {
        public partial class CallPlanningExcelDataModel
        {
            public string ApprovalStatus { get; set; }
            public string ClientReminder { get; set; }
            public string DistributorNo { get; set; }
            public string Operator { get; set; }
            public string StartDate { get; set; }
            public string Supervisor { get; set; }
        }
        public partial class CheckDispatchBillInfo
        {
            public string Amount { get; set; }
            public string BelratorZENMEFENBillIndex { get; set; }
            public string BillDate { get; set; }
            public string BillID { get; set; }
            public string BillState { get; set; }
            public string CarNo { get; set; }
            public string CarNumber { get; set; }
            public string ClassID { get; set; }
            public string DispatchNo { get; set; }
            public string DriverID { get; set; }
            public string FaBuGUID { get; set; }
            public string ItemCode { get; set; }
            public string Operator { get; set; }
            public string Procedure { get; set; }
            public string QueDingIDUID { get; set; }
            public string SerialNo { get; set; }
            public string Storehouse { get; set; }
            public string Systemdate { get; set; }
            public string TiaoMa { get; set; }
            public string VcBillDate { get; set; }
            public string VcBillNumber { get; set; }
            public string VcDispatchId { get; set; }
            public string WlCompanyCode { get; set; }
            public string WltUID { get; set; }
            public string vcContracter { get; set; }
            public string vcItemCode { get; set; }
            public string vcPlanID { get; set; }
        }
        public partial class CheckedDispatchBillModel
        {
            public string Bill_CUSTOMS { get; set; }
            public string Bill_CY { get; set; }
            public string Bill_Key { get; set; }
            public string Container_Nbr { get; set; }
            public string Customs_Net_Key { get; set; }
            public string DispatchBillNo { get; set; }
            public string ERP_CreateDateTimes { get; set; }
        }
        public partial class CompleteDispatchBillModel
        {
            public string id { get; set; }
            public string purchaseSaleStreamId { get; set; }
            public string vDispatchDriver { get; set; }
            public string vDispatchDriverPhone { get; set; }
            public string vDispatchMatch { get; set; }
            public string vFirstPutPoint { get; set; }
            public string vLogSrc { get; set; }
            public string vMeasureMode { get; set; }
            public string vRemark { get; set; }
        }
        public partial class CompleteDispatchCarLoadModel
        {
            public string CarNumber { get; set; }
        }
        public partial class CustomerLineBtype
        {
            public string Bname_Lk { get; set; }
            public string lodeguid { get; set; }
        }
        public partial class CustomerLineLode
        {
            public string GridBtypeIntID { get; set; }
            public int? Rows { get; set; }
            public string Stime { get; set; }
            public string customercode { get; set; }
        }
        public partial class CustomerLineUser
        {
            public string Name_Lk { get; set; }
            public int? Rows { get; set; }
        }
        public partial class DeleteCustomerLineLodeModel
        {
            public string lode { get; set; }
        }
        public partial class GetAddDispatchUserListModel
        {
            public int PageIndex { get; set; }
            public string SearchKey { get; set; }
        }
        public partial class GetBelratorZenmefenRightListModel
        {
            public string KeyWord { get; set; }
            public int pageCount { get; set; }
            public int pageIndex { get; set; }
        }
        public partial class GetBtypeDataForCallPlanningModel
        {
            public string GridBtypeIntID { get; set; }
            public string GridLadID { get; set; }
        }
        public partial class GetCallPlanningDataModel
        {
            public string GridBtypeIntID { get; set; }
            public string GridLadID { get; set; }
            public string Rows { get; set; }
        }
        public partial class GetCallPlanningDataReturnModel
        {
            public System.Data.DataTable BasicData { get; set; }
            public string Error { get; set; }
            public int Total { get; set; }
            public System.Data.DataTable Wldt { get; set; }
            public int Zdkh { get; set; }
            public int c { get; set; }
        }
        public partial class GetCarInfoForDispatchModel
        {
            public string CarNumberRegion { get; set; }
            public string StrWhere { get; set; }
        }
        public partial class GetCheckTableDataModel
        {
            public string CheckTableId { get; set; }
            public string ReceiverCityCode { get; set; }
            public string ReceiverCountyCode { get; set; }
            public string ReceiverProvinceCode { get; set; }
            public string UserId { get; set; }
        }
        public partial class GetCusSignBillDataModel
        {
            public string ReceiverCityCode { get; set; }
            public string ReceiverCountyCode { get; set; }
            public string ReceiverProvinceCode { get; set; }
            internal string UserId { get { return UserID; } set { UserID = value; } }
        }
        public partial class GetDispatchBillSetDataModelN
        {
            public string Cheat { get; set; }
            public string DZIState { get; set; }
            public string Date { get; set; }
            public string IBrandId { get; set; }
            public string IOrderBy { get; set; }
            public string IState { get; set; }
            public string OutBillNature { get; set; }
            public string Scoop { get; set; }
            public string TheService { get; set; }
            public string VcArrName { get; set; }
            public string VcBillNumber { get; set; }
            public string VcCarrierName { get; set; }
            public string VcCity { get; set; }
            public string VcCreateUser { get; set; }
            public string VcEndData { get; set; }
            public string VcGoodsName { get; set; }
            public string VcOutBillNumber { get; set; }
            public string VcStarName { get; set; }
            public string VcStartData { get; set; }
            public string VcnumState { get; set; }
            public string VehicleNumState { get; set; }
            public string ai { get; set; }
            public string driverIphone { get; set; }
            public string driverName { get; set; }
            internal int page { get { return Page; } set { Page = value; } }
            internal int pagesize { get { return PageSize; } set { PageSize = value; } }
        }
        public partial class GetDispatchGiveBackGoodsReportBillDetailModel
        {
            public string BillNo { get; set; }
            public string EndTime { get; set; }
            public string StartTime { get; set; }
        }
        public partial class GetGPSAPIModel
        {
            public string CarNumber { get; set; }
            public string appKey { get; set; }
            public string beginTime { get; set; }
            public string endTime { get; set; }
        }
        public partial class GetLodeDataForCallPlanningModel
        {
            public string GridBtypeIntID { get; set; }
            public string Rows { get; set; }
            public string SearchInfo { get; set; }
        }
        public partial class GetNoLngLatBillListModel
        {
            public string BillNumber { get; set; }
            public string QueryCount { get; set; }
            public string ReceiveCode { get; set; }
            public string ReceiverAddress { get; set; }
            public string Sender { get; set; }
            public string UserID { get; set; }
            public string VehicleCode { get; set; }
        }
        public partial class GetPtypeFinishDataModel
        {
            public string beginDt { get; set; }
            public string endDt { get; set; }
            public int limit { get; set; }
            public string ptype { get; set; }
            public int start { get; set; }
            public string stype { get; set; }
        }
        public partial class GetPtypeTagListModel
        {
            public int Current { get; set; }
            public string GetAll { get; set; }
            public string PtypeID { get; set; }
        }
        public partial class GetRegisterModel
        {
            public string employeename { get; set; }
            public string emptelno { get; set; }
            public string emptelxno { get; set; }
            public string loginname { get; set; }
            internal int page { get { return Page; } set { Page = value; } }
            public int rows { get; set; }
        }
        public partial class GetUserDispatchAccountReportModel
        {
            public string LxId { get; set; }
        }
        public partial class HandleDisplayPlanModel
        {
            public string order_number { get; set; }
            public string session_status { get; set; }
            public string state { get; set; }
        }
        public partial class HandleZenmefenRightModel
        {
            public string MID { get; set; }
            public string OprtOrder { get; set; }
            public string OprtPhone { get; set; }
            public string RetailPhone { get; set; }
        }
        public partial class InitZENMEFENBaseInfoRightModel
        {
            public string RightType { get; set; }
            public string RowsIDList { get; set; }
        }
        public partial class LodeTemplateImportExcelModel
        {
            public System.Collections.Generic.List<LodeTemplateImportExcelItem> LodeTemplateImportExcelList { get; set; }
        }
        /// <summary>One row of the imported delivery-line template: the line and the customer on it.</summary>
        public partial class LodeTemplateImportExcelItem
        {
            public string LodeID { get; set; }
            public string LodeName { get; set; }
            public string BtypeID { get; set; }
        }
        public partial class PostData
        {
            public object data { get; set; }
            public string method { get; set; }
            public string sign { get; set; }
            public string timestamp { get; set; }
        }
        public partial class Query_BelratorUserLimitMain
        {
            public string Code { get; set; }
            public string Name { get; set; }
            public string username { get; set; }
        }
        public partial class Query_CarLoadBillIndex
        {
            public string Billcode { get; set; }
            public string Carid { get; set; }
            public string Dischargeruserids { get; set; }
            public string Dispatchstate { get; set; }
            public string Dispatchuserid { get; set; }
            public string Distributestate { get; set; }
            public string Ktypeid { get; set; }
            public string Lodeid { get; set; }
        }
        public partial class Query_DispathBillSet
        {
            public string loaddivertplacetwotextflg { get; set; }
            public string loadplacenowtextdata { get; set; }
            public string loadplacenowtextflg { get; set; }
        }
        public partial class RegisterInfoModel
        {
            public string AbnormalSituation { get; set; }
            public string ProcessingMethod { get; set; }
            public string RegisterCode { get; set; }
            public string RegisterManager { get; set; }
            public string Remark { get; set; }
            public string Remarks { get; set; }
            public string SetupDate { get; set; }
            public string SetupUserName { get; set; }
            public string SoftVersionCost { get; set; }
        }
        public partial class ReturnCustomerLineData
        {
            public int code { get; set; }
            public System.Data.DataTable customerbtype { get; set; }
            public System.Data.DataTable customerclassify { get; set; }
            public System.Data.DataTable customerline { get; set; }
            public string msg { get; set; }
            public int sumcustomer { get; set; }
            public int sumlodeclassify { get; set; }
        }
        public partial class ReturnZenmefenPtypeUrl
        {
            public string status { get; set; }
            public string zenmefenPtypeUrl { get; set; }
        }
        public partial class SaveDispatchCarModel
        {
            public System.Collections.Generic.List<CheckDispatchBillInfo> CheckDispatchModel { get; set; }
            public string DispatchGrapsBillNumber { get; set; }
        }
        public partial class SaveStopDispatchModel
        {
            public System.Collections.Generic.List<JsonClass.SubmitDispatchStop> CheckedDispatchBillList { get; set; }
            public string DispatchOperateType { get; set; }
            public string Id { get; set; }
        }
        public partial class SetDispatchInfo
        {
            public System.Collections.Generic.List<CheckDispatchBillInfo> DataSourceStr { get; set; }
            public System.Collections.Generic.List<CheckDispatchBillInfo> DispatchBillIduty { get; set; }
            public string Nick { get; set; }
            public string PlateNumber { get; set; }
        }
        public partial class SortLineListModel
        {
            public System.Collections.Generic.List<SortLineItem> SortLineList { get; set; }
        }
        /// <summary>A delivery line and its new position.</summary>
        public partial class SortLineItem
        {
            public string LodeID { get; set; }
            public int LodeSort { get; set; }
        }
        public partial class SubmitAccountDataModel
        {
            public string jsqfje { get; set; }
            public string qfbzjm { get; set; }
        }
        public partial class SubmitBSBillBackModel
        {
            public string accountID { get; set; }
            public string inAdvanceWork { get; set; }
            public string ipAddress { get; set; }
            public string sBINFOs { get; set; }
            public string supplierTypeID { get; set; }
            public object userID { get; set; }
        }
        public partial class UnboundModel
        {
            public string DB_ReigisterIMEI { get; set; }
            public string DB_ReigisterMachineName { get; set; }
            public string DB_ReigisterMachineNameIsLeave { get; set; }
            public string DB_ReigisterWEBLoginName { get; set; }
            public string LoginInfoGUID { get; set; }
        }
        public partial class UpdateBelratorLatitudeModel
        {
            public string BillID { get; set; }
            public string UpdateLatitude { get; set; }
            public string UpdateLongitude { get; set; }
        }
        public partial class UpdateCustomerModel
        {
            public string Action { get; set; }
            public string CustomerCode { get; set; }
            public string IsValid { get; set; }
            public string TelNumber { get; set; }
            public string UpdateFieldValue { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class CarDispatchFinishBillListModel
        {
            public string OrderByExpression { get; set; }
            public string TableExpressFields { get; set; }
            public string WhereExpression { get; set; }
        }
        public partial class DispatchBill
        {
            public object BillGuid { get; set; }
            public System.DateTime DDate { get; set; }
            public string DUser { get; set; }
            public string Deleted { get; set; }
            public string DispatchCourseOperator { get; set; }
            public string DispatchNumber { get; set; }
            public string ID { get; set; }
            public string IsAndroid { get; set; }
            public int LoadType { get; set; }
            public string Name { get; set; }
            public string Number { get; set; }
            public string OrderID { get; set; }
            public string PackageID { get; set; }
            public string ReceivableNumber { get; set; }
            public string SerialNumber { get; set; }
            public string StockType { get; set; }
            public string Type { get; set; }
            public string Unit { get; set; }
            internal string UserId { get { return UserID; } set { UserID = value; } }
            public string companyName { get; set; }
            internal string id { get { return ID; } set { ID = value; } }
            public string ipAddress { get; set; }
            public string userAgent { get; set; }
            public string vClient { get; set; }
            public string vDeviceNo { get; set; }
            public string vDispatchDriver { get; set; }
            public string vDispatchDriverPhone { get; set; }
            public string vDispatchMatch { get; set; }
            public string vFirstPutPoint { get; set; }
            public string vHandCards { get; set; }
            public bool vIsApp { get; set; }
            public string vLogSrc { get; set; }
            public string vMeasureMode { get; set; }
            public string vOperateTime { get; set; }
            public string vRemark { get; set; }
            public string vSaleMeasureNo { get; set; }
            public string vTransportDriver { get; set; }
            public string vTransportDriverPhone { get; set; }
            public string vTransportOrderNos { get; set; }
            public string vUserId { get; set; }
            public string vWorkType { get; set; }
        }
        public partial class DispatchData
        {
            public string 发货业务员名称 { get; set; }
            public string 发货业务员编码 { get; set; }
            public string 是否在途 { get; set; }
        }
        public partial class DispatchMessPublic
        {
            internal string BillId { get { return BillID; } set { BillID = value; } }
            public string ConvoyType { get; set; }
            public string CreateUser { get; set; }
            public string DriverId { get; set; }
            public string LastMaintainTime { get; set; }
        }
        public partial class DispatchWriteGraspBillModel
        {
            public string BelratorZENMEFENBillIndex { get; set; }
            public string BelratorZENMEFENBillIndexID { get; set; }
            public string Bill_Key { get; set; }
            public string Bill_Type { get; set; }
            public string CarNumber { get; set; }
            public string ClassID { get; set; }
            public string CompID { get; set; }
            public string CorpCode { get; set; }
            public string CreateUser { get; set; }
            public string Customs_Net_Key { get; set; }
            public string DispatchCardNo { get; set; }
            public string DispatchClassID { get; set; }
            public string DispatchGrapsBillIndex { get; set; }
            public string DispatchNo { get; set; }
            public string FaBuGUID { get; set; }
            public string ItemCode { get; set; }
            public string Login { get; set; }
            public string MobilePhone { get; set; }
            public string NatureID { get; set; }
            public string Nick { get; set; }
            public string Operator { get; set; }
            public string PCSB_NameCode { get; set; }
            public int Read_Type { get; set; }
            public string Remark { get; set; }
            public string SerialNo { get; set; }
            public string TiaoMa { get; set; }
            public string WlId { get; set; }
            public string userIDForMD5 { get; set; }
            public string userLoginName { get; set; }
        }
        public partial class GetDispatchBillCourse
        {
            public string DbConn { get; set; }
            public string OrgCode { get; set; }
            public string UserCode { get; set; }
        }
        public partial class GetDispatchCarInfoModel
        {
            public string Language { get; set; }
            public string Userid { get; set; }
            public string Username { get; set; }
            public string carnumber { get; set; }
        }
        public partial class ReturnList
        {
            public string Value { get; set; }
            public bool success { get; set; }
        }
        public partial class SubmitBsGatheringModel
        {
            public string accountID { get; set; }
            public int gatheringStatus { get; set; }
            public string inAdvanceWork { get; set; }
            public string ipAddress { get; set; }
            public string sBINFO { get; set; }
            public string supplierTypeID { get; set; }
            public object userID { get; set; }
        }
        public partial class SubmitDispatchStop
        {
            internal string BillId { get { return BillID; } set { BillID = value; } }
            public string ConvoyId { get; set; }
            public string ConvoyNumStr { get; set; }
            public string ConvoyRemark { get; set; }
            public string ConvoyType { get; set; }
            public string CreateUser { get; set; }
            public string DataIndex { get; set; }
            public string HttpPostData { get; set; }
            public string LastMaintainTime { get; set; }
            public string StopDispatchType { get; set; }
            public string TrainNum { get; set; }
        }
        public partial class SubmitSaleBillDispatchData
        {
            public string billID { get; set; }
            public string dispatchType { get; set; }
            public string supplierTypeID { get; set; }
            public object userID { get; set; }
        }
    }
    public partial class RalmevelZenmefenModel
    {
        public partial class OrderingUnitModel
        {
            public string htid { get; set; }
            public string id { get; set; }
        }
    }
}
