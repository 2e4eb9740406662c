using System.Collections.Generic;

// The other spellings the data layer reads of a request's value are internal (one name for JSON and form binding).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DBUtility")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BLL")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EVTAVIA")]

// Members of the request and result models that the phone data layer (DBUtility.PhoneInterface)
// reads and no declaration holds.
namespace Model
{
    public partial class Belrator_Register
    {
        public string ArriveTime { get; set; }
        public string CheckPCCode { get; set; }
        public string PCID { get; set; }
        public string PCInfo { get; set; }
        public string Version { get; set; }
        public string credit { get; set; }
        public string finger { get; set; }
        public string fingerime { get; set; }
        public string proname { get; set; }
        public string status { get; set; }
        public string token { get; set; }
    }
    public partial class Belrator_UserSignData
    {
        public string ARGINTF1 { get; set; }
        public string ARGSTR1 { get; set; }
        public string ARGSTR2 { get; set; }
        public string BeginTime { get; set; }
        public string Datetime { get; set; }
        public string Dept_id { get; set; }
        public string EndTime { get; set; }
        public string HotelCode { get; set; }
        public string LAT { get; set; }
        public string LNG { get; set; }
        public string LoginId { get; set; }
        public string SIGNID { get; set; }
        public string SIGN_ADDR2 { get; set; }
        public string SIGN_BUTTYPE { get; set; }
        public string SIGN_DEPT { get; set; }
        public string SIGN_DEPT2 { get; set; }
        public string SIGN_MOBILEID { get; set; }
        public string SIGN_MOBLIETYPE { get; set; }
        public string SIGN_NAME { get; set; }
        public string SIGN_NAME2 { get; set; }
        public string SIGN_PNTID { get; set; }
        public string SIGN_PNTID2 { get; set; }
        public string SIGN_SUBJECTNO { get; set; }
        public string SIGN_TIME2 { get; set; }
        public string TIMINGTAG { get; set; }
        public string Type { get; set; }
        public string User_id { get; set; }
    }
    public partial class Belrator_XGPushModel
    {
        public string AuditType { get; set; }
        public string DBName { get; set; }
        public string Module { get; set; }
        public string ModuleName { get; set; }
        public string Operation { get; set; }
        public string Receiver { get; set; }
        public string Remark { get; set; }
        public string SendTime { get; set; }
    }
    public partial class GetUserAddressModel
    {
        public partial class ZENMEFENDeleteUserAddressAddress
        {
            public string KHUserUUid { get; set; }
            public string ReqMark { get; set; }
            public string ZENMEFENAddressId { get; set; }
        }
    }
    public partial class GetUserAddressModel
    {
        public partial class ZENMEFENGetUserAddressAddressList
        {
            public string ReqMark { get; set; }
            public string ZENMEFENAddressId { get; set; }
        }
    }
    public partial class GetUserAddressModel
    {
        public partial class ZENMEFENMaintainUserAddressAddress
        {
            public string AddressId { get; set; }
            public string AuthMobile { get; set; }
            public string City { get; set; }
            public string CityCode { get; set; }
            public string ContactName { get; set; }
            public string ContactPhone { get; set; }
            public string DefaultFlag { get; set; }
            public string Detail { get; set; }
            public string District { get; set; }
            public string Province { get; set; }
            public string ReqMark { get; set; }
            public string ShopUUid { get; set; }
            public string Status { get; set; }
            public string Street { get; set; }
            public string StreetNumber { get; set; }
            public string UserId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class AddNewBtypeRootImageObject
        {
            public string BigImageName { get; set; }
            public string Img { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class AuditUserList
        {
            public string AuditUserCode { get; set; }
            public string AuditUserName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class BTypeBrandYSTotal
        {
            public string BTypeID { get; set; }
            public string BeginDate { get; set; }
            public string ByGroupContent { get; set; }
            public string CustGroupID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class BarCodeData
        {
            public string BarCodeTypeID { get; set; }
            public string InitCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class BarCodeList
        {
            public string Eanstore { get; set; }
            public string EntryCode { get; set; }
            public string InitCode { get; set; }
            public string srtBarcodeType { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class Belrator_LogModel
        {
            public string BranchId { get; set; }
            public string CameraNo { get; set; }
            public string InterfaceName { get; set; }
            public string Memo { get; set; }
            public string Module { get; set; }
            public string ParamsJson { get; set; }
            public string ToolCode { get; set; }
            public string ToolName { get; set; }
            internal string UserId { get { return UserID; } set { UserID = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class BillGatherDataList
        {
            public string AccountMode { get; set; }
            public string AccountNumber { get; set; }
            public string AccountRecID { get; set; }
            public string GatherAmount { get; set; }
            public string GatherDate { get; set; }
            public string GatherModeRecID { get; set; }
            public string Memo { get; set; }
            public string PayerName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class BillIndex
        {
            public int BillID { get; set; }
            public string BillProcType { get; set; }
            public string Memo { get; set; }
            public string RelatedDateTime { get; set; }
            public string VchCode { get; set; }
            public int billstate { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class BillPTypeCheckGoodsNumber
        {
            public string EaNumber { get; set; }
            public string EquipmentCode { get; set; }
            public string ProModel { get; set; }
            public string Ptnumber { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class BillStatusRequestModel
        {
            internal string dbName { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class DeleteBillAccessoryByAccountBill
        {
            public string AID { get; set; }
            public string AccID { get; set; }
            public string HospitalID { get; set; }
            public string SuppliserId { get; set; }
            public string UserIds { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchBill
        {
            public List<DispatchBillList> DispatchBillList { get; set; }
            public int DispatchCenterRecID { get; set; }
            public int EmployeeRecID { get; set; }
            public string Memo { get; set; }
            public string SourceBillID { get; set; }
            public string UserID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchBillList
        {
            public int AgentAddressRecID { get; set; }
            public string AgentRecID { get; set; }
            public string BackHaulFlag { get; set; }
            public string BillRecID { get; set; }
            public string BillStatus { get; set; }
            public string BillingUnitEntUserRecID { get; set; }
            public string CarryCharge { get; set; }
            public string CollectionStatus { get; set; }
            public string Confiscate { get; set; }
            public string ContractPriceRecID { get; set; }
            public int CounterRecID { get; set; }
            public string DeliverCharge { get; set; }
            public string DispatchQuantity { get; set; }
            public string HandlingFLag { get; set; }
            public string IsCanPay { get; set; }
            public string ItemInfoRecID { get; set; }
            public string MarkStatus { get; set; }
            public string Memo { get; set; }
            public string Number { get; set; }
            public string OrgDispatchBillRecID { get; set; }
            public string OutQuantity { get; set; }
            public string PackageX { get; set; }
            public string PackageY { get; set; }
            public string PackageZ { get; set; }
            public string Quantity { get; set; }
            public string TotalPrice { get; set; }
            public string TransportBillClassify { get; set; }
            public string TransportChargeStd { get; set; }
            public string TransportQuantity { get; set; }
            public string UnitName { get; set; }
            public string Volume { get; set; }
            public string Weight { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchGiveBackBillList
        {
            public string ExtendDateSetRecID { get; set; }
            public string ExtendDays { get; set; }
            public string OrgDispatchBillRecID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchMessPublic
        {
            public string ALGroup { get; set; }
            public string ALName1 { get; set; }
            public string ALName2 { get; set; }
            public string DispatchType { get; set; }
            public string Operator { get; set; }
            public string OperatorID { get; set; }
            public string Remark { get; set; }
            public string Type { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchStopReason
        {
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchTeamUser
        {
            public string SysID { get; set; }
            public string beid { get; set; }
            public string teamName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class DispatchWriteGraspBillModel
        {
            public string DataCenterID { get; set; }
            public string ID { get; set; }
            public string ProcPart { get; set; }
            public string ScaleType { get; set; }
            public string UserID { get; set; }
            public string billno { get; set; }
            public string gosGroup { get; set; }
            public string insertDate { get; set; }
            public string insertUser { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class EditBillAccessoryByAccountBill
        {
            public string AID { get; set; }
            public string AccID { get; set; }
            public string AccountBillID { get; set; }
            public string AccountingBillType { get; set; }
            public string AttachmentLocation { get; set; }
            public string AuditResult { get; set; }
            public string BillNumberId { get; set; }
            public string CodeList { get; set; }
            public List<dynamic> FlieURI { get; set; }
            public string HospitalID { get; set; }
            public string Id { get; set; }
            public List<string> ImageList { get; set; }
            public string Module { get; set; }
            public string OperatorId { get; set; }
            public string OtherNumberId { get; set; }
            public List<dynamic> PictureList { get; set; }
            public string Remark { get; set; }
            public List<string> StockDetailImei { get; set; }
            public string SuppliserId { get; set; }
            public string UserID { get; set; }
            public string UserIds { get; set; }
            public string cSource { get; set; }
            public string fileType { get; set; }
            public string nBillID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class EditBillSummaryByAccountBill
        {
            public List<dynamic> AccountBillList { get; set; }
            public string AutoId { get; set; }
            public string CompanyCode { get; set; }
            public string DBID { get; set; }
            public string DeliveryTimely1 { get; set; }
            public string Dev_No { get; set; }
            public string Loc_No { get; set; }
            public string MvCode { get; set; }
            public string OutOrIn { get; set; }
            public string RowCount { get; set; }
            public string SessionID { get; set; }
            public string Ssguid { get; set; }
            public string SysID { get; set; }
            public string Token { get; set; }
            public string TranType { get; set; }
            public string UserID { get; set; }
            internal string UserId { get { return UserID; } set { UserID = value; } }
            public string UserName { get; set; }
            public string WhCode { get; set; }
            public string goodscode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class EmpSaleCollectionReportModel
        {
            public string EndOccurDate { get; set; }
            public string StartDate { get; set; }
            public string StartOccurDate { get; set; }
            public string UserID { get; set; }
            public string UsingCheckOper { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GeneralSendTemplateMessageModel
        {
            internal string DBName { get { return DBname; } set { DBname = value; } }
            public string EditionName { get; set; }
            public string TemplateType { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetApprovedRootObject
        {
            public string BJ { get; set; }
            public string ID { get; set; }
            public string IntFlag { get; set; }
            public string MOBarCode { get; set; }
            public string Number { get; set; }
            public string Source_ChrClassNO { get; set; }
            public string Source_ChrVouchNO { get; set; }
            public string Type { get; set; }
            public string TypeId { get; set; }
            public string UserCode { get; set; }
            public string UserName { get; set; }
            public string YYGDS { get; set; }
            public string YYGids { get; set; }
            public string approved { get; set; }
            public string bType { get; set; }
            public string barCode { get; set; }
            internal string billCode { get { return BillCode; } set { BillCode = value; } }
            public string currentbTypeID { get; set; }
            public string currentpTypeID { get; set; }
            public string machineNo { get; set; }
            public string pqa { get; set; }
            public string ptype { get; set; }
            public string tbType { get; set; }
            public string unitCode { get; set; }
            internal string userid { get { return UserID; } set { UserID = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class GetAttendanceAuditTypeListModel
        {
            public string UserCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetAttendanceAuditTypeSetModel
        {
            public string GroupName { get; set; }
            public string UserCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetAttendanceAuditVehicleListModel
        {
            public string UserID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetAttendanceTeamListModel
        {
            internal string dbname { get { return DbName; } set { DbName = value; } }
            public string teamid { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetAttendanceTeamSetAndTimeListModel
        {
            public string Criteria { get; set; }
            public string Remark { get; set; }
            public string UserID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBTypeHasDataImageType
        {
            public string BTypeID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBTypeValidDisplayAgreementCountModel
        {
            public string AgreementEndDate { get; set; }
            public string AgreementStartDate { get; set; }
            public string AgreementStatus { get; set; }
            public string CenterVenderID { get; set; }
            public string ConnectionString { get; set; }
            public string Data_Source_ID { get; set; }
            public string MemberID { get; set; }
            public string MonthYearType { get; set; }
            public string UserIDArray { get; set; }
            public string bid { get; set; }
            public string btypeid { get; set; }
            public string btypeids { get; set; }
            public string dactypestatus { get; set; }
            public string matstatus { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBalanceSheetReport
        {
            public string BegTime { get; set; }
            public string BrandId { get; set; }
            public string DateType { get; set; }
            public string DictDate { get; set; }
            public string PriceType { get; set; }
            public string ZNBrand { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBatchPTypeStockQtyObject
        {
            public string BillNumberID { get; set; }
            public string CompanyCode { get; set; }
            public string Currency { get; set; }
            public string DBTag { get; set; }
            internal string DBname { get { return DbName; } set { DbName = value; } }
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
            public string Pbrand { get; set; }
            public string Pdate { get; set; }
            /// <summary>The database the ERP 3 IoT stock query opens: the request's DbName.</summary>
            internal string Pid { get { return DbName; } set { DbName = value; } }
            public string ProdOrDZKTypeID_ { get; set; }
            public string Prrid { get; set; }
            public string Stocktype { get; set; }
            public string Token { get; set; }
            /// <summary>The user the ERP 3 IoT stock query runs for: the request's LoginID.</summary>
            internal string Userid { get { return LoginID; } set { LoginID = value; } }
            public string WareHouseInCode { get; set; }
            public string WareHouseOutCode { get; set; }
            public string WarehouseID { get; set; }
            public string db_num { get; set; }
            public string varname { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBillCodeModel
        {
            public string action { get; set; }
            internal string billtype { get { return BillType; } set { BillType = value; } }
            public string index1 { get; set; }
            public string nums { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBillDateorPersonRootObject
        {
            public string beginBDate { get; set; }
            public string deptid { get; set; }
            public string endBDate { get; set; }
            public string fsid { get; set; }
            public string shopconnname { get; set; }
            public string shopid { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBillHeadBusineTypeList
        {
            public string IORelateCode0 { get; set; }
            public string RefTypeCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBusinessDayReportModel
        {
            public string Cbm_DepartMent_id { get; set; }
            public string Company_ID { get; set; }
            public string Settlement { get; set; }
            public string StartDate { get; set; }
            public string Uid { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetBusinessTripDataObject
        {
            public string BUSI_CODE { get; set; }
            internal string DBNAME { get { return DbName; } set { DbName = value; } }
            public string PACKCAR_NAME { get; set; }
            public string VEHICLE_COLOR { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetCheckPhoneBTypeObject
        {
            public string MachineNo { get; set; }
            public string Name { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetCommodityDisplayAgreementChargeBillDataModel
        {
            public string ConnectionString { get; set; }
            public string CustomerID { get; set; }
            public string Data_Source_ID { get; set; }
            public string MemberID { get; set; }
            public string P_ID { get; set; }
            public string StartDate { get; set; }
            public string YearMonth { get; set; }
            public string bid { get; set; }
            public string dactype { get; set; }
            public string ebbid { get; set; }
            public string shelfnum { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetCommodityDisplayAgreementChargeBodyDataModel
        {
            public string BillNo { get; set; }
            public string ChargeBillCode { get; set; }
            public string ConnectionString { get; set; }
            public string CustomerID { get; set; }
            public string Data_Source_ID { get; set; }
            public string MemberID { get; set; }
            public string P_ID { get; set; }
            public string bid { get; set; }
            public string ebbid { get; set; }
            public string mbbillnumber { get; set; }
            public string productlist { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetCommodityDisplayAgreementDataModel
        {
            public string LabelCode { get; set; }
            public string ORGANIZATION_ID { get; set; }
            public string SELECT_DATE { get; set; }
            public UserData User { get; set; }
            public string UserName { get; set; }
            public string oracleDBName { get; set; }
            public string social { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetCommodityDisplayPlanDataModel
        {
            public string LabelCode { get; set; }
            public string ORGANIZATION_ID { get; set; }
            public UserData User { get; set; }
            public string oracleDBName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetCustomerVisitReportModel
        {
            public string BType { get; set; }
            public string Bsort { get; set; }
            public string UserCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDaySalePTypeList
        {
            public string areatypeid { get; set; }
            public System.DateTime belongDate { get; set; }
            public string codeids { get; set; }
            public string companyguid { get; set; }
            public int deviceid { get; set; }
            public System.DateTime endDate { get; set; }
            public int machineid { get; set; }
            public string ptypecat { get; set; }
            public string ptypecat2ids { get; set; }
            public string ptypecatids { get; set; }
            public string showtype { get; set; }
            public string type { get; set; }
            public string userguid { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDaySalePTypeUnitPriceDetailInputDto
        {
            public string BranchCode { get; set; }
            public string ConditionalQuery { get; set; }
            public string ConnectTempBillTable { get; set; }
            public int DK { get; set; }
            public string Date { get; set; }
            public string GuidId { get; set; }
            public string KeySearchType { get; set; }
            public string ManufacturerName { get; set; }
            public string PCode { get; set; }
            public string PYMWithoutFormat { get; set; }
            public string ProductorCode { get; set; }
            public string PtypeProperty { get; set; }
            public string QueryPYM { get; set; }
            public string UponFlag { get; set; }
            public string UserCode { get; set; }
            public string UserSelect { get; set; }
            public int WJ { get; set; }
            public string aea { get; set; }
            public string hostfilcode { get; set; }
            public string kind { get; set; }
            public string onlyhead { get; set; }
            public string pricearea { get; set; }
            public string ptype { get; set; }
            public string statid { get; set; }
            public string storeId { get; set; }
            public string usertime { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDesktopUndoneMessage
        {
            public MainParamsData MainParams { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDispatchBillCourse
        {
            public string DriverCode { get; set; }
            public string FillIORGID { get; set; }
            public string UID { get; set; }
            public string VehicleCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDispatchBillDetailObject
        {
            public string LoadType { get; set; }
            public string Pwd { get; set; }
            public string UserId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDispatchBillListModel
        {
            public string BillId { get; set; }
            public string BillNO { get; set; }
            public string BillType { get; set; }
            public string CompanyId { get; set; }
            public string DataCenterID { get; set; }
            public string EncryKey { get; set; }
            public string Enterprise { get; set; }
            public string ProcPart { get; set; }
            public string ScaleType { get; set; }
            public string Shop { get; set; }
            public string Status { get; set; }
            public string UserID { get; set; }
            public string zbname { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDispatchGiveBackGoodsReportModel
        {
            public string BranchCode { get; set; }
            public string Check_type { get; set; }
            public string CustomerClassId { get; set; }
            public string CustomerId { get; set; }
            public string CustomerLevelId { get; set; }
            public string IsAlarm { get; set; }
            public string IsExpire { get; set; }
            public string IsInMinsell { get; set; }
            public string IsOnline { get; set; }
            public string ProvinceClassId { get; set; }
            public string ProvinceId { get; set; }
            public string RoleId { get; set; }
            public string Search_range { get; set; }
            public string Search_type { get; set; }
            public string SoftVersion { get; set; }
            public string Status { get; set; }
            public string Token { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDispatchGiveBackIndexModel
        {
            public string CompanyCode { get; set; }
            public string FBarCodeNumber { get; set; }
            public string FDate { get; set; }
            public string ICNumber { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetDispatchGiveBackPTypeBodyModel
        {
            public string DispatchID { get; set; }
            public string Token { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetGetVipCardTypeListObject
        {
            public string CompanyId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetGoodsNumberRootObject
        {
            public string BeginTime { get; set; }
            public string EaNumber { get; set; }
            public string EquipmentCode { get; set; }
            public string Ptnumber { get; set; }
            public string StockName { get; set; }
            public string StoverId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetGraspPayQrCode
        {
            public string ActualPaymentAmount { get; set; }
            public string Business_Mode { get; set; }
            public string Comment { get; set; }
            public string CompanyID { get; set; }
            public string GUID { get; set; }
            public string Inc { get; set; }
            public string JDID { get; set; }
            public string OriginalBillNo { get; set; }
            public string PayMode { get; set; }
            public string ReqTime { get; set; }
            public string UserCode { get; set; }
            public string UserId { get; set; }
            public string appID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetGraspPayQrCodePayStatus
        {
            public string JDID { get; set; }
            public string UserCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetIncomeStatementReport
        {
            public string BegTime { get; set; }
            public string BrandId { get; set; }
            public string DateType { get; set; }
            public string DictDate { get; set; }
            public string PriceType { get; set; }
            public string ZNBrand { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetManufactureTaskBillQueryOfBillBody
        {
            public string BillNo { get; set; }
            internal string dbname { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class GetManufactureTaskBillQueryOfBillHead
        {
            public string billstatus { get; set; }
            internal string dbname { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class GetMbImage_GetMbAuditDetail_SubmitRepealMb
        {
            public string ComId { get; set; }
            public string DBillID { get; set; }
            internal string dbName { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class GetMoneyTypeAuditUserListModel
        {
            public string Code { get; set; }
            public string UserID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetMoneyTypeListModel
        {
            public string Status { get; set; }
            public string UserID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetPTypeCostPriceData
        {
            public string DataType { get; set; }
            public string ProdCode { get; set; }
            internal string dbname { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class GetPTypeDetailInfoObject
        {
        }
    }
    public partial class JsonClass
    {
        public partial class GetPTypeImageRootListObject
        {
            public string BUSI_TYPE_CODE { get; set; }
            public string CTYPE_NO { get; set; }
            public string CTypeNo { get; set; }
            internal string DBNAME { get { return DbName; } set { DbName = value; } }
            public string PINPAI_NO { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetPTypeInfoListObject
        {
            public string BarCodeName { get; set; }
            public string PCID { get; set; }
            public string PTypeName { get; set; }
            public string SearchKey { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetPTypeStockQtyObject
        {
            public List<dynamic> BarList { get; set; }
            public string BeginDate { get; set; }
            public string CompanyCode { get; set; }
            public string Currency { get; set; }
            public string CustomerID { get; set; }
            public string DBTag { get; set; }
            public string EndDate { get; set; }
            public string Langtype { get; set; }
            public string Mid { get; set; }
            public string OverDate { get; set; }
            public string Pid { get; set; }
            public string Rbondedtype { get; set; }
            public string Rid { get; set; }
            public string Rtype { get; set; }
            public string STypeID_ { get; set; }
            public string StartDate { get; set; }
            public string Stocktype { get; set; }
            public string Userid { get; set; }
            public string db_num { get; set; }
            public string isReceiptProduct { get; set; }
            public string uid { get; set; }
            public string varname { get; set; }
            public string xn_areaclass { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetPriceTrackOnLineRootObject
        {
            public string AccessToken { get; set; }
            public string BillingItemCode { get; set; }
            public string CompanyCode { get; set; }
            public string ConnectionCode { get; set; }
            public string DBConnectionItem { get; set; }
            public string MemberID { get; set; }
            public string UserID { get; set; }
            public string orderid { get; set; }
            public string prodmodelid { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetSaleDetailReportRootObject
        {
            public string BCode { get; set; }
            public string BillDate { get; set; }
            public string Dept { get; set; }
            public string Favorable { get; set; }
            public string FromOrderSource { get; set; }
            public string GUID { get; set; }
            public string Id { get; set; }
            public string PTypeGroup { get; set; }
            public string SubTenantID { get; set; }
            public string TH { get; set; }
            public string TenantID { get; set; }
            public string TranType { get; set; }
            public string UID { get; set; }
            public string UnitID { get; set; }
            public string Vendor { get; set; }
            public WhereData Where { get; set; }
            internal string beginDate { get { return BeginDate; } set { BeginDate = value; } }
            public string cloth { get; set; }
            public string date { get; set; }
            public string days { get; set; }
            public string eTime { get; set; }
            public System.DateTime endDate { get; set; }
            public int interface_id { get; set; }
            public string locale { get; set; }
            public string realName { get; set; }
            public string sTime { get; set; }
            public int saleType { get; set; }
            public string searchWords { get; set; }
            public string stockListUID { get; set; }
            public string storeno { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetSaleTopDataListRootObject
        {
            public string EMPID { get; set; }
            public string ETypeID { get; set; }
            public FieldData Field { get; set; }
            internal string LoginId { get { return LoginID; } set { LoginID = value; } }
            public string Mode { get; set; }
            public string SType { get; set; }
            public string SalesReportName { get; set; }
            public string StypeId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStockARTotalReport
        {
            public string DateFrom { get; set; }
            public string DateTo { get; set; }
            public string MainWhere { get; set; }
            public string Mid { get; set; }
            public string Pbrand { get; set; }
            public string Pid { get; set; }
            public string Rid { get; set; }
            public string db_num { get; set; }
            public string edate { get; set; }
            public string salesman { get; set; }
            public string sdate { get; set; }
            public string uid { get; set; }
            public string varname { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStockCheckStatus
        {
            public string FirstInstruction { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStockDetailReportRootObject
        {
            public string Areaname { get; set; }
            public string BeginRows { get; set; }
            public string CompanyCode { get; set; }
            public string FirstDate { get; set; }
            public string MaxRows { get; set; }
            public string Model { get; set; }
            public string Prodcode { get; set; }
            public string Prodname { get; set; }
            public string QuantityMax { get; set; }
            public string QuantityMin { get; set; }
            public string SysID { get; set; }
            public string Top { get; set; }
            public string Type { get; set; }
            public string UnitCostMin { get; set; }
            public string UserCode { get; set; }
            public string UserID { get; set; }
            public string WhCode { get; set; }
            public string data { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStockReportRootObject
        {
            public string Sql { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStoreDeliveryApplyOfBillBodyModel
        {
            public string FMCID { get; set; }
            public string createOrgId { get; set; }
            public string tblSTK_StorageApplyEntry_SubHead { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStoreDeliveryApplyOfBillHeadModel
        {
            public string FMCID { get; set; }
            public string createOrgId { get; set; }
            public string deliveryOrgId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStoreDeliveryApplyOfBillListModel
        {
            public string FMCID { get; set; }
            public string createOrgId { get; set; }
            public string custId { get; set; }
            public string gender { get; set; }
            public string lot { get; set; }
            public string machineId { get; set; }
            public string materialCode { get; set; }
            public string newBillType { get; set; }
            public string posId { get; set; }
            public string prdSeriesId { get; set; }
            public string suppColor { get; set; }
            public string suppSize { get; set; }
            public string unitId { get; set; }
            public string useOrgId { get; set; }
            public string versionNo { get; set; }
            public string whId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStoreDeliveryOfBillBody
        {
            public string BillTypeID { get; set; }
            public string Period { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStoreDeliveryOfBillHead
        {
            public string BillTypeID { get; set; }
            public string Period { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetStoreDeliveryOfBillList
        {
            public string AdministrationCode { get; set; }
            public string BillID { get; set; }
            public string BillState { get; set; }
            public string BillTypeID { get; set; }
            public string Buyer { get; set; }
            public string CompeletDateBegin { get; set; }
            public string CompeletDateEnd { get; set; }
            public string Customer { get; set; }
            public string DeliveryType { get; set; }
            public string ICStoreBillTypeID { get; set; }
            public string Period { get; set; }
            public string QueryType { get; set; }
            public string Salesmen { get; set; }
            public string TaskID { get; set; }
            public string VehicleCode { get; set; }
            public string WarehouseCktNo { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetUserDispatchAccountDetailReportModel
        {
            public string DriverName { get; set; }
            public string DriverPhone { get; set; }
            public string HospitalId { get; set; }
            public string IsConsign { get; set; }
            public string KeyWord { get; set; }
            public string KeyWordType { get; set; }
            public string Language { get; set; }
            public AccpowerData accpower { get; set; }
            public string auth { get; set; }
            public string busCarID { get; set; }
            internal string buscarID { get { return busCarID; } set { busCarID = value; } }
            public string consignDriver { get; set; }
            public string dispatchId { get; set; }
            public int dispatchType { get; set; }
            public int groupId { get; set; }
            public int isConsign { get; set; }
            public int isOwner { get; set; }
            public string loginType { get; set; }
            public string month { get; set; }
            public int reportType { get; set; }
            public int requestType { get; set; }
            public SearchDateData searchDate { get; set; }
            public string userID { get; set; }
            public string vehicleOwner { get; set; }
            public string year { get; set; }
            public string 啄木鸟拨号工作组名称 { get; set; }
            public string 委案批次名称 { get; set; }
            public string 工作状态 { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetUserDispatchAccountReportModel
        {
            public string IsShowMoreTypes { get; set; }
            public string Language { get; set; }
            public string UserID { get; set; }
            public AccpowerData accpower { get; set; }
            public string auth { get; set; }
            public string consignDriver { get; set; }
            public string consignVehicle { get; set; }
            public string dispatchId { get; set; }
            public int dispatchType { get; set; }
            public int groupId { get; set; }
            public int isConsign { get; set; }
            public int isOwner { get; set; }
            public string loginType { get; set; }
            public string month { get; set; }
            public int reportType { get; set; }
            public int requestType { get; set; }
            public SearchDateData searchDate { get; set; }
            internal string userID { get { return UserID; } set { UserID = value; } }
            public string vehicleOwner { get; set; }
            public string year { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetUserKaoQinAuditBillImageObject
        {
            public string FileBillID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GetWorkShopList
        {
            public string CompanyCode { get; set; }
            internal string dbname { get { return DbName; } set { DbName = value; } }
            public string jobnumber { get; set; }
            public string searchtext1 { get; set; }
            public string searchtext2 { get; set; }
            internal string searchtype { get { return SearchType; } set { SearchType = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class GetXNStockAreaReport
        {
            public string DBTag { get; set; }
            internal string DBname { get { return DbName; } set { DbName = value; } }
            public string KTypeID { get; set; }
            public string PTypeID { get; set; }
            public string RND2151 { get; set; }
            public string SignCode { get; set; }
            public string analysis_type { get; set; }
            public string bftypeid { get; set; }
            public string focustype { get; set; }
            public string shuaxinhou { get; set; }
            public string stypeid { get; set; }
            public string tids { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GraspBillDlyAccountObject
        {
            public string BillNum { get; set; }
            public BillObjectData BillObject { get; set; }
            public string EditSrc { get; set; }
            public string IfUseFinalPrice { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class GraspBillFileList
        {
            public string B_BillType { get; set; }
            public string B_ID { get; set; }
            public string BillEndDate { get; set; }
            public string FBillType { get; set; }
            public string FillDate { get; set; }
            public string ISM { get; set; }
            public string IsDownload { get; set; }
            public string StableName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class InsertBTypeNoteRootObject
        {
            public InsertDetailData InsertDetail { get; set; }
            public MainParamsData MainParams { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class LookBtypeImageRootObject
        {
            public string CompanyCode { get; set; }
            public string Rangsort { get; set; }
            public string YN { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class PBSGetObject
        {
            public string ComID { get; set; }
            public string UserID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class PGetPTypeStockCostPrice
        {
            public string SuppliserId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class PTypeList
        {
            public string PTypeStockCostPrice { get; set; }
            public string WPTypeNumberID { get; set; }
            public string WPTypeSpecName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class PTypeRootObject
        {
            public string SubTenantID { get; set; }
            public string UnitID { get; set; }
            public string noticeID { get; set; }
            public string storeno { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class PubInterModel
        {
            /// <summary>The account set's database under the spelling the data layer reads: the same value as DbName, kept out of the request's names (internal) so JSON and form binding see DbName only.</summary>
            internal string DBName { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class ReportFrmPushData
        {
            public string ActualAmount { get; set; }
            public string Amount { get; set; }
            public string BackAmount { get; set; }
            public string CompleteAmount { get; set; }
            public string Day1 { get; set; }
            public string HeadLabelValue1 { get; set; }
            public string HeadLabelValue2 { get; set; }
            public string HeadLabelValue3 { get; set; }
            public string HeadLabelValue4 { get; set; }
            public string HeadLabelValue5 { get; set; }
            public string LastAmount { get; set; }
            public string SebmitQty { get; set; }
            public string TotalAmount { get; set; }
            public string UnAuditQty { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class ReturnList
        {
            public string Garbage { get; set; }
            public string ResultClass { get; set; }
            public string ResultInfo { get; set; }
            public string errid { get; set; }
            public string errinfo { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class RootObject
        {
            public BillIndex BillIndex { get; set; }
            public List<BillPayList> BillPay { get; set; }
            public string BillType { get; set; }
            public string DataCenterID { get; set; }
            public RequestPartData data { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitAuditMoneyBillModel
        {
            internal string dbName { get { return DbName; } set { DbName = value; } }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitAutoSignByOffLineObject
        {
            public List<dynamic> List { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitDispatchGiveBackBillList
        {
            public string AccuQty { get; set; }
            public string DlyeaId { get; set; }
            public string EditSrc { get; set; }
            public List<dynamic> List { get; set; }
            public string OperatorDate { get; set; }
            public string OperatorId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitDispatchRecover
        {
            public string DispatchBillID { get; set; }
            public string DriverCode { get; set; }
            public string UID { get; set; }
            public string VehicleCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitDispatchStop
        {
            public string DispatchBillID { get; set; }
            public string DriverCode { get; set; }
            public string Reason { get; set; }
            public string ReasonExplain { get; set; }
            public string UID { get; set; }
            public string VehicleCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitGraspBillPrintSuccess
        {
            public string BillIds { get; set; }
            public string BillNo { get; set; }
            public string BoardType { get; set; }
            public string CompanyId { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitGraspPayMultiBillShare
        {
            public string JDID { get; set; }
            public List<dynamic> billList { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitGraspPayScan
        {
            public string Comment { get; set; }
            public string JDID { get; set; }
            public string RealPayMoney { get; set; }
            public string ReqTime { get; set; }
            public string UserAuthCode { get; set; }
            public string UserCode { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitGraspPayScanRefund
        {
            public string Business_ID { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitMoneyBillModel
        {
            public string Amount { get; set; }
            public string ApplyDeptName { get; set; }
            public string ApplyUserCode { get; set; }
            public string ApplyUserCompanyCode { get; set; }
            public string ApplyUserName { get; set; }
            public string AttachmentCount { get; set; }
            public string AuditType { get; set; }
            public string CompanyCode { get; set; }
            public string CompanyName { get; set; }
            public string MoneyType { get; set; }
            public string Reason { get; set; }
            public string Remark { get; set; }
            public string XJMC { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitPhoneInfoObject
        {
            public string BOSRD_SERVICE { get; set; }
            public string CPUID { get; set; }
            public string DEVID1 { get; set; }
            public string DeviceName { get; set; }
            public string Device_ID { get; set; }
            public string PhoneStype { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitStockCheckNewCheck
        {
            public string FirstInstruction { get; set; }
            public string LocationQty { get; set; }
            public string ModelCode { get; set; }
            public string PutWayOrderNo { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitStoreDeliveryBillCheck
        {
            public List<dynamic> BillDetail { get; set; }
            public BillMasterData BillMaster { get; set; }
            public string BillType { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class SubmitUserKaoQinAuditBillObject
        {
            public List<dynamic> AuditDetail { get; set; }
            public string CompanyRow { get; set; }
            public string CreateBy { get; set; }
            public string DateTime { get; set; }
            public string DeptRow { get; set; }
            public string Empl { get; set; }
            public string Favoure { get; set; }
            public string FileBillID { get; set; }
            public string HandleName { get; set; }
            public List<string> ImageDetail { get; set; }
            public string KaoQinType { get; set; }
            public string Notes { get; set; }
            public string PositionRow { get; set; }
            public string Specification { get; set; }
            public string StartTime { get; set; }
            public string Submitter { get; set; }
            public string TeamRow { get; set; }
            public string UserKaoQinID { get; set; }
            public string UserName { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class UnitList
        {
            public List<BarCodeData> BarCodeDatas { get; set; }
            public List<dynamic> BarCodeList { get; set; }
            public string SelfUnit { get; set; }
            public string Seq { get; set; }
            public string Unit { get; set; }
            public string dldw { get; set; }
            public string jydw { get; set; }
            public string zjlxdm { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class UserBaiduSign_ImageList
        {
            public string ImageName { get; set; }
            public string ImagePath { get; set; }
            public string ImageType { get; set; }
            public string ImageUrl { get; set; }
        }
    }
    public partial class MethodClass
    {
        public string has { get; set; }
        public string pN { get; set; }
        public object proN { get; set; }
        public string ver { get; set; }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENGetBillDispatchProgressModel
        {
            public string GainIndex { get; set; }
            public string OrderID { get; set; }
            public string businesstype { get; set; }
            public string type { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENGetBillNeedToPayDataModel
        {
            public string CompanyCode { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENGetGraspPayQrCodePayStatusModel
        {
            public string GUID { get; set; }
            public string JDID { get; set; }
            public string appID { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENGetOrderOfBillHead
        {
            public string Month { get; set; }
            public string SiteCode { get; set; }
            public string Year { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENGetOrderOfBillList
        {
            public string OrderSource { get; set; }
            public string OrderStatus { get; set; }
            public string SaleUserId { get; set; }
            public string SiteCode { get; set; }
            public string StartDate { get; set; }
            public string Year { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENOrderBillDispatchAffirm
        {
            public string BillNo { get; set; }
            public string SiteCode { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENSubmitH5PayModel
        {
            public string PayPass { get; set; }
            public string RedirectUrl { get; set; }
            public string wltBody { get; set; }
            public string wltCreateUser { get; set; }
            public string wltLogin { get; set; }
            public string wltNotifyUrl { get; set; }
            public string wltOrderIDSingle { get; set; }
            public string wltOrderId { get; set; }
            public string wltOrderNo { get; set; }
            public string wltPayType { get; set; }
            public string wltRemark { get; set; }
            public string wltShopId { get; set; }
            public string wltSubject { get; set; }
            public string wltUserId { get; set; }
            public string wltUserName { get; set; }
        }
    }
    public partial class OrderClassModel
    {
        public partial class ZENMEFENSubmitWeChatPayDataModel
        {
            public string CompanyCode { get; set; }
            public string OrderBillCode { get; set; }
            public string OrderPayTransactionId { get; set; }
            public string OrderPayType { get; set; }
            public string OrderTsaCode { get; set; }
            public string UUid { get; set; }
        }
    }
    public partial class Pigeon
    {
        public string Area { get; set; }
        public string Area_SortCode { get; set; }
        public string Color { get; set; }
        public string EarCode { get; set; }
        public string GiveName { get; set; }
        public string ID { get; set; }
        public string Kind { get; set; }
        public string Name { get; set; }
        public string Sexy { get; set; }
        public string State { get; set; }
    }
    public partial class RalmevelZenmefenModel
    {
        public partial class ZENMEFENModifyPasswordReqData
        {
            public string SiteCode { get; set; }
            public string ZenmefenID { get; set; }
            public string ZenmefenPassword { get; set; }
        }
    }
    public partial class RegisterReturnModel
    {
        public string errid { get; set; }
        public string result { get; set; }
        public string state { get; set; }
        public string message { get; set; }
        public string Code { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public object data { get; set; }
    }
    public partial class RegisterUserInfo
    {
        public string reempno { get; set; }
        public string restate { get; set; }
        public string remachine { get; set; }
        public string InLine { get; set; }
        public string PCID { get; set; }
        public string UniqueID { get; set; }
    }
    public partial class ServerRegDecode
    {
        public string data { get; set; }
        public string finger { get; set; }
    }
    public partial class ZENMEFENSubmitBillReqData
    {
        public ZENMEFENFocusOn FocusOn { get; set; } = new ZENMEFENFocusOn();
        public string HCF005 { get; set; }
        public List<dynamic> ItemList { get; set; }
        public string KTypeID { get; set; }
        public string RecID { get; set; }
        public string orderinfo { get; set; }
    }

    // Parts of the requests above that the data layer reads member by member.
    /// <summary>The bill a stock check is for: its bill type and the time the submission is allowed from.</summary>
    public class ZENMEFENFocusOn
    {
        public string BillType { get; set; }
        public string ControlAllowedSubmit { get; set; }
    }
    public class BillMasterData
    {
        public string BarCodeSN { get; set; }
        public string BillID { get; set; }
        public string Checker { get; set; }
        public string ConsignProcessStatus { get; set; }
        public string DBRecordStamp { get; set; }
        public string Period { get; set; }
        public string StubId { get; set; }
        public string UseCouponStatus { get; set; }
    }

    public class RequestPartData
    {
        public string AssessType { get; set; }
        public string BillParam { get; set; }
        public string Comment { get; set; }
    }

    public class MainParamsData
    {
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string SingleComTypeID { get; set; }
    }

    public class InsertDetailData
    {
        public string BTypeID { get; set; }
        public string CLDID { get; set; }
        public string ClothingTypeID { get; set; }
        public string Comment { get; set; }
        public string DeptID { get; set; }
        public string TaskName { get; set; }
    }

    public class WhereData
    {
        public string key { get; set; }
        public string val { get; set; }
    }

    public class AccpowerData
    {
        public string CompanyID { get; set; }
    }

    public class SearchDateData
    {
        public bool byMonth { get; set; }
        public string datFrom { get; set; }
        public string datTo { get; set; }
        public string month { get; set; }
        public string year { get; set; }
    }

    public class FieldData
    {
        public string changetype { get; set; }
    }

    public class BillObjectData
    {
        public string BilltypeID { get; set; }
        public string RelationID { get; set; }
        public string vchcode { get; set; }
    }

    public class UserData
    {
        public string database { get; set; }
        public string userCode { get; set; }
    }
}
