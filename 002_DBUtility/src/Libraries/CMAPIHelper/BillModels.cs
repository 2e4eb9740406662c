// The program's ERP web API client library (CMAPIHelper, not shipped; written from its callers): the bill
// headers and lines the program fills, with the members it sets. They are sent as JSON.
using System;
using System.Collections.Generic;

namespace CMAPIHelper
{
    /// <summary>The header of a sale order sent for audit (CMGraspBillSaleOrderRequest).</summary>
    public class SaleOrderNdx
    {
        public int VchCode { get; set; }
        public string OperationDate { get; set; }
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
        public decimal TotalMoney { get; set; }
        public decimal TotalMoneyShow { get; set; }
        public string IsCut { get; set; }
        public string OwnerBranch { get; set; }
        public string ArriveAddress { get; set; }
        public string DepProcess { get; set; }
        public string ContactorId { get; set; }
        public string TotalBoxCount { get; set; }
        public string PackReq { get; set; }
        public string ConvertBillIDS { get; set; }
        public string CreateTime { get; set; }
        public DateTime CreateTimeDate { get; set; }
        public DateTime EnteringDate { get; set; }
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
        public List<SaleOrderDetail> SaleOrderDetails { get; set; }
    }

    /// <summary>One line of a sale order (SaleOrderNdx.SaleOrderDetails).</summary>
    public class SaleOrderDetail
    {
        public decimal Id { get; set; }
        public string VchCode { get; set; }
        public int INDX { get; set; }
        public string InvID { get; set; }
        public decimal PackDemand { get; set; }
        public decimal Discount { get; set; }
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
        public decimal Num { get; set; }
        public decimal CusPrice { get; set; }
        public decimal CusPriceShow { get; set; }
        public decimal DiscountPrice { get; set; }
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
        public decimal Closed { get; set; }
        public string CloseDate { get; set; }
        public string QtyDecimals { get; set; }
        public string ExecPlan { get; set; }
        public decimal CloseEr { get; set; }
        public string DiscountChange { get; set; }
        public string MDiscount { get; set; }
        public string OptPrice { get; set; }
        public string MainQty { get; set; }
        public decimal MoneyTotalShow { get; set; }
        public string PrintTimes { get; set; }
        public string CheckAll { get; set; }
        public string InvUnitSize { get; set; }
        public string Assistqty { get; set; }
        public string Discounttype { get; set; }
        public string InvPackUnitSize { get; set; }
        public string InvPackRate { get; set; }
        public string IsSales1 { get; set; }
        public string objectid { get; set; }
    }

    /// <summary>The header of a sale bill sent for posting (CMGraspBillSaleRequest.VchBase).</summary>
    public class SaleNdx
    {
        public int VchCode { get; set; }
        public string VchDate { get; set; }
        public string SaleCistomId { get; set; }
        public string RecordNumber { get; set; }
        public string ChiefSalesmanId { get; set; }
        public string DepartmentId { get; set; }
        public string StoreId { get; set; }
        public string PosId { get; set; }
        public string ShiftId { get; set; }
        public string SaleCistomName { get; set; }
        public string Summary { get; set; }
        public double TotalAmount { get; set; }
        public double PreferenceAmount { get; set; }
        public string WarehouseId { get; set; }
        public string WarehouseName { get; set; }
        public string SaleNDXType { get; set; }
        public string Comment { get; set; }
        public string Explain { get; set; }
        public string OrderNumber { get; set; }
        public string CashierId { get; set; }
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
        public List<SaleDetail> SaleDetailList { get; set; }
        public List<SaleSettleDetail> SaleSettleDetailsList { get; set; }
    }

    /// <summary>One goods line of a sale bill (SaleNdx.SaleDetailList).</summary>
    public class SaleDetail
    {
        public int ProductId { get; set; }
        public string Barcode { get; set; }
        public string OperationType { get; set; }
        public string WarehouseId { get; set; }
        public int UnitId { get; set; }
        public string BatchProductBrandId { get; set; }
        public string Ssx { get; set; }
        public string Mfg { get; set; }
        public double Qty { get; set; }
        public double MultipleQuantity { get; set; }
        public double Qty2 { get; set; }
        public double Price { get; set; }
        public double Price2 { get; set; }
        public double Price3 { get; set; }
        public double Total { get; set; }
        public double DiscountPrice { get; set; }
        public double DiscountTotal { get; set; }
        public double Sale { get; set; }
        public double GoodsDiscount { get; set; }
        public double AutoDiscount { get; set; }
        public double ManualDiscount { get; set; }
        public string LineDiscount { get; set; }
        public string DiscountType { get; set; }
        public string ManualDiscountManager { get; set; }
        public string RetailAmount { get; set; }
        public string HandSale { get; set; }
        public double B3cDiscountRate { get; set; }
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
        public int RowId { get; set; }
        public string ManualDiscountAgreement { get; set; }
        public List<string> Serials { get; set; }
    }

    /// <summary>One payment line of a sale bill (SaleNdx.SaleSettleDetailsList).</summary>
    public class SaleSettleDetail
    {
        public string PayModeId { get; set; }
        public double PayAmount { get; set; }
        public string PayFormId { get; set; }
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
        public string Spare12 { get; set; }
        public string Spare13 { get; set; }
        public string Spare14 { get; set; }
        public string Spare15 { get; set; }
        public int RowId { get; set; }
    }
    /// <summary>The serial numbers of one goods line.</summary>
    public class SerialBinding
    {
        public List<string> serialNo { get; set; }

        public void AddSerialNo(string serial)
        {
            serialNo.Add(serial);
        }
    }

    /// <summary>The source a sale order comes from (CMGraspBillSaleOrderRequest.DataType).</summary>
    public enum CargoRequisitionEnum
    {
        就德CGM_CLOUD
    }
}
