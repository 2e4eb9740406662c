/*
 * Handles a merchant's request to cancel (refund) a payment bill and returns the outcome as a JSON
 * WebResResult. Bills over 500 in WLT_PAY_BILLTEMP are refused first. The refund password, and the
 * business ID when RefundType is "1", is then hashed and checked against WLT_BUSINESS. On a match,
 * a cancel request goes to the payment gateway. A WLT_PAY_LOG row is written only when the gateway
 * answers "0000".
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using BLL;
using DBUtility;
using Model;
using LogHelper = DBUtility.LogHelper;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 文联通管理
    /// </summary>
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 文联通提交撤销
        /// </summary>
        /// <param name="Business_ID"></param>
        /// <param name="TradeBillID"></param>
        /// <param name="TradeSourceBillID"></param>
        /// <param name="Total_Fee"></param>
        /// <param name="SourceTotal_Fee"></param>
        /// <param name="RefundPw"></param>
        /// <param name="RefundType"></param>
        /// <returns></returns>
        public string SubmitRefundPw(string Business_ID, string TradeBillID, string TradeSourceBillID, string Total_Fee, string SourceTotal_Fee, string RefundPw, string RefundType)
        {
            //业务返回结果
            var resWeb = new WebResResult();
            // Starts as ERROR so every early return below reports failure; only the successful log
            // insert switches it to SUCCESS.
            resWeb.ErrCode = WebResResult.ErrCodeEnum.ERROR;
            try
            {
                // Counts temp bills with this TradeBillID whose Total_Fee exceeds 500, so a 600
                // bill is refused while a 500 bill continues; a bill absent from the table also
                // continues.
                string billSql = string.Format("SELECT COUNT(1) FROM WLT_PAY_BILLTEMP WHERE TradeBillID='{0}' AND Total_Fee>500", EscapeSqlText(TradeBillID));
                if ((int)DbHelperSQL.GetSingle(DbHelperSQL.GetConnStr(PubConstant.ConnectionString, CurrDBName), billSql) > 0)
                {
                    resWeb.AddMsg("非管理员无权操作大额交易退款");
                    return JsonHelper.ToJson(resWeb);
                }
                //加密密码
                RefundPw = MD5Tools.MD5(Comm.Des_Encrypt(RefundPw), "BAE_HASH_KEY");
                // Equals is case-sensitive, and a null RefundType throws here and ends in the
                // catch block; any value other than "1" compares Business_ID unhashed.
                if (RefundType.Equals("1"))//用户ID
                {
                    //加密BusinessID
                    Business_ID = MD5Tools.MD5(Comm.Des_Encrypt(Business_ID), "BAE_HASH_KEY");
                }
                //校验退款密码
                string pwSql = string.Format("SELECT COUNT(1) FROM WLT_BUSINESS WHERE Business_ID='{0}' AND RefundPw='{1}'", EscapeSqlText(Business_ID), EscapeSqlText(RefundPw));
                //退款单号
                string refundBillNo = string.Concat("RF", CommonMethod.GetCurDateTime().ToString("yyyyMMddHHmmss"), Guid.NewGuid().ToString("N").Substring(0, 6));
                // The refund number above is built before this check but used only when the count
                // finds a business with this ID and hashed password.
                if ((int)DbHelperSQL.GetSingle(DbHelperSQL.GetConnStr(PubConstant.ConnectionString, CurrDBName), pwSql) > 0)
                {
                    //创建请求参数结构体操作
                    WLT_PAY.GraspPayData gif = WLT_PAY.GraspPayAction.ReCreateGraspPayData();
                    gif.SetString("OrigOrderOp.MrchKey", DESTools.Encrypt(Comm.Des_Encrypt(Business_ID), "BAE_HASH_KEY"));
                    // The generated refund number goes out as Sign and is reused as R_BillId in
                    // the log row, tying the gateway call to the local record.
                    gif.SetString("OrigOrderOp.Sign", refundBillNo);
                    //交易单列
                    gif.SetString("OrigOrderOp.OrderId", TradeBillID);
                    //交易总额
                    gif.SetString("OrigOrderOp.Amount", Total_Fee);
                    gif.SetString("OrigOrderOp.eExTime", Total_Fee);
                    //执行WEB
                    WLT_PAY.ResultMsg res = WLT_PAY.GraspPayAction.GraspWebClientAction(gif, WLT_PAY.GraspPayAction.PayTypeEnum.撤销交易);
                    // Written after every gateway call, whatever its result code.
                    LogHelper.WriteLog("文联通提交撤销：" + TradeBillID + "。");
                    //通讯正常
                    if (res.RetCode == "0000")
                    {
                        //增加退款记录
                        string logSql = string.Format("INSERT INTO WLT_PAY_LOG(R_BillId,BillId,OperPrice) VALUES('{0}','{1}','{2}')", refundBillNo, EscapeSqlText(TradeBillID), EscapeSqlText(Total_Fee));
                        // Success needs both gateway code "0000" and at least one inserted log
                        // row; a gateway success with a failed insert still returns 操作失败.
                        if (DbHelperSQL.ExecuteSql(DbHelperSQL.GetConnStr(PubConstant.ConnectionString, CurrDBName), logSql) > 0)
                        {
                            resWeb.ErrCode = WebResResult.ErrCodeEnum.SUCCESS;
                            return JsonHelper.ToJson(resWeb);
                        }
                        resWeb.ErrCode = WebResResult.ErrCodeEnum.ERROR;
                        resWeb.AddMsg("操作失败！");
                        return JsonHelper.ToJson(resWeb);
                    }
                    // Passes the gateway's own error text back when its code is not "0000".
                    resWeb.AddMsg(res.ErrMsg);
                    return JsonHelper.ToJson(resWeb);
                }
                resWeb.AddMsg("商户号或退款密码错误！");
                return JsonHelper.ToJson(resWeb);
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed cast or gateway call, is returned as a message
                // with the exception text attached instead of being thrown.
                resWeb.AddMsg("退款请求失败。");
                resWeb.AddAttach(ex.Message);
                return JsonHelper.ToJson(resWeb);
            }
        }
    }
}
