using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using DBUtility.PhoneInterface;

namespace DBUtility.Common
{
    /// <summary>
    /// The client's settings, the account-set reads and writes its parts call, and the members the three
    /// parts read on its bill models. The client works on the account set of the running web request
    /// (WEBEditionName.WebRequestAccount); the ERP web API's settings are appSettings named
    /// "GraspCGMApiClient." + the member (the address points at 127.0.0.1). The reads whose statements no
    /// file holds run the account set's procedure of the member's name, as the data layer does.
    /// </summary>
    public partial class GraspCGMApiClient
    {
        private static string Setting(string name) { return ConfigurationManager.AppSettings["GraspCGMApiClient." + name]; }

        private string AppKey { get { return Setting("AppKey"); } }
        private string AppSecret { get { return Setting("AppSecret"); } }
        private string Format { get { return Setting("Format"); } }
        private string SignMethod { get { return Setting("SignMethod"); } }
        private string Version { get { return Setting("Version"); } }
        private string GraspWebApiAddress { get { return Setting("GraspWebApiAddress"); } }
        private int TimeOutSeconds { get { int seconds; return int.TryParse(Setting("TimeOutSeconds"), out seconds) ? seconds : 0; } }
        private string UserName { get { return Setting("UserName"); } }
        private string Password { get { return Setting("Password"); } }
        private string ModuleCode { get { return Setting("ModuleCode"); } }
        private string UploadDir { get { return Setting("UploadDir"); } }
        private string appKey { get { return AppKey; } }
        private string appSecret { get { return AppSecret; } }
        private string accessToken { get { return Setting("AccessToken"); } }

        private static string DbName { get { return WEBEditionName.WebRequestAccount.DbName; } }

        /// <summary>The bill of the receipt number and type with its lines and payments (GetGraspCGMBillData).</summary>
        private DlyNdxModel GetDlyNdxModel(string VchCode, int BillTypeID)
        {
            return GetGraspCGMBillData(VchCode, BillTypeID);
        }

        private bool GetIfTest() { return Convert.ToBoolean(Setting("IsTest") ?? "false"); }
        private bool GetIfOsys() { return Convert.ToBoolean(Setting("IsOsys") ?? "false"); }

        /// <summary>The warehouse's code and name.</summary>
        private Tuple<string, string> GetWarehouseInfo(string WarehouseCode)
        {
            DataTable table = AccountSetProcedure.First(AccountSetProcedure.Run(DbName, "GetWarehouseInfo", new { WarehouseCode }));
            if (table.Rows.Count == 0 || table.Columns.Count < 2) return Tuple.Create("", "");
            return Tuple.Create(Convert.ToString(table.Rows[0][0]), Convert.ToString(table.Rows[0][1]));
        }

        /// <summary>The bill template of the bill type and organisation (GetDifTypeInfo).</summary>
        private BasicTemplateModel GetBasicTemplateModel(string BillTypeID, string OrgCode)
        {
            return GetDifTypeInfo(BillTypeID, OrgCode);
        }

        private bool GetIsTax() { return ProcedureFlag("GetIsTax", null); }
        private bool GetDeclareMode() { return ProcedureFlag("GetDeclareMode", null); }

        private string GetCustomerName(string EmCode, string VipCode)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "GetCustomerName", new { EmCode, VipCode }));
        }

        /// <summary>Records the ERP bill made for the receipt.</summary>
        private bool InputSynLog(string BillId, string VchCode, string BillTypeID)
        {
            return ProcedureHasRow("InputSynLog", new { BillId, VchCode, BillTypeID });
        }

        /// <summary>Records a rejected push for a later retry.</summary>
        private bool AddCMPushLogApi(string ErrCode, string VchCode, string BillTypeID)
        {
            return ProcedureHasRow("AddCMPushLogApi", new { ErrCode, VchCode, BillTypeID });
        }

        /// <summary>The dispatch follow-up of a picked bill.</summary>
        private void callback_SOrder_Dispatching(string VchCode)
        {
            AccountSetProcedure.Run(DbName, "callback_SOrder_Dispatching", new { VchCode });
        }

        /// <summary>Removes the bill's data from the platform (the ordering platform's copy when IsZENMEFENBill).</summary>
        private bool DeletBelratorZenmefenBillData(string BillNumberID, bool IsZENMEFENBill)
        {
            SubmitBill dal = new SubmitBill();
            return IsZENMEFENBill ? dal.DeleteBelratorZENMEFENBill(DbName, BillNumberID) : dal.DeleteBelratorBill(DbName, BillNumberID);
        }

        /// <summary>Sets the line's status-flow fields from the account set's procedure of that name (same-named columns).</summary>
        private void InitBakDlyStatusFlow2Model(BakDlyModel line)
        {
            DataTable table = AccountSetProcedure.First(AccountSetProcedure.Run(DbName, "InitBakDlyStatusFlow2Model", new { line.Vchcode, line.VchType, line.DlyOrder, line.PTypeID }));
            if (table.Rows.Count == 0) return;
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(line);
            foreach (DataColumn column in table.Columns)
            {
                PropertyDescriptor property = properties.Find(column.ColumnName, true);
                object value = table.Rows[0][column];
                if (property == null || property.IsReadOnly || value == DBNull.Value) continue;
                property.SetValue(line, Convert.ChangeType(value, property.PropertyType));
            }
        }

        /// <summary>Appends the text to today's file in the folder (below the program's folder).</summary>
        private void WriteSysLog(string folder, string text)
        {
            global::CMAPIHelper.CMLoggerHelper.AppendDated(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text);
        }

        private static bool ProcedureHasRow(string procedure, object param)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(DbName, procedure, param)).Rows.Count > 0;
        }

        private static bool ProcedureFlag(string procedure, object param)
        {
            string value = AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, procedure, param));
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        partial class DlyNdxModel
        {
            public string VchDate { get; set; }
            public string DepID { get; set; }
            public string ExecDepID { get; set; }
            public string Operator { get; set; }
            public string CustomerID { get; set; }
            public string Maker { get; set; }
            public string SchemeCode { get; set; }
            public string PreDate { get; set; }
            public string Confirm { get; set; }
            public string PriceConfirm { get; set; }
            public string IsContract { get; set; }
            public string Freight { get; set; }
            public string CurrencyId { get; set; }
            public string CurrencyRate { get; set; }
            public string TotalMoney { get; set; }
            public string TotalMoneyShow { get; set; }
            public string IsCut { get; set; }
            public string OwnerBranch { get; set; }
            public string ArriveAddress { get; set; }
            public string DepProcess { get; set; }
            public string ContactorId { get; set; }
            public string TotalBoxCount { get; set; }
            public string PackReq { get; set; }
            public string ConvertBillIDS { get; set; }
            public string CreateTime { get; set; }
            public string CreateTimeDate { get; set; }
            public string EnteringDate { get; set; }
            public string CheckTime { get; set; }
            public string Checker { get; set; }
            public string FinalTime { get; set; }
            public string EndEr { get; set; }
            public string IsReview { get; set; }
            public string Memo { get; set; }
            public string DispatchCfm { get; set; }
            public string DispatchDay { get; set; }
            public string Discount { get; set; }
            public string PersonNumber { get; set; }
            public string CorrespondType { get; set; }
            public string BillStatus { get; set; }
            public string WarehouseCode { get; set; }
            public string OrgCode { get; set; }
            public string VipCode { get; set; }
            public string MachineCode { get; set; }
            public string EmCode { get; set; }
            public string DepCode { get; set; }
            public string StoreCode { get; set; }
            public string PosCode { get; set; }
            public string ShiftCode { get; set; }
            public string TotalAmount { get; set; }
            public string DiscountAmount { get; set; }
            public string Comment { get; set; }
            public string Explain { get; set; }
            public string OrderNumber { get; set; }
            public string CashierCode { get; set; }
            public string VipCardNo { get; set; }
            public string Spare01 { get; set; }
            public string Spare02 { get; set; }
            public string Spare03 { get; set; }
            public string Spare04 { get; set; }
            public string Spare05 { get; set; }
            public string Spare06 { get; set; }
            public string Spare07 { get; set; }
            public string Spare08 { get; set; }
            public string Spare09 { get; set; }
            public string Spare10 { get; set; }
            public string Spare11 { get; set; }
            public string TaxRate { get; set; }
            /// <summary>The lines and payments under the names the parts read (detail, settledetail).</summary>
            public List<BakDlyModel> bakDlyDetailList { get { return detail; } set { detail = value; } }
            public List<BakDlyModel> BakDlyList { get { return detail; } set { detail = value; } }
            public List<BakDlyModel> BakDlys { get { return detail; } set { detail = value; } }
            public List<SettleModel> SettleModelList { get { return settledetail; } set { settledetail = value; } }
            public List<SettleModel> NdxSummary { get { return settledetail; } set { settledetail = value; } }
        }

        partial class BakDlyModel
        {
            public string Id { get; set; }
            public string VchCode { get; set; }
            public string InvID { get; set; }
            public string PackDemand { get; set; }
            public string ProjectNote { get; set; }
            public string ProjectNote1 { get; set; }
            public string ProjectNote2 { get; set; }
            public string ProjectNote3 { get; set; }
            public string ProjectNote4 { get; set; }
            public string ProjectNote5 { get; set; }
            public string ProjectNote6 { get; set; }
            public string ProjectNote7 { get; set; }
            public string ProjectNote8 { get; set; }
            public string ProjectNote9 { get; set; }
            public string ProjectNote10 { get; set; }
            public string Num { get; set; }
            public string CusPrice { get; set; }
            public string CusPriceShow { get; set; }
            public string Memo { get; set; }
            public string ProjectID { get; set; }
            public string DepID { get; set; }
            public string TechNotes { get; set; }
            public string OptPriceOut { get; set; }
            public string SalePolicy { get; set; }
            public string SalePoint { get; set; }
            public string IsGive { get; set; }
            public string IsChange { get; set; }
            public string AccountProcess { get; set; }
            public string CreateTime { get; set; }
            public string CreateTimeDate { get; set; }
            public string Closed { get; set; }
            public string CloseDate { get; set; }
            public string QtyDecimals { get; set; }
            public string ExecPlan { get; set; }
            public string CloseEr { get; set; }
            public string DiscountChange { get; set; }
            public string MDiscount { get; set; }
            public string OptPrice { get; set; }
            public string MainQty { get; set; }
            public string MoneyTotalShow { get; set; }
            public string PrintTimes { get; set; }
            public string CheckAll { get; set; }
            public string InvUnitSize { get; set; }
            public string Assistqty { get; set; }
            public string Discounttype { get; set; }
            public string InvPackUnitSize { get; set; }
            public string InvPackRate { get; set; }
            public string IsSales1 { get; set; }
            public string objectid { get; set; }
            public string GoodsCode { get; set; }
            public string BarCode { get; set; }
            public string YhCode { get; set; }
            public string UnitCode { get; set; }
            public string PCode { get; set; }
            public string Ssx { get; set; }
            public string Mfg { get; set; }
            public string Munit { get; set; }
            public string Qty2 { get; set; }
            public string Price2 { get; set; }
            public string Price3 { get; set; }
            public string GoodsDiscount { get; set; }
            public string AutoDiscount { get; set; }
            public string ManualDiscount { get; set; }
            public string LineDiscount { get; set; }
            public string DiscountType { get; set; }
            public string ManualDiscountManager { get; set; }
            public string B3cHsRetailAmt { get; set; }
            public string HandSale { get; set; }
            public string B3cDiscountRate { get; set; }
            public string B3cTicketValue { get; set; }
            public string B3cSpecificPromotions { get; set; }
            public string B3cMarketingMethods { get; set; }
            public string B3cDiscountPercentage { get; set; }
            public string B3cHsPoints { get; set; }
            public string B3cHsBatchNumber { get; set; }
            public string B3cHsMemberCouponCode { get; set; }
            public string B3cSettleAmt { get; set; }
            public string B3cHsMemberCouponQty { get; set; }
            public string B3cSaleAmt { get; set; }
            public string B3cHsQuotaConfirm { get; set; }
            public string B3cHsAmt { get; set; }
            public string B3cHsSaleAmt { get; set; }
            public string B3cHsActFlag { get; set; }
            public string B3cHsActivCode { get; set; }
            public string B3cHsActivEndDate { get; set; }
            public string B3cHsActivType { get; set; }
            public string B3cHsActivLevel { get; set; }
            public string B3cPriceExcessReasonCode { get; set; }
            public string B3cPriceExcessReasonValue { get; set; }
            public string B3cHsMemberBalanceAmt { get; set; }
            public string B3cHsMemberCashAmt { get; set; }
            public string RowId { get; set; }
            /// <summary>The line's serial numbers as text (SerialNo's SN).</summary>
            public List<string> Serial { get { return SerialNo == null ? new List<string>() : SerialNo.ConvertAll(s => s.SN); } }
        }

        partial class SettleModel
        {
            public string ModeCode { get; set; }
            public string Amount { get; set; }
            public string FormCode { get; set; }
            public string InAmount { get; set; }
            public string ParValue { get; set; }
            public string Banlance { get; set; }
            public string AccNumber { get; set; }
            public string IntegralMoney { get; set; }
            public string IntegralPoint { get; set; }
            public string PrevPoint { get; set; }
            public string Point { get; set; }
            public string AwardPoint { get; set; }
            public string CardId { get; set; }
            public string CardName { get; set; }
            public string CardType { get; set; }
            public string ExpireDate { get; set; }
            public string PayTime { get; set; }
            public string ExchangeRate { get; set; }
            public string RowId { get; set; }
        }

        partial class BasicTemplateModel
        {
            public string SaleNDXTypeCode { get; set; }
        }
    }
}
