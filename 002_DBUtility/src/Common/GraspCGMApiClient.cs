/*
 * Sends a stored sales document to the Grasp API for order approval. The single method loads the
 * header and its BakDlyList rows through GetDlyNdxModel. It copies them into a SaleOrderNdx with
 * SaleOrderDetail children, rounding money and quantity fields to two decimals, and posts the
 * result as a CMGraspBillSaleOrderRequest through CMGraspApiClient.Process. A reply with a
 * positive BillId is written through InputSynLog. Any other reply, and any exception, is logged
 * together with the connection settings and the serialized request. AppKey, AppSecret and the
 * other connection settings are members of the same partial class.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using CMAPIHelper;
using Model;
using Newtonsoft.Json;

namespace DBUtility.Common
{
    /// <summary>
    /// 格拉斯接口客户端
    /// </summary>
    public partial class GraspCGMApiClient
    {
        /// <summary>
        /// 调用订单审核接口
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="BillType"></param>
        /// <param name="BillTypeID"></param>
        /// <returns></returns>
        public CMGraspBillResponse SaleOrderBillPass(string VchCode, string BillType, string BillTypeID)
        {
            // Starts as an empty reply so the early-return and catch paths have an object to fill;
            // on the normal path it is replaced wholesale by the value Process returns.
            var response = new CMGraspBillResponse();
            // Declared outside the try so the catch block can still serialize whatever part of the
            // payload was filled before the failure.
            SaleOrderNdx saleOrderNdx = new SaleOrderNdx();
            try
            {
                // A new client is built on each call from the class's connection settings; the
                // same settings are logged, with the secret masked, when approval fails.
                var apiClient = new CMGraspApiClient(AppKey, AppSecret, Format, SignMethod, Version, GraspWebApiAddress, TimeOutSeconds);
                //获取发货单主表信息
                var dlyNdxModel = GetDlyNdxModel(VchCode, Convert.ToInt32(BillTypeID));
                // With no matching document, the reply carries the not-found text and the 未打符号
                // marker in both Message and Treaty, and no request is sent.
                if (dlyNdxModel == null)
                {
                    response.BillMessage = ResDataWithGraspBill.系统中不存在此条记录;
                    response.Message = ResDataWithGraspBill.未打符号;
                    response.Treaty = ResDataWithGraspBill.未打符号;
                    return response;
                }
                //获取是否是测试环境
                var isTest = GetIfTest();
                var isOsys = GetIfOsys();
                //转换的时间格式
                var date = DateTimeOffset.Now.ToString("O");
                saleOrderNdx.VchCode = dlyNdxModel.VchCode;
                saleOrderNdx.OperationDate = date;
                saleOrderNdx.VchDate = dlyNdxModel.VchDate;
                saleOrderNdx.DepID = dlyNdxModel.DepID;
                saleOrderNdx.ExecDepID = dlyNdxModel.ExecDepID;
                saleOrderNdx.Operator = dlyNdxModel.Operator;
                saleOrderNdx.CustomerID = dlyNdxModel.CustomerID;
                saleOrderNdx.Maker = dlyNdxModel.Maker;
                saleOrderNdx.SchemeCode = dlyNdxModel.SchemeCode;
                saleOrderNdx.PreDate = dlyNdxModel.PreDate;
                saleOrderNdx.Confirm = dlyNdxModel.Confirm;
                saleOrderNdx.PriceConfirm = dlyNdxModel.PriceConfirm;
                saleOrderNdx.IsContract = dlyNdxModel.IsContract;
                saleOrderNdx.Freight = dlyNdxModel.Freight;
                saleOrderNdx.CurrencyId = dlyNdxModel.CurrencyId;
                saleOrderNdx.CurrencyRate = dlyNdxModel.CurrencyRate;
                // Money totals are rounded to two places with midpoints away from zero, so 12.345
                // becomes 12.35 and -12.345 becomes -12.35, where banker's rounding would give
                // 12.34.
                saleOrderNdx.TotalMoney = Math.Round(Convert.ToDecimal(dlyNdxModel.TotalMoney), 2, MidpointRounding.AwayFromZero);
                saleOrderNdx.TotalMoneyShow = Math.Round(Convert.ToDecimal(dlyNdxModel.TotalMoneyShow), 2, MidpointRounding.AwayFromZero);
                saleOrderNdx.IsCut = dlyNdxModel.IsCut;
                saleOrderNdx.OwnerBranch = dlyNdxModel.OwnerBranch;
                saleOrderNdx.ArriveAddress = dlyNdxModel.ArriveAddress;
                saleOrderNdx.DepProcess = dlyNdxModel.DepProcess;
                saleOrderNdx.ContactorId = dlyNdxModel.ContactorId;
                saleOrderNdx.TotalBoxCount = dlyNdxModel.TotalBoxCount;
                saleOrderNdx.PackReq = dlyNdxModel.PackReq;
                saleOrderNdx.ConvertBillIDS = dlyNdxModel.ConvertBillIDS;
                saleOrderNdx.CreateTime = dlyNdxModel.CreateTime;
                // Convert.ToDateTime parses these two values; text it cannot parse throws
                // FormatException and sends control to the catch block.
                saleOrderNdx.CreateTimeDate = Convert.ToDateTime(dlyNdxModel.CreateTimeDate);
                saleOrderNdx.EnteringDate = Convert.ToDateTime(dlyNdxModel.EnteringDate);
                saleOrderNdx.CheckTime = dlyNdxModel.CheckTime;
                saleOrderNdx.Checker = dlyNdxModel.Checker;
                saleOrderNdx.FinalTime = dlyNdxModel.FinalTime;
                saleOrderNdx.EndEr = dlyNdxModel.EndEr;
                saleOrderNdx.IsReview = dlyNdxModel.IsReview;
                saleOrderNdx.Memo = dlyNdxModel.Memo;
                saleOrderNdx.DispatchCfm = dlyNdxModel.DispatchCfm;
                saleOrderNdx.DispatchDay = dlyNdxModel.DispatchDay;
                saleOrderNdx.Discount = dlyNdxModel.Discount;
                saleOrderNdx.PersonNumber = dlyNdxModel.PersonNumber;
                saleOrderNdx.CorrespondType = dlyNdxModel.CorrespondType;
                saleOrderNdx.BillStatus = dlyNdxModel.BillStatus;
                var saleOrderDetailList = new List<SaleOrderDetail>();
                var dlyNdxModelDetailList = dlyNdxModel.BakDlyList;

                // One SaleOrderDetail is built per BakDlyList row; a null list throws here and is
                // handled by the catch block, while an empty list sends an order with no details.
                foreach (var m in dlyNdxModelDetailList)
                {
                    var saleOrderDetail = new SaleOrderDetail();
                    saleOrderDetail.Id =ConvertUtility.Get(m.Id);
                    saleOrderDetail.VchCode = m.VchCode;
                    // INDX ties each detail to the header through the header's VchCode, separately
                    // from the row's own VchCode copied just above.
                    saleOrderDetail.INDX = dlyNdxModel.VchCode;
                    saleOrderDetail.InvID = m.InvID;
                    saleOrderDetail.PackDemand = ConvertUtility.Get(m.PackDemand);
                    saleOrderDetail.Discount = m.Discount;
                    saleOrderDetail.ProjectNote = m.ProjectNote;
                    saleOrderDetail.ProjectNote1 = m.ProjectNote1;
                    saleOrderDetail.ProjectNote2 = m.ProjectNote2;
                    saleOrderDetail.ProjectNote3 = m.ProjectNote3;
                    saleOrderDetail.ProjectNote4 = m.ProjectNote4;
                    saleOrderDetail.ProjectNote5 = m.ProjectNote5;
                    saleOrderDetail.ProjectNote6 = m.ProjectNote6;
                    saleOrderDetail.ProjectNote7 = m.ProjectNote7;
                    saleOrderDetail.ProjectNote8 = m.ProjectNote8;
                    saleOrderDetail.ProjectNote9 = m.ProjectNote9;
                    saleOrderDetail.ProjectNote10 = m.ProjectNote10;
                    // Quantity and the three price fields use the same two-place, away-from-zero
                    // rounding as the header totals, so a Num of 2.005 becomes 2.01.
                    saleOrderDetail.Num = Math.Round(Convert.ToDecimal(m.Num), 2, MidpointRounding.AwayFromZero);
                    saleOrderDetail.CusPrice = Math.Round(Convert.ToDecimal(m.CusPrice), 2, MidpointRounding.AwayFromZero);
                    saleOrderDetail.CusPriceShow = Math.Round(Convert.ToDecimal(m.CusPriceShow), 2, MidpointRounding.AwayFromZero);
                    saleOrderDetail.DiscountPrice = Math.Round(Convert.ToDecimal(m.DiscountPrice), 2, MidpointRounding.AwayFromZero);
                    saleOrderDetail.Memo = m.Memo;
                    saleOrderDetail.ProjectID = m.ProjectID;
                    saleOrderDetail.DepID = m.DepID;
                    saleOrderDetail.TechNotes = m.TechNotes;
                    saleOrderDetail.OptPriceOut = m.OptPriceOut;
                    saleOrderDetail.SalePolicy = m.SalePolicy;
                    saleOrderDetail.SalePoint = m.SalePoint;
                    saleOrderDetail.IsGive = m.IsGive;
                    saleOrderDetail.IsChange = m.IsChange;
                    saleOrderDetail.AccountProcess = m.AccountProcess;
                    saleOrderDetail.CreateTime = m.CreateTime;
                    saleOrderDetail.CreateTimeDate = m.CreateTimeDate;
                    saleOrderDetail.Closed =ConvertUtility.Get(m.Closed);
                    saleOrderDetail.CloseDate = m.CloseDate;
                    saleOrderDetail.QtyDecimals = m.QtyDecimals;
                    saleOrderDetail.ExecPlan = m.ExecPlan;
                    saleOrderDetail.CloseEr =ConvertUtility.Get(m.CloseEr);
                    saleOrderDetail.DiscountChange = m.DiscountChange;
                    saleOrderDetail.MDiscount = m.MDiscount;
                    saleOrderDetail.OptPrice = m.OptPrice;
                    saleOrderDetail.MainQty = m.MainQty;
                    // MoneyTotalShow goes through ConvertUtility.Get before rounding, instead of
                    // Convert.ToDecimal like the other rounded fields.
                    saleOrderDetail.MoneyTotalShow = Math.Round(ConvertUtility.Get(m.MoneyTotalShow), 2, MidpointRounding.AwayFromZero);
                    saleOrderDetail.PrintTimes = m.PrintTimes;
                    saleOrderDetail.CheckAll = m.CheckAll;
                    saleOrderDetail.InvUnitSize = m.InvUnitSize;
                    saleOrderDetail.Assistqty = m.Assistqty;
                    saleOrderDetail.Discounttype = m.Discounttype;
                    saleOrderDetail.InvPackUnitSize = m.InvPackUnitSize;
                    saleOrderDetail.InvPackRate = m.InvPackRate;
                    saleOrderDetail.IsSales1 = m.IsSales1;
                    saleOrderDetail.objectid = m.objectid;

                    saleOrderDetailList.Add(saleOrderDetail);
                }
                saleOrderNdx.SaleOrderDetails = saleOrderDetailList;
                //创建订单审核接口
                var request = new CMGraspBillSaleOrderRequest();
                // DataType is fixed to CargoRequisitionEnum.就德CGM_CLOUD for every request this
                // method sends.
                request.DataType = (int)CargoRequisitionEnum.就德CGM_CLOUD;
                request.SaleOrderNdx = saleOrderNdx;
                // Process replaces the local reply object, so only fields set by the server or
                // after this line reach the caller.
                response = apiClient.Process<CMGraspBillResponse>(request);
                // Success is judged only by a BillId that converts to a positive integer; zero or
                // a negative value goes to the failure logging, and a value that cannot be
                // converted throws into the catch block.
                if (Convert.ToInt32(response.BillId) > 0)
                {
                    // A message that contains the timeout text is replaced with the short 超时符号
                    // marker; other messages pass through unchanged.
                    response.Message = response.Message.Contains(ResDataWithGraspBill.请求格拉斯服务超时) ? ResDataWithGraspBill.超时符号 : response.Message;
                    // Records the returned BillId against the caller's VchCode and BillTypeID.
                    var isSucceed = InputSynLog(response.BillId, VchCode, BillTypeID);

                }
                else
                {
                    //记录日志
                    LogHelper.Error(ResDataWithGraspBill.订单审核失败原因, JsonConvert.SerializeObject(response));
                    // The failure branch writes three log entries: the raw reply as JSON, the
                    // connection settings filled into the 接口配置信息 format string, and the request
                    // payload.
                    string msg = ResDataWithGraspBill.订单审核失败原因;
                    string format = ResDataWithGraspBill.接口配置信息;
                    // The secret is replaced by asterisks so it does not reach the log, and the
                    // order of these arguments has to match the placeholders in the format string.
                    var args = new object[] { AppKey, "******", Format, SignMethod, Version, GraspWebApiAddress, TimeOutSeconds };
                    LogHelper.Error(msg, string.Format(format, args));
                    LogHelper.Error(ResDataWithGraspBill.订单审核请求参数, JsonConvert.SerializeObject(saleOrderNdx));
                }
            }
            catch (Exception ex)
            {
                // The exception path reuses whatever reply object exists at that moment, which may
                // already be the server reply if the failure came after Process. Its Message is
                // overwritten with the 未通过订单审核 prefix plus the exception text.
                response.BillMessage = ResDataWithGraspBill.系统中不存在此条记录;
                response.Message = ResDataWithGraspBill.未通过订单审核 + ex.Message;
                LogHelper.Error(ResDataWithGraspBill.订单审核失败原因, ex.ToString());
                string msg = ResDataWithGraspBill.异常方法;
                string format = ResDataWithGraspBill.接口配置信息;
                var args = new object[] { AppKey, "******", Format, SignMethod, Version, GraspWebApiAddress, TimeOutSeconds };
                LogHelper.Error(msg, string.Format(format, args));
                // The payload is serialized as far as it was filled, so a failure inside the
                // detail loop logs the header without the detail list, which is only attached
                // after the loop.
                LogHelper.Error(ResDataWithGraspBill.订单审核请求参数, JsonConvert.SerializeObject(saleOrderNdx));
            }
            // Callers read the outcome from BillId, Message and BillMessage on this object.
            return response;
        }
    }
}
