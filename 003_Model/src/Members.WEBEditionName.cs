using System.Collections.Generic;

namespace Model
{
    // Members the WEBEditionName folder of DBUtility reads and writes on these models.
    // An internal member is another spelling of a request field and holds its value: form binding sees one name.
    public partial class Belrator_UpimageDetaModel
    {
        public string data_id { get; set; }
        public string eTypeid { get; set; }
        public string entry_id { get; set; }
        public string fddate { get; set; }
        public string foleder { get; set; }
        public string moduleName { get; set; }
        public string pagetype { get; set; }
        public string ps { get; set; }
        public string sid { get; set; }
        public string site { get; set; }
        public string url { get; set; }
    }
    public partial class Belrator_UpimageModel
    {
        public string AssetID { get; set; }
        public string BoxCode { get; set; }
        public string EmpID { get; set; }
        public string brandName { get; set; }
        public List<Belrator_UpimageDetaModel> imgDeta { get; set; }
        public string isPass { get; set; }
        public string mallName { get; set; }
        public string name { get; set; }
        public string shopType { get; set; }
        public string state { get; set; }
        public string taskCount { get; set; }
        public string type { get; set; }
        public string typeName { get; set; }
    }
    public partial class Web_Query
    {
        public partial class FileData
        {
            public string FileName { get; set; }
        }
        public class PtypePriceCodeItem
        {
            public string ptypecode { get; set; }
            public string PtypeCode { get; set; }
            public string BarCode { get; set; }
            public string UnitBarCode { get; set; }
        }
        public class PtypePriceTypeItem
        {
            public string pricetype { get; set; }
            public string ptypeid { get; set; }
            public string isvalid { get; set; }
        }
        public partial class CallPlanningExcelDataModel
        {
            public string BillNo { get; set; }
            public string ClientCode_Customer { get; set; }
            public string Action { get; set; }
            public string ClientCode { get; set; }
            public string ClientName { get; set; }
            public string CustomerName { get; set; }
            public string DepartmentCode { get; set; }
            public string DriverCode { get; set; }
            public string DriverName { get; set; }
            public string ParallelTypeName { get; set; }
            public string PersonName { get; set; }
            public string PrincipalName { get; set; }
            public string PtypeCode { get; set; }
            public string PtypeName { get; set; }
            public string QuotationDate { get; set; }
            public string Spec { get; set; }
            public string Supplier { get; set; }
            public string VehicleNo { get; set; }
        }
        public partial class CustomerLineBtype
        {
            public string BaseLineID { get; set; }
            public string BtypeCode { get; set; }
            public string BtypeName { get; set; }
            public bool IsOrder { get; set; }
            public int? PageIndex { get; set; }
            public string SearchType { get; set; }
            public string TypeId { get; set; }
        }
        public partial class EditBelratorCarLoadBillDataModel
        {
            public string CarAfterAddress { get; set; }
            public string CarBeforeAddress { get; set; }
            public string CarMemberPhone { get; set; }
            public string CarNumber { get; set; }
            public string CarOne { get; set; }
            public string CarOneAPPPhoneNumber { get; set; }
            public string CarOneCloudNumber { get; set; }
            public string CarOneLatitude { get; set; }
            public string CarOneLongitude { get; set; }
            public string CarOneSummaryCode { get; set; }
            public string CloudNumber1 { get; set; }
            public string CloudNumber2 { get; set; }
            public string CloudNumber3 { get; set; }
            public string CloudNumberText { get; set; }
            public string Number { get; set; }
        }
        public partial class GetBtypeDataForCallPlanningModel
        {
            public bool IsOrder { get; set; }
            public int? PageIndex { get; set; }
            public string Search { get; set; }
            public string SearchType { get; set; }
            public string VenCusName { get; set; }
            public string WaterBillName { get; set; }
        }
        public partial class GetCallPlanningByBillIDModel
        {
            public string IsGap { get; set; }
            public int? PageIndex { get; set; }
            public string ReadingBillID { get; set; }
            public string WinBillID { get; set; }
        }
        public partial class GetCusSignDataModel
        {
            public string BillType { get; set; }
            public int CurrentPageIndex { get; set; }
            public string CusId { get; set; }
            public string ID { get; set; }
            public string Num { get; set; }
            public string OrderUsers_Id { get; set; }
            public string Phone { get; set; }
            public int RowIndex { get; set; }
            public string Status { get; set; }
            public string UserName { get; set; }
            public int UserPageSize { get; set; }
            public string UserPhone { get; set; }
            public string UserType { get; set; }
            public string endTime { get; set; }
            public string fieldId { get; set; }
            internal int page { get { return Page; } set { Page = value; } }
            public int rows { get; set; }
            public string salesmanId { get; set; }
            public string signType { get; set; }
            public string startTime { get; set; }
            public string subCompanyID { get; set; }
        }
        public partial class GetCusSignImageDataModel
        {
            public string BillType { get; set; }
            public int CurrentPageIndex { get; set; }
            public string CusId { get; set; }
            public string ID { get; set; }
            public string Num { get; set; }
            public string OrderUsers_Id { get; set; }
            public int RowIndex { get; set; }
            public string SIGN_CarLoadBillID { get; set; }
            public string UserName { get; set; }
            public int UserPageSize { get; set; }
            public string UserPhone { get; set; }
            public string UserType { get; set; }
            internal string cusid { get { return CusId; } set { CusId = value; } }
            public string endTime { get; set; }
            public string fieldId { get; set; }
            internal int page { get { return Page; } set { Page = value; } }
            public int rows { get; set; }
            public string startTime { get; set; }
            public string subCompanyID { get; set; }
        }
        public partial class GetDisplayPlanAtypePtypeDataModel
        {
            public string CenterLine { get; set; }
            public string SchedulingType { get; set; }
            public string code { get; set; }
            public string msg { get; set; }
            public string plan_no { get; set; }
            public string platform_code { get; set; }
            public string started_at { get; set; }
            public string summaryids { get; set; }
            public string template_index { get; set; }
        }
        public partial class GetDisplayPlanPtypeDataModel
        {
            public string SchedulingType { get; set; }
            public string code { get; set; }
            public string plan_no { get; set; }
            public string started_at { get; set; }
            public string summaryids { get; set; }
        }
        public partial class GetPtypePriceByPriceTypeModel
        {
            public List<PtypePriceCodeItem> PtypeCode { get; set; }
            public List<PtypePriceTypeItem> PtypeInfoByPriceType { get; set; }
            public List<PtypePriceCodeItem> Ptypelist { get; set; }
            public string Sort { get; set; }
            public string hashtag { get; set; }
            public string loadingsystemid { get; set; }
        }
        public partial class GetUserDispatchAccountReportModel
        {
            public string AccountType { get; set; }
            public string AccountTypeIDs { get; set; }
            public string BeginTime { get; set; }
            public string BrandPath { get; set; }
            public int CAType { get; set; }
            public string CarUserPhone { get; set; }
            public string ClassId { get; set; }
            public string ClassName { get; set; }
            public string Collection { get; set; }
            public string CollectionType { get; set; }
            public string ColorPid { get; set; }
            public string CusID { get; set; }
            public string Dispatchbilltablename { get; set; }
            public string EndTime { get; set; }
            public int HuoType { get; set; }
            public string OilCategory { get; set; }
            public int PageIndex { get; set; }
            public string PersonCode { get; set; }
            public int PrintStatus { get; set; }
            public string PropType { get; set; }
            public string PropWhere { get; set; }
            public string StartDate { get; set; }
            public int TermType { get; set; }
            public string Type { get; set; }
            public string TypeIDs { get; set; }
            public string UserOrgID { get; set; }
            public string YearMon { get; set; }
            public string ZenmefenID { get; set; }
            public int dispatchflag { get; set; }
            public string dt2 { get; set; }
            public string dt3 { get; set; }
        }
        public partial class OnlyKeyValue
        {
            public string KeyValue { get; set; }
        }
        public partial class UpdateCustomerModel
        {
            public string Area { get; set; }
            public string AreaFullName { get; set; }
            public string AreaTypeId { get; set; }
            public string ArreasBlackName { get; set; }
            public string BankAccount { get; set; }
            public string BelongsToName { get; set; }
            public string BillingType { get; set; }
            public string City { get; set; }
            public string ClientID { get; set; }
            public string ClientName { get; set; }
            public string CompanyId { get; set; }
            public string Contacts { get; set; }
            public string CreditTotal { get; set; }
            public string CstFullName { get; set; }
            public string CstName { get; set; }
            public string CustomerLevel { get; set; }
            public string DepAdd { get; set; }
            public string District { get; set; }
            public string EMail { get; set; }
            internal string Email { get { return EMail; } set { EMail = value; } }
            public string EmployeeCode { get; set; }
            public string EmployeeID { get; set; }
            internal string EtypeId { get { return ETypeID; } set { ETypeID = value; } }
            public string Fax { get; set; }
            public string FinanceRemark { get; set; }
            public string FullName { get; set; }
            public string Id { get; set; }
            public string IsCommonNewName { get; set; }
            public string IsCstApply { get; set; }
            public string IsStop { get; set; }
            internal string LoginId { get { return LoginID; } set { LoginID = value; } }
            public string Memo { get; set; }
            public string MobilePhone { get; set; }
            public string Nick { get; set; }
            public string OldDataModifyTime { get; set; }
            internal string ParId { get { return ParID; } set { ParID = value; } }
            public string ParentClass { get; set; }
            public string ParentID { get; set; }
            public string ParentUserCode { get; set; }
            public string PersonName { get; set; }
            public string PriceLevel { get; set; }
            public string Province { get; set; }
            public string RangeEnd { get; set; }
            public string RangeStart { get; set; }
            public string Remark { get; set; }
            public string RepName { get; set; }
            public string SaveType { get; set; }
            public string SeaNum { get; set; }
            public string ShortCode { get; set; }
            public string SpecialBillRemark { get; set; }
            public string StdCstLvlName { get; set; }
            public string Street { get; set; }
            public string TagIds { get; set; }
            public string TagName { get; set; }
            public string Tags { get; set; }
            public string TaxNumber { get; set; }
            public string Tel { get; set; }
            public string Telephone { get; set; }
            public string TypeID { get; set; }
            internal string TypeId { get { return TypeID; } set { TypeID = value; } }
            public string Website { get; set; }
            public string Zip { get; set; }
            public string cAccount { get; set; }
            public string cCCCode { get; set; }
            public string cCName { get; set; }
            public string cCusAbbName { get; set; }
            public string cCusAddress { get; set; }
            public string cCusBank { get; set; }
            public string cCusCode { get; set; }
            public string cCusDepart { get; set; }
            public string cCusHand { get; set; }
            public string cCusName { get; set; }
            public string cCusPerson { get; set; }
            public string cCusPhone { get; set; }
            public string cCusPostCode { get; set; }
            public string cCusStatus { get; set; }
            public string cCusType { get; set; }
            public string cEmail { get; set; }
            public string cFax { get; set; }
            public string cVenHand { get; set; }
            public string cVenPerson { get; set; }
            public string cVenPhone { get; set; }
            public string cpersondomain { get; set; }
            public string dCreateDate { get; set; }
            public string iflag { get; set; }
            public string npIsCredit { get; set; }
            public string opType { get; set; }
        }
        public partial class UpdateVolumeWeightModel
        {
            /// <summary>Stand-in for the hidden names of the calculation types: each is its own name.</summary>
            public static class CalculationTYPE { public const string SaleUnit = "SaleUnit"; }
            public string BarType { get; set; }
            public string CalculationType { get; set; }
            public string FormulaType { get; set; }
            public string PType { get; set; }
            public string Pid { get; set; }
            public string Type { get; set; }
            public string UnitID { get; set; }
            public string UnitId { get; set; }
            public string UpdateableUnit { get; set; }
        }
        public partial class WebMenuModel
        {
            public string IsMenu { get; set; }
            public string MenuID { get; set; }
            public string Name { get; set; }
            public string NameEN { get; set; }
            public string ParentMenuID { get; set; }
            public string StatusSign { get; set; }
            public string URL { get; set; }
        }
    }
    public partial class JsonClass
    {
        public partial class EditMessagePushConfigDataInputDto
        {
            public int ConfigIndex { get; set; }
            public string EditValue { get; set; }
            public string ItemId { get; set; }
        }
        public partial class DispatchWriteGraspBillModel
        {
            public string BillID { get; set; }
            public string BillNumber { get; set; }
        }
        public partial class SubmitAddOrEditBtype
        {
            internal string Address { get { return address; } set { address = value; } }
            public string EtypeId { get; set; }
            public string FullName { get; set; }
            public string IsAdd { get; set; }
            public string Memo { get; set; }
            public string OperateType { get; set; }
            public string Phone { get; set; }
            public string TagName { get; set; }
            public string Tags { get; set; }
            public string TypeId { get; set; }
        }
    }
}
