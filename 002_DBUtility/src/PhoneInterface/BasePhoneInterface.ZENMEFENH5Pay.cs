/*
 * Places an H5 WeChat payment order through WLT_PAY for an existing user order and returns a
 * dictionary holding "orderid" and "payinfo". It first tags the order number with "_H5". It then
 * checks that the user has orders in the database selected by wltOrderIDSingle. If a row already
 * exists for that order id and tagged number, it reuses the stored payinfo. Otherwise it reads the
 * app key and merchant code from the login database, runs a parameterised update, calls GraspPay,
 * and writes the returned PayInfo back onto the order row. Failures return an empty dictionary
 * with ResCode and ResMessage set.
 */
using Dapper;
using Model;
using static Model.OrderClassModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    public abstract partial class BasePhoneInterface
    {

        #region 微楞统
        
        /// <summary>
        /// 微楞统H5微信支付下单
        /// </summary>
        public Dictionary<string, Object> ZENMEFENSubmitH5Pay(ZENMEFENSubmitH5PayModel Model, ref string ResCode, ref string ResMessage)
        {
            // The suffix is added to the caller's Model before any lookup, so the duplicate check,
            // the gateway order_no and the payinfo update all use the tagged value; for example
            // "A100" becomes "A100_H5", and passing the same Model again would give "A100_H5_H5".
            Model.wltOrderNo = Model.wltOrderNo + "_H5";
            Dictionary<string, Object> result = new Dictionary<string, Object>();
            string strSql = string.Format("select * from dbo.T_ORDERS where UserId='{0}'", EscapeSqlValue(Model.wltUserId));
            // Every order query and update in this method builds its connection string from the
            // base string plus wltOrderIDSingle. These first two queries run outside the try
            // block, so their exceptions reach the caller.
            var dtOrder = DbContext.CreateContext(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.wltOrderIDSingle)).Query(strSql).Tables[0];
            // A user with no rows at all gets an empty dictionary and a "no order data" message.
            if (dtOrder.Rows.Count == 0)
            {
                ResCode = "0000";
                ResMessage = "未查询到订单数据";
                return result;
            }
            strSql = string.Format("select * from dbo.T_ORDERS where OrderId='{0}' and WTL_PAYTYPE='{1}'", EscapeSqlValue(Model.wltOrderId), EscapeSqlValue(Model.wltOrderNo));
            dtOrder = DbContext.CreateContext(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.wltOrderIDSingle)).Query(strSql).Tables[0];
            // A row that already carries the tagged number returns its first row's payinfo without
            // contacting the gateway, so repeated calls for one order reuse the stored result.
            if (dtOrder.Rows.Count > 0)
            {
                result.Add("orderid", Model.wltOrderId);
                result.Add("payinfo", dtOrder.Rows[0]["payinfo"].ToString());
                return result;
            }

            string APPKEY = "";
            string MerCode = "";
            string openid = "";
            try
            {
                // The login-database context is disposed right after the two stored-procedure
                // reads, and both reads are keyed on wltLogin and wltOrderIDSingle.
                using (DbContext dbContext = DbContext.CreateContext(DbContext.ConnHuiShouLogin, "Login"))
                {
                    APPKEY = dbContext.ExecuteSingle<string>(APPKEY, "P_R_GetKeyWLT_PAY", new { pLogin = Model.wltLogin, pOrderIDSingle = Model.wltOrderIDSingle }, commandType: CommandType.StoredProcedure);
                    MerCode = dbContext.ExecuteSingle<string>(MerCode, "P_R_GetMerCodeWLT_PAY", new { pLogin = Model.wltLogin, pOrderIDSingle = Model.wltOrderIDSingle }, commandType: CommandType.StoredProcedure);
                }
                openid = getopenid(Model.wltOrderIDSingle, "WLT_APPKEY");
                // When getopenid returns "failJson", the key read from the database is replaced by
                // the literal "WLT_APPKEY". That value then goes into both @p2 and the gateway's
                // app_key.
                if (openid == "failJson")
                {
                    APPKEY = "WLT_APPKEY";
                }
                strSql = string.Format("UPDATE dbo.T_ORDERS SET WTL_PAYTYPE='' where WTL_PAYTYPE=''");
                // The parameters are bound by the names @p1 to @p36; their values come partly from
                // Model and partly from fixed strings.
                var pSqlPara = new SqlParameter[]
                {
                            new SqlParameter("@p1", "0000"),
                            new SqlParameter("@p2", APPKEY),
                            new SqlParameter("@p3", ""),
                            new SqlParameter("@p4", Model.wltUserName),
                            new SqlParameter("@p5", "1"),
                            new SqlParameter("@p6", Model.wltUserId),
                            new SqlParameter("@p7", Model.wltShopId),
                            new SqlParameter("@p8", ""),
                            new SqlParameter("@p9", ""),
                            new SqlParameter("@p10", Model.wltOrderId),
                            new SqlParameter("@p11", ""),
                            new SqlParameter("@p12", Model.wltOrderNo),
                            new SqlParameter("@p13", ""),
                            new SqlParameter("@p14", Model.PayPass),
                            new SqlParameter("@p15", "0000"),
                            new SqlParameter("@p16", Model.wltRemark),
                            new SqlParameter("@p17", ""),
                            new SqlParameter("@p18", ""),
                            new SqlParameter("@p19", ""),
                            new SqlParameter("@p20", ""),
                            new SqlParameter("@p21", ""),
                            new SqlParameter("@p22", ""),
                            new SqlParameter("@p23", ""),
                            new SqlParameter("@p24", ""),
                            new SqlParameter("@p25", ""),
                            new SqlParameter("@p26", "0000"),
                            new SqlParameter("@p27", ""),
                            new SqlParameter("@p28", ""),
                            new SqlParameter("@p29", "0000"),
                            new SqlParameter("@p30", ""),
                            new SqlParameter("@p31", ""),
                            new SqlParameter("@p32", "0000"),
                            new SqlParameter("@p33", ""),
                            new SqlParameter("@p34", "0000"),
                            new SqlParameter("@p35", Model.wltCreateUser),
                            new SqlParameter("@p36", ""),
                };
                // ExecuteSql returns the affected-row count. The gateway is called only when that
                // count is above zero; zero falls through to the generic failure message below.
                int iResult = DbHelperSQL.ExecuteSql(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.wltOrderIDSingle), strSql.ToString(), pSqlPara);
                if (iResult > 0)
                {
                    WLT_PAY.GraspPayData payData = new WLT_PAY.GraspPayData();
                    // The method value is formatted from wltver's pattern, a hash computed by
                    // SingletonHolder25 over redistcode, and "TO_WXH5".
                    payData.SetValue("method", string.Format(wltver.PayMethodFormat(), Singletons.SingletonHolder25.ComputeHash(redistcode.ToString()), "TO_WXH5"));
                    payData.SetValue("pay_type", Model.wltPayType);
                    payData.SetValue("mer_code", MerCode);
                    payData.SetValue("order_no", Model.wltOrderNo);
                    payData.SetValue("app_key", APPKEY);
                    payData.SetValue("subject", Model.wltSubject);
                    payData.SetValue("body", Model.wltBody);
                    payData.SetValue("notify_url", Model.wltNotifyUrl);
                    payData.SetValue("redirect_url", Model.RedirectUrl);
                    payData.SetValue("order_id", Model.wltOrderId);
                    payData.SetValue("ext1", "");
                    payData.SetValue("pay_pass", Model.PayPass);
                    payData.SetValue("ext2", "");
                    payData.SetValue("ext3", "");
                    payData.SetValue("ext4", "");
                    payData.SetValue("ext5", "");
                    payData.SetValue("ext6", "");
                    payData.SetValue("ext7", "");
                    payData.SetValue("ext8", "");
                    payData.SetValue("flag1", "1");
                    payData.SetValue("flag2", "1");

                    // Only a res.Code of "0000" is treated as gateway success; any other code
                    // passes res.Msg back as ResMessage.
                    WLT_PAY.ResultMsg res = WLT_PAY.GraspPayAction.GraspPay(payData, WLT_PAY.GraspPayAction.PayTypeEnum.Wx);
                    if (res.Code == "0000")
                    {
                        // The response JSON from res.Data() is deserialised to read PayInfo.
                        // Saving PayInfo on the order row is what lets a later call return early
                        // at the duplicate check.
                        WLT_PAY.ResultSubmitH5Pay payResult = (WLT_PAY.ResultSubmitH5Pay)JsonConvert.DeserializeObject<WLT_PAY.ResultSubmitH5Pay>(res.Data());
                        strSql = string.Format("UPDATE dbo.T_ORDERS SET payinfo='{2}' where OrderId='{0}' and WTL_PAYTYPE='{1}'", EscapeSqlValue(Model.wltOrderId), EscapeSqlValue(Model.wltOrderNo), EscapeSqlValue(payResult.PayInfo));
                        iResult = DbHelperSQL.ExecuteSql(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.wltOrderIDSingle), strSql.ToString());
                        // If the payinfo update matches no row, the caller gets no payinfo even
                        // though the gateway succeeded, only a message.
                        if (iResult > 0)
                        {
                            result.Add("orderid", Model.wltOrderId);
                            result.Add("payinfo", payResult.PayInfo);
                            return result;
                        }
                        ResCode = "0000";
                        ResMessage = "支付方式为微信";
                        return result;
                    }
                    ResCode = "0000";
                    ResMessage = res.Msg;
                    return result;
                }
                ResCode = "0000";
                ResMessage = "微楞统H5微信支付下单-处理异常";
                return result;

            }
            catch (Exception err)
            {
                // Exceptions from the key reads, getopenid, the updates, the gateway call and
                // deserialisation all land here. The message includes err.ToString(), so it
                // carries the stack trace.
                ResCode = "0000";
                ResMessage = "微楞统H5微信支付下单-处理异常" + err.ToString();
                return result;

            }
        }

        /// <summary>
        /// Returns null for null input. Otherwise it returns ToString() with each single quote
        /// doubled, so O'Brien becomes O''Brien before being placed between quotes by
        /// string.Format.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
        #endregion


    }


}
