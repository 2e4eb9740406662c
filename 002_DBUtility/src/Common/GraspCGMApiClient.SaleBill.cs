/*
 * Pushes one stored sale bill to a remote bill API. SaleBillPass loads the bill by voucher code
 * and bill type, then builds a SaleNdx header from it using warehouse, template, tax and customer
 * lookups on this partial class. It turns each goods row into a SaleDetail and each payment row
 * into a SaleSettleDetail, then sends the request through a new API client. A positive error code
 * in the reply is recorded through AddCMPushLogApi, and any other code is logged with the request
 * body and masked credentials. Exceptions are caught and returned as an error response instead of
 * being rethrown.
 */
using CMAPIHelper;
using DBUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DBUtility.Common
{
    public partial class GraspCGMApiClient
    {

        public CMGraspBillResponse SaleBillPass(string VchCode, string BillType, string BillTypeID, bool IsDispatch = false)
        {
            CMGraspBillResponse clientResponse = new CMGraspBillResponse();
            SaleNdx request = new SaleNdx();

            // Default error title and logger type for a normal push; both are switched below when
            // the push comes from dispatching.
            string errorTitle = "推送错误：";
            var loggerType = Config.config_21Grasp;

            if (IsDispatch)
            {
                // Dispatch mode changes only where the reply is logged and how exception messages
                // are titled, and it also triggers the dispatching callback after the push.
                loggerType = Config.config_21GraspPickingGoods;
                errorTitle = "拣货推送错误：";
            }

            try
            {
                // A fresh client is built on each call from this instance's credentials, so
                // credential changes on the instance apply to the next push.
                var client = new CMGraspApiClient(this.UserName, this.Password, this.ModuleCode, this.UploadDir, this.appKey, this.appSecret, this.accessToken);

                // Convert.ToInt32 throws on a non-numeric BillTypeID, and the catch block below
                // turns that into the "-99" error response.
                var dlyNdxModel = GetDlyNdxModel(VchCode, Convert.ToInt32(BillTypeID));

                if (dlyNdxModel == null)
                {
                    // A missing bill returns at once with ErrCode "-99", before any request is
                    // built or logged.
                    clientResponse.Message = "当前单据未找到。";
                    clientResponse.ErrMsg = "当前单据未找到。";
                    clientResponse.ErrCode = "-99";
                    return clientResponse;
                }

                var warehouseInfo = GetWarehouseInfo(dlyNdxModel.WarehouseCode);

                // The template may be absent, in which case SaleNDXType is sent as an empty
                // string.
                var basicTemplateModel = GetBasicTemplateModel(BillTypeID, dlyNdxModel.OrgCode);

                var isTax = GetIsTax();
                bool isAutoSpool = GetDeclareMode();
                List<SaleDetail> detailListSimplify;
                List<SaleSettleDetail> paymentListSimplify;
                // The voucher date sent is the moment of pushing, not a date taken from the stored
                // bill.
                string deliveryDate = DateTimeOffset.Now.ToString("yyyy-MM-dd HH:mm:ss");

                #region 单据
                request.VchCode = dlyNdxModel.VchCode;
                request.VchDate = deliveryDate;
                request.SaleCistomId = dlyNdxModel.VipCode;
                request.RecordNumber = dlyNdxModel.MachineCode;
                request.ChiefSalesmanId = dlyNdxModel.EmCode;
                request.DepartmentId = dlyNdxModel.DepCode;
                request.StoreId = dlyNdxModel.StoreCode;
                request.PosId = dlyNdxModel.PosCode;
                request.ShiftId = dlyNdxModel.ShiftCode;
                request.SaleCistomName = GetCustomerName(dlyNdxModel.EmCode, dlyNdxModel.VipCode);
                request.Summary = dlyNdxModel.Summary;
                // Amounts are rounded to two places with midpoint away from zero. For example,
                // 2.125 becomes 2.13 instead of the banker's 2.12.
                request.TotalAmount = Math.Round(Convert.ToDouble(dlyNdxModel.TotalAmount), 2, MidpointRounding.AwayFromZero);
                request.PreferenceAmount = Math.Round(Convert.ToDouble(dlyNdxModel.DiscountAmount), 2, MidpointRounding.AwayFromZero);
                // Null or empty warehouse id and name are normalised to "", so the request never
                // carries null for these two fields.
                request.WarehouseId = string.IsNullOrEmpty(warehouseInfo.Item1) ? "" : warehouseInfo.Item1;
                request.WarehouseName = string.IsNullOrEmpty(warehouseInfo.Item2) ? "" : warehouseInfo.Item2;
                request.SaleNDXType = basicTemplateModel == null ? "" : basicTemplateModel.SaleNDXTypeCode;
                request.Comment = dlyNdxModel.Comment;
                request.Explain = dlyNdxModel.Explain;
                request.OrderNumber = dlyNdxModel.OrderNumber;
                request.CashierId = dlyNdxModel.CashierCode;
                request.VipCardNo = dlyNdxModel.VipCardNo;
                request.Spare01 = dlyNdxModel.Spare01;
                request.Spare02 = dlyNdxModel.Spare02;
                request.Spare03 = dlyNdxModel.Spare03;
                request.Spare04 = dlyNdxModel.Spare04;
                request.Spare05 = dlyNdxModel.Spare05;
                request.Spare06 = dlyNdxModel.Spare06;
                request.Spare07 = dlyNdxModel.Spare07;
                request.Spare08 = dlyNdxModel.Spare08;
                request.Spare09 = dlyNdxModel.Spare09;
                request.Spare10 = dlyNdxModel.Spare10;
                request.Spare11 = dlyNdxModel.Spare11;
                // With tax enabled the rate is sent twice joined by "@", so a rate of 13 becomes
                // "13@13". Without tax it is sent as an empty string.
                request.TaxRate = isTax ? Convert.ToDouble(dlyNdxModel.TaxRate).ToString() + "@" + Convert.ToDouble(dlyNdxModel.TaxRate).ToString() : "";

                detailListSimplify = new List<SaleDetail>();
                paymentListSimplify = new List<SaleSettleDetail>();
                #endregion

                // Each goods row becomes one SaleDetail. Its serial numbers are copied into a
                // SerialBinding list so they can travel with the line.
                foreach (var item in dlyNdxModel.BakDlys)
                {
                    var serial = new SerialBinding();

                    serial.serialNo = new List<string>();
                    item.Serial.ForEach(serial.AddSerialNo);

                    var saleDetail = new SaleDetail();
                    #region 商品详情
                    // Product and unit ids must be numeric strings; a non-numeric value throws,
                    // and the whole push fails through the catch block.
                    saleDetail.ProductId = Convert.ToInt32(item.GoodsCode);
                    saleDetail.Barcode = item.BarCode;
                    // Every line is sent with the fixed operation type "Auto".
                    saleDetail.OperationType = "Auto";
                    saleDetail.WarehouseId = item.YhCode;
                    saleDetail.UnitId = Convert.ToInt32(item.UnitCode);
                    saleDetail.BatchProductBrandId = item.PCode;
                    //批次
                    saleDetail.Ssx = item.Ssx;
                    saleDetail.Mfg = item.Mfg;
                    saleDetail.Qty = Convert.ToDouble(item.Qty);
                    saleDetail.MultipleQuantity = Convert.ToDouble(item.Munit);
                    saleDetail.Qty2 = Convert.ToDouble(item.Qty2);
                    saleDetail.Price = Convert.ToDouble(item.Price);
                    saleDetail.Price2 = Convert.ToDouble(item.Price2);
                    saleDetail.Price3 = Convert.ToDouble(item.Price3);
                    saleDetail.Total = Convert.ToDouble(item.Total);
                    saleDetail.DiscountPrice = Convert.ToDouble(item.DiscountPrice);
                    saleDetail.DiscountTotal = Convert.ToDouble(item.DiscountTotal);
                    saleDetail.Sale = Convert.ToDouble(item.Discount);
                    saleDetail.GoodsDiscount = Convert.ToDouble(item.GoodsDiscount);
                    saleDetail.AutoDiscount = Convert.ToDouble(item.AutoDiscount);
                    saleDetail.ManualDiscount = Convert.ToDouble(item.ManualDiscount);
                    saleDetail.LineDiscount = item.LineDiscount;
                    saleDetail.DiscountType = item.DiscountType;
                    saleDetail.ManualDiscountManager = Convert.ToString(item.ManualDiscountManager);
                    saleDetail.RetailAmount = Convert.ToString(item.B3cHsRetailAmt);
                    saleDetail.HandSale = Convert.ToString(item.HandSale);
                    saleDetail.B3cDiscountRate = Convert.ToDouble(item.B3cDiscountRate);
                    saleDetail.B3cTicketValue = item.B3cTicketValue;
                    saleDetail.B3cSpecificPromotions = item.B3cSpecificPromotions;
                    saleDetail.B3cMarketingMethods = item.B3cMarketingMethods;
                    saleDetail.B3cDiscountPercentage = item.B3cDiscountPercentage;
                    saleDetail.B3cHsPoints = item.B3cHsPoints;
                    saleDetail.B3cHsBatchNumber = item.B3cHsBatchNumber;
                    saleDetail.B3cHsMemberCouponCode = item.B3cHsMemberCouponCode;
                    // With tax enabled, the amount text is normalised by parsing it as a double
                    // and printing it as a decimal. For example, "5.50" becomes "5.5". Without
                    // tax, the stored text is passed through unchanged.
                    saleDetail.B3cSettleAmt = isTax ? Convert.ToDecimal(Convert.ToDouble(item.B3cSettleAmt)).ToString() : item.B3cSettleAmt;
                    saleDetail.B3cHsMemberCouponQty = item.B3cHsMemberCouponQty;
                    saleDetail.B3cSaleAmt = isTax ? Convert.ToDecimal(Convert.ToDouble(item.B3cSaleAmt)).ToString() : item.B3cSaleAmt;
                    saleDetail.B3cHsQuotaConfirm = item.B3cHsQuotaConfirm;
                    saleDetail.B3cHsAmt = isTax ? Convert.ToDecimal(Convert.ToDouble(item.B3cHsAmt)).ToString() : item.B3cHsAmt;
                    saleDetail.B3cHsSaleAmt = isTax ? Convert.ToDecimal(Convert.ToDouble(item.B3cHsSaleAmt)).ToString() : item.B3cHsSaleAmt;
                    saleDetail.B3cHsActFlag = item.B3cHsActFlag;
                    saleDetail.B3cHsActivCode = item.B3cHsActivCode;
                    saleDetail.B3cHsActivEndDate = item.B3cHsActivEndDate;
                    saleDetail.B3cHsActivType = item.B3cHsActivType;
                    saleDetail.B3cHsActivLevel = item.B3cHsActivLevel;
                    saleDetail.B3cPriceExcessReasonCode = item.B3cPriceExcessReasonCode;
                    saleDetail.B3cPriceExcessReasonValue = item.B3cPriceExcessReasonValue;
                    saleDetail.B3cHsMemberBalanceAmt = item.B3cHsMemberBalanceAmt;
                    saleDetail.B3cHsMemberCashAmt = item.B3cHsMemberCashAmt;
                    saleDetail.RowId = Convert.ToInt32(item.RowId);
                    saleDetail.ManualDiscountAgreement = isTax ? string.Concat(new string[] { item.GoodsDiscount.ToString(), "@", item.AutoDiscount.ToString(), "@", item.ManualDiscount.ToString() }) : "";
                    saleDetail.Serials = serial.serialNo;

                    detailListSimplify.Add(saleDetail);

                    #endregion
                }

                // Each payment row becomes one SaleSettleDetail. Card, balance, points, expiry,
                // pay time and exchange rate are carried in the numbered spare fields by position.
                foreach (var item in dlyNdxModel.NdxSummary)
                {
                    SaleSettleDetail summary = new SaleSettleDetail();
                    #region 付款详情
                    summary.PayModeId = item.ModeCode;
                    summary.PayAmount = Convert.ToDouble(item.Amount);
                    summary.PayFormId = item.FormCode;
                    summary.Spare01 = item.InAmount;
                    summary.Spare02 = item.ParValue;
                    summary.Spare03 = item.Banlance;
                    summary.Spare04 = item.AccNumber;
                    summary.Spare05 = item.IntegralMoney;
                    summary.Spare06 = item.IntegralPoint;
                    summary.Spare07 = item.PrevPoint;
                    summary.Spare08 = item.Point;
                    summary.Spare09 = item.AwardPoint;
                    summary.Spare10 = item.CardId;
                    summary.Spare11 = item.CardName;
                    summary.Spare12 = item.CardType;
                    summary.Spare13 = Convert.ToString(item.ExpireDate);
                    summary.Spare14 = Convert.ToString(item.PayTime);
                    summary.Spare15 = Convert.ToString(item.ExchangeRate);
                    summary.RowId = Convert.ToInt32(item.RowId);

                    paymentListSimplify.Add(summary);
                    #endregion
                }

                request.SaleDetailList = detailListSimplify;
                request.SaleSettleDetailsList = paymentListSimplify;
                var bilRequest = new CMGraspBillSaleRequest();
                bilRequest.LoggerType = loggerType;
                bilRequest.VchBase = request;

                // The reply from the API replaces the response object built so far.
                clientResponse = client.Process(bilRequest);


                // A positive code goes to the push log. Zero, negative or null codes fall to the
                // else branch, because Convert.ToInt32 of a null string gives 0. A non-numeric
                // code throws and is handled by the catch block.
                if (Convert.ToInt32(clientResponse.ErrCode) > 0)
                {
                    // A reply message of exactly "-208" is replaced with a readable "already
                    // posted" text before logging.
                    clientResponse.Message = clientResponse.Message == "-208" ? "已过帐" : clientResponse.Message;

                    bool flag = this.AddCMPushLogApi(clientResponse.ErrCode, VchCode, BillTypeID);
                }
                else
                {
                    // On a non-positive code, the reply, the connection settings and the full
                    // request body are written to the request log for diagnosis.
                    CMLoggerHelper.EnvLoggerFactory(Config.config_CmloggerFactory).Create(Config.config_RequestData, JsonConvert.SerializeObject(clientResponse));
                    // Password, app secret and access token are written as "***", so only the user
                    // name, module code, upload dir and app key appear in the log.
                    CMLoggerHelper.EnvLoggerFactory(Config.config_CmloggerFactory).Create(Config.config_RequestData, string.Concat(this.UserName, " || ", "***", " ||1", this.ModuleCode, " || ", this.UploadDir, " ||2", this.appKey, " || ", "***", " || ", "***"));
                    CMLoggerHelper.EnvLoggerFactory(Config.config_CmloggerFactory).Create(Config.config_RequestBody, JsonConvert.SerializeObject(request));
                }

                // The dispatching callback runs after every completed push in dispatch mode,
                // whatever the reply code. It is skipped only when an exception escapes earlier.
                if (IsDispatch)
                {
                    this.callback_SOrder_Dispatching(VchCode);
                }
            }
            catch (Exception ex)
            {
                // Any failure during lookup, mapping or sending ends here with ErrCode "-99". The
                // message starts with the mode-specific title, followed by a newline and the
                // exception text.
                clientResponse.ErrCode = "-99";
                clientResponse.Message = errorTitle + "\n" + ex.Message;
                CMLoggerHelper.EnvLoggerFactory(Config.config_CmloggerFactory).Create(Config.config_ExceptionData, ex.ToString());
                CMLoggerHelper.EnvLoggerFactory(Config.config_CmloggerFactory).Create(Config.config_RequestData, string.Concat(this.UserName, " || ", "***", " ||1", this.ModuleCode, " || ", this.UploadDir, " ||2", this.appKey, " || ", "***", " || ", "***"));
                // The request may be only partly filled at this point, because the exception can
                // occur at any mapping step.
                CMLoggerHelper.EnvLoggerFactory(Config.config_CmloggerFactory).Create(Config.config_RequestBody, JsonConvert.SerializeObject(request));
            }

            // A response is always returned: the not-found case, the API reply, or the exception
            // response.
            return clientResponse;
        }
    }
}
