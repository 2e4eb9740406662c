/*
 * Runs a payment gateway for single bills. It creates payment QR codes, takes scanned-code
 * payments, sends refunds and polls payment status, and saves each step to the SQL database named
 * by the request's DBName. Order-creating calls load a password from a separate database, fill a
 * GraspPayData map and call GraspPayAction.Submit with a pay type taken from IntConstants. When
 * the ResultCode matches, cached dynamic call sites turn the reply's Data() into a typed result
 * through a generic JsonConvert member. Status queries pass that result to the matching update
 * method, which writes the transaction row before it touches bill state. Callers get errors
 * through the ref strings and the returned dictionary, but parsing and database calls outside a
 * try can still throw.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Singletons;
using WLT_PAY;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 聚合支付-Grasp数据访问类
    /// </summary>
    public partial class Belrator_GraspPayAccountDAL
    {
        /// <summary>
        /// Supplies the product version name sent with each QR and scan payment request, resolved
        /// from redistcode.
        /// </summary>
        private RalmevelProductVersion wltver;
        /// <summary>
        /// Hardware info string captured once at construction. It is trimmed before being passed to
        /// wltver on each payment request.
        /// </summary>
        private string redistcode;
        private bool t;
        /// <summary>
        /// 构造函数
        /// </summary>
        public Belrator_GraspPayAccountDAL()
        {
            // Both request-identity values are set once per instance, so every request from the
            // same instance reports the same product version name.
            wltver = new RalmevelProductVersion();
            redistcode = WLTPubClass.PCHardWareInfo;
            t = IntConstants.GetInt(302792) != 0;
        }

        //统一生成支付单据二维码
        public Dictionary<string, object> GetGraspPayQrCode(Model.JsonClass.GetGraspPayQrCode Model, ref string Success, ref string MsgType, ref string Detail)
        {
            // Every return path puts key 12068784 into ResData: an empty string on success and a
            // resource error value otherwise, so callers can always read that key.
            Dictionary<string, object> ResData = new Dictionary<string, object>();
            // Amount validation runs before any database work. ActualPaymentAmount is a string
            // that Convert.ToDecimal parses with the current culture. A non-numeric value throws
            // FormatException here, outside any try, while a null string converts to zero.
            if (Convert.ToDecimal(Model.ActualPaymentAmount) > IntConstants.GetDecimal(301312))
            {
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(12068739);
                Detail = StringResources.GetString(12068739);

                ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                return ResData;
            }
            else if ((!(Convert.ToDecimal(Model.ActualPaymentAmount) <= IntConstants.GetDecimal(301320)) ? 1 : 0) == IntConstants.GetInt(301328))
            {
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(12068828);
                Detail = StringResources.GetString(12068828);

                ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));

                return ResData;
            }
            else if (Convert.ToDecimal(Model.ActualPaymentAmount) > IntConstants.GetDecimal(301332))
            {
                // Above the decimal for key 301332 the amount text is also checked. If it contains
                // the looked-up character, it is split on another looked-up character, and the
                // piece at the looked-up index may not be longer than the looked-up length. If the
                // split gives too few pieces, the indexer throws IndexOutOfRangeException.
                if (Model.ActualPaymentAmount.Contains((char)IntConstants.GetInt(301340)) && Model.ActualPaymentAmount.Split(new char[] { (char)IntConstants.GetInt(301352) })[IntConstants.GetInt(301356)].Length > IntConstants.GetInt(301360))
                {
                    Success = StringResources.GetString(44250);
                    MsgType = StringResources.GetString(12068865);
                    Detail = StringResources.GetString(12068865);

                    ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                    return ResData;
                }
            }

            string sql = string.Format(StringResources.GetString(12068900));
            // The using block disposes this context before the SqlHelper calls below open their
            // own connections.
            using (DbContext dbc = DbContext.CreateModeContext(SqlHelper.DbProvider, Model.DBName))
            {
                // JDID and GUID go in as named values of an anonymous object instead of being
                // formatted into the text. The command type is also looked up.
                DataTable dt = dbc.DynamicSqlQuery(sql, new { JDID = Model.JDID, GUID = Model.GUID }, null, null, (CommandType)IntConstants.GetInt(301368));
                // When a row exists, its column 2110651 is compared with three resource values in
                // turn. Any match stops the request with a message built from column 12071172, and
                // no insert or gateway call takes place. A row with any other value falls through
                // to QR creation.
                if (dt.Rows.Count > IntConstants.GetInt(301372))
                {
                    if (dt.Rows[IntConstants.GetInt(301376)][StringResources.GetString(2110651)].ToString() == StringResources.GetString(44253))
                    {
                        Success = StringResources.GetString(44250);
                        MsgType = dt.Rows[IntConstants.GetInt(301380)][StringResources.GetString(12071172)].ToString() + StringResources.GetString(12071187);
                        Detail = dt.Rows[IntConstants.GetInt(301384)][StringResources.GetString(12071172)].ToString() + StringResources.GetString(12071187);

                        // Code 12071218 differs from the 12068803 used by the validation and
                        // gateway errors, so callers can tell this rejection from those failures.
                        ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12071218));
                        return ResData;
                    }
                    if (dt.Rows[IntConstants.GetInt(301388)][StringResources.GetString(2110651)].ToString() == StringResources.GetString(152958))
                    {
                        Success = StringResources.GetString(44250);
                        MsgType = dt.Rows[IntConstants.GetInt(301392)][StringResources.GetString(12071172)].ToString() + StringResources.GetString(12071263);
                        Detail = dt.Rows[IntConstants.GetInt(301396)][StringResources.GetString(12071172)].ToString() + StringResources.GetString(12071263);

                        ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12071218));
                        return ResData;
                    }
                    if (dt.Rows[IntConstants.GetInt(301400)][StringResources.GetString(2110651)].ToString() == StringResources.GetString(152972))
                    {
                        Success = StringResources.GetString(44250);
                        MsgType = StringResources.GetString(12071304) + dt.Rows[IntConstants.GetInt(301404)][StringResources.GetString(12071172)].ToString() + StringResources.GetString(12071311);
                        Detail = StringResources.GetString(12071304) + dt.Rows[IntConstants.GetInt(301408)][StringResources.GetString(12071172)].ToString() + StringResources.GetString(12071311);

                        ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12071218));
                        return ResData;
                    }
                }
            }

            // The suffixed CompanyID is written back onto Model, so the lookup, the insert and the
            // gateway request all use the suffixed form.
            Model.CompanyID = PayAccountHelper.AppendSuffix(Model.CompanyID, StringResources.GetString(1177286));
            // SqlText doubles single quotes in the bill and company values before they are
            // formatted into the SQL text.
            sql = string.Format(StringResources.GetString(12071354), SqlText(Model.TradeBillID), SqlText(Model.CompanyID));
            DataTable record = SqlHelper.ExecuteDataset(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql).Tables[IntConstants.GetInt(301412)];
            // An existing row for this bill and company ends the method at once. Its stored column
            // 12071538 comes back under the same key the new-code path uses, with no insert and no
            // gateway call. The insert below runs before the gateway call, so a row left by an
            // attempt that failed later also matches here on the next call.
            if (record.Rows.Count > IntConstants.GetInt(301416))
            {
                ResData.Add(StringResources.GetString(12071538), record.Rows[IntConstants.GetInt(301420)][StringResources.GetString(12071538)].ToString());
                ResData.Add(StringResources.GetString(12068784), "");
                return ResData;
            }

            try
            {
                sql = string.Format(StringResources.GetString(12071553));
                // Inserts the transaction row with SqlParameter values. Many fields start empty or
                // as resource 44250; only the code URL and code id are written back after an
                // accepted gateway reply. Parameter 7494465 holds the same resource that Success
                // receives on success paths.
                SqlParameter[] parameters = {
                    new SqlParameter(StringResources.GetString(7494465), StringResources.GetString(44253)),
                    new SqlParameter(StringResources.GetString(6112029), Model.GUID),
                    new SqlParameter(StringResources.GetString(7494486), Model.JDID),
                    new SqlParameter(StringResources.GetString(7494513), Model.UserId),
                    new SqlParameter(StringResources.GetString(150250), Model.PayMode),
                    new SqlParameter(StringResources.GetString(7396790), Model.Business_Mode),
                    new SqlParameter(StringResources.GetString(1303209), Model.OriginalBillNo),
                    new SqlParameter(StringResources.GetString(150225), Model.Inc),
                    new SqlParameter(StringResources.GetString(6025106), Model.Business_ID),
                    new SqlParameter(StringResources.GetString(7494544), Model.TradeBillID),
                    new SqlParameter(StringResources.GetString(7494569), ""),
                    new SqlParameter(StringResources.GetString(7494606), Model.CompanyID),
                    new SqlParameter(StringResources.GetString(7494631), ""),
                    new SqlParameter(StringResources.GetString(7494652), Model.ActualPaymentAmount),
                    new SqlParameter(StringResources.GetString(7494673), StringResources.GetString(44250)),
                    new SqlParameter(StringResources.GetString(7494706), Model.Comment),
                    new SqlParameter(StringResources.GetString(7494733), ""),
                    new SqlParameter(StringResources.GetString(7494748), ""),
                    new SqlParameter(StringResources.GetString(7494763), ""),
                    new SqlParameter(StringResources.GetString(7494790), ""),
                    new SqlParameter(StringResources.GetString(7494823), ""),
                    new SqlParameter(StringResources.GetString(7494842), ""),
                    new SqlParameter(StringResources.GetString(7494865), ""),
                    new SqlParameter(StringResources.GetString(7494890), ""),
                    new SqlParameter(StringResources.GetString(7494903), ""),
                    new SqlParameter(StringResources.GetString(7494914), StringResources.GetString(44250)),
                    new SqlParameter(StringResources.GetString(7494935), ""),
                    new SqlParameter(StringResources.GetString(7494958), ""),
                    new SqlParameter(StringResources.GetString(7494975), StringResources.GetString(44250)),
                    new SqlParameter(StringResources.GetString(7494994), ""),
                    new SqlParameter(StringResources.GetString(7495013), ""),
                    new SqlParameter(StringResources.GetString(7495032), StringResources.GetString(44250)),
                    new SqlParameter(StringResources.GetString(7495055), ""),
                    new SqlParameter(StringResources.GetString(7495088), StringResources.GetString(44250)),
                    new SqlParameter(StringResources.GetString(7495117), Model.appID),
                    new SqlParameter(StringResources.GetString(6046506), "")
                };
                // The gateway is called only when the insert reports more affected rows than the
                // int for key 301576. Otherwise the method returns message 7495761.
                int rs = SqlHelper.ExecuteNonQuery(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql, parameters);
                if (rs > IntConstants.GetInt(301576))
                {
                    try
                    {
                        // The password comes from a different database (resource 48477), keyed by
                        // DBName and UserCode. If the scalar comes back null, ToString throws
                        // NullReferenceException, and the inner catch turns that into an error.
                        string passwordSql = string.Format(StringResources.GetString(12080457), SqlText(Model.DBName), SqlText(Model.UserCode));
                        string password = SqlHelper.ExecuteScalar(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, StringResources.GetString(48477)), passwordSql).ToString();
                        // Request fields are keyed by resource strings: version name, request time
                        // and password first, then company, bill and amount. When Comment is null
                        // or empty, key 7372251 falls back to the same resource used for key
                        // 7495501.
                        GraspPayData actionData = new GraspPayData();
                        actionData.setValue(StringResources.GetString(7495138), wltver.GetProductVersionName(redistcode.Trim(), StringResources.GetString(174555)));
                        actionData.setValue(StringResources.GetString(7495159), Model.ReqTime);
                        actionData.setValue(StringResources.GetString(7495186), password);
                        actionData.setValue(StringResources.GetString(2160894), Model.CompanyID);
                        actionData.setValue(StringResources.GetString(2160917), Model.TradeBillID);
                        actionData.setValue(StringResources.GetString(2160940), Model.ActualPaymentAmount);
                        actionData.setValue(StringResources.GetString(12080647), StringResources.GetString(152972));
                        actionData.setValue(StringResources.GetString(12080676), StringResources.GetString(12080695));
                        actionData.setValue(StringResources.GetString(12080708), Model.Comment);
                        actionData.setValue(StringResources.GetString(7495356), "");
                        actionData.setValue(StringResources.GetString(12080733), "");
                        actionData.setValue(StringResources.GetString(7495369), "");
                        actionData.setValue(StringResources.GetString(12080746), "");
                        actionData.setValue(StringResources.GetString(7495394), "");
                        actionData.setValue(StringResources.GetString(7495411), "");
                        actionData.setValue(StringResources.GetString(7495432), "");
                        actionData.setValue(StringResources.GetString(7495501), StringResources.GetString(7495512));
                        actionData.setValue(StringResources.GetString(7372251), string.IsNullOrEmpty(Model.Comment) ? StringResources.GetString(7495512) : Model.Comment);

                        // The pay type is cast from the int for key 301580. Only a ResultCode
                        // equal to resource 44253 counts as accepted.
                        ResultMsg retMsg = GraspPayAction.Submit(actionData, (GraspPayAction.PayTypeEnum)IntConstants.GetInt(301580));
                        if (retMsg.ResultCode() == StringResources.GetString(44253))
                        {
                            // The four sites are created on first use and kept in static fields,
                            // so every instance reuses them for later QR replies.
                            if (QrCodeCallSites.QrCodeResultSite == null)
                                QrCodeCallSites.QrCodeResultSite = CreateConvertSite<ResultPayQrCode>(301584);
                            if (QrCodeCallSites.ConvertSite == null)
                                QrCodeCallSites.ConvertSite = CreateGenericInvokeSite(301588, 2238344, typeof(ResultPayQrCode), 301608, 301616);
                            if (QrCodeCallSites.GetPropertySite == null)
                                QrCodeCallSites.GetPropertySite = CreateInvokeSite(301620, 7495523, 301632);
                            if (QrCodeCallSites.InvokeSite == null)
                                QrCodeCallSites.InvokeSite = CreateInvokeSite(301636, 189353, 301648);

                            // The reply is unwrapped in four dynamic steps. The member named by
                            // resource 189353 is invoked on Data(), then the member named by
                            // resource 7495523 on that result. Next the generic member named by
                            // resource 2238344 is called with JsonConvert as the first argument
                            // and ResultPayQrCode as the type argument, and the outcome is
                            // converted to ResultPayQrCode. A failure at any step throws into the
                            // inner catch.
                            object payData = QrCodeCallSites.InvokeSite.Target(QrCodeCallSites.InvokeSite, retMsg.Data());
                            payData = QrCodeCallSites.GetPropertySite.Target(QrCodeCallSites.GetPropertySite, payData);
                            payData = QrCodeCallSites.ConvertSite.Target(QrCodeCallSites.ConvertSite, typeof(JsonConvert), payData);
                            ResultPayQrCode payResult = QrCodeCallSites.QrCodeResultSite.Target(QrCodeCallSites.QrCodeResultSite, payData);

                            // The gateway's CodeUrl and CodeId are saved onto the row inserted
                            // above, found by the escaped bill and company values.
                            object[] param = { SqlText(Model.TradeBillID), SqlText(Model.CompanyID), payResult.CodeUrl(), payResult.CodeId() };
                            sql = string.Format(StringResources.GetString(12080777), param);
                            rs = SqlHelper.ExecuteNonQuery(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql);
                            // CodeUrl is returned only when that write affects rows. Otherwise the
                            // caller gets message 12081003, even though the gateway has already
                            // produced a code.
                            if (rs > IntConstants.GetInt(301672))
                            {
                                ResData.Add(StringResources.GetString(12071538), payResult.CodeUrl());
                                ResData.Add(StringResources.GetString(12068784), "");
                                return ResData;
                            }
                            Success = StringResources.GetString(44250);
                            MsgType = StringResources.GetString(12081003);
                            Detail = StringResources.GetString(12081003);
                            ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                            return ResData;
                        }
                        // For a reply that is not accepted, the gateway's MsgType text goes into
                        // both MsgType and Detail.
                        Success = StringResources.GetString(44250);
                        MsgType = retMsg.MsgType();
                        Detail = retMsg.MsgType();
                        ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                        return ResData;
                    }
                    catch (Exception ex)
                    {
                        // MsgType gets the full exception text, stack trace included, and Detail
                        // gets a fixed message.
                        Success = StringResources.GetString(44250);
                        MsgType = StringResources.GetString(12081022) + ex.ToString();
                        Detail = StringResources.GetString(12081041);
                        ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                        return ResData;
                    }
                }
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(7495761);
                Detail = StringResources.GetString(7495761);
                ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                return ResData;
            }
            catch (Exception ex)
            {
                // The outer catch covers the insert, the parameter building and anything else
                // thrown before the inner try. Its Detail is the same message as the return for
                // zero affected rows.
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(12081058) + ex.ToString();
                Detail = StringResources.GetString(7495761);
                ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                return ResData;
            }
        }

        //付款操作
        public bool SubmitGraspPayMultiBillShare(Model.JsonClass.SubmitGraspPayMultiBillShare Model, ref string Success, ref string MsgType, ref string Detail)
        {
            // Success starts at the failure value and changes only when the batch affects rows.
            // MsgType and Detail are set only on that success path.
            Success = StringResources.GetString(44250);
            string Data_detailtmp = string.Empty;
            // The SQL batch is built by appending one formatted fragment per bill, each value
            // escaped with SqlText, and then a trailing fragment. Loop start and step come from
            // IntConstants. If the bill count does not pass the looked-up threshold, the text
            // stays empty and is still handed to ExecuteSql. A null billList throws
            // NullReferenceException.
            if (Model.billList.Count > IntConstants.GetInt(301676))
            {
                for (int i = IntConstants.GetInt(301680); i < Model.billList.Count; i += IntConstants.GetInt(301708))
                {
                    Data_detailtmp = Data_detailtmp + string.Format(StringResources.GetString(12081075), SqlText(Model.billList[i].billId), SqlText(Model.billList[i].Business_ID), SqlText(Model.billList[i].amount), SqlText(Model.billList[i].amountold), SqlText(Model.billList[i].UserAuthCode));
                }
                Data_detailtmp = Data_detailtmp + string.Format(StringResources.GetString(12083747));
            }

            using (DbContext dbc = DbContext.CreateModeContext(SqlHelper.DbProvider, Model.DBName))
            {
                // The whole batch runs as one call, and JDID is its only bound parameter.
                int n = dbc.ExecuteSql(Data_detailtmp, new { JDID = Model.JDID }, null, null, null);
                if (n > IntConstants.GetInt(301716))
                {
                    Success = StringResources.GetString(44253);
                    MsgType = StringResources.GetString(6742243);
                    Detail = StringResources.GetString(6742243);

                    // Both returns turn a looked-up int into a bool by comparing it with zero.
                    return IntConstants.GetInt(301720) != 0;
                }
            }
            return IntConstants.GetInt(301724) != 0;
        }

        //付款状态查询接口
        public Dictionary<string, object> GetGraspPayQrCodePayStatus(Model.JsonClass.GetGraspPayQrCodePayStatus Model, ref string Success, ref string MsgType, ref string Detail)
        {
            // JDID gets the same suffix the QR request adds to CompanyID and goes under the same
            // request key 2160894. The suffixed value stays on Model and is used again in the
            // update SQL.
            Model.JDID = PayAccountHelper.AppendSuffix(Model.JDID, StringResources.GetString(1177286));
            Dictionary<string, object> ResData = new Dictionary<string, object>();
            GraspPayData actionData = new GraspPayData();
            actionData.setValue(StringResources.GetString(2160894), Model.JDID);
            actionData.setValue(StringResources.GetString(2160917), Model.TradeBillID);
            // Status queries send only the company and bill values, with the pay type from the int
            // for key 301728.
            ResultMsg retMsg = GraspPayAction.Submit(actionData, (GraspPayAction.PayTypeEnum)IntConstants.GetInt(301728));
            if (retMsg.ResultCode() == StringResources.GetString(44253))
            {
                // These sites belong to this method alone and are built once, on the first
                // accepted status reply.
                if (PayStatusCallSites.PayStatusResultSite == null)
                    PayStatusCallSites.PayStatusResultSite = CreateConvertSite<ResultPayGetorderStatus>(301732);
                if (PayStatusCallSites.ConvertPayStatusSite == null)
                    PayStatusCallSites.ConvertPayStatusSite = CreateGenericInvokeSite(301736, 2238344, typeof(ResultPayGetorderStatus), 301756, 301764);
                if (PayStatusCallSites.GetPropertyPayStatusSite == null)
                    PayStatusCallSites.GetPropertyPayStatusSite = CreateInvokeSite(301768, 7495523, 301780);
                if (PayStatusCallSites.InvokePayStatusSite == null)
                    PayStatusCallSites.InvokePayStatusSite = CreateInvokeSite(301784, 189353, 301796);

                // Same four-step unwrapping as the QR reply, but the generic member and the final
                // conversion target ResultPayGetorderStatus.
                object payData = PayStatusCallSites.InvokePayStatusSite.Target(PayStatusCallSites.InvokePayStatusSite, retMsg.Data());
                payData = PayStatusCallSites.GetPropertyPayStatusSite.Target(PayStatusCallSites.GetPropertyPayStatusSite, payData);
                payData = PayStatusCallSites.ConvertPayStatusSite.Target(PayStatusCallSites.ConvertPayStatusSite, typeof(JsonConvert), payData);
                ResultPayGetorderStatus payResult = PayStatusCallSites.PayStatusResultSite.Target(PayStatusCallSites.PayStatusResultSite, payData);
                // The typed status goes to UpdateGraspPayQrCodePayStatus with this ResData and the
                // ref strings, and that method decides the final dictionary and messages.
                return UpdateGraspPayQrCodePayStatus(Model, ResData, payResult, ref Success, ref MsgType, ref Detail);
            }
            else
            {
                // When the reply is not accepted, the three status keys are still present: status
                // set to resource 44250 and provider fields empty. Success is not assigned here
                // and keeps the caller's value.
                ResData.Add(StringResources.GetString(12084341), StringResources.GetString(44250));
                ResData.Add(StringResources.GetString(7495266), "");
                ResData.Add(StringResources.GetString(12084360), "");
                MsgType = retMsg.MsgType();
                Detail = retMsg.MsgType();
                return ResData;
            }
        }

        //手动更新单据交易流水表
        public Dictionary<string, object> UpdateGraspPayQrCodePayStatus(Model.JsonClass.GetGraspPayQrCodePayStatus Model, Dictionary<string, object> ResData, WLT_PAY.ResultPayGetorderStatus Result, ref string Success, ref string MsgType, ref string Detail)
        {
            // The log entry holds the local bill id, the gateway status and the gateway's own
            // trade bill id. It is written before the update, so it exists even when the update
            // affects no rows.
            string cmd = StringResources.GetString(12084377);
            LogHelper.WriteLog(cmd, Model.TradeBillID + StringResources.GetString(12084436) + Result.Status() + StringResources.GetString(12084459) + Result.TradeBillID());

            // The format resource receives these eight values by position: the escaped bill and
            // JDID, then status, gateway trade bill id, pay mode, provider code, provider index
            // and real paid amount.
            object[] param = {
                SqlText(Model.TradeBillID),
                SqlText(Model.JDID),
                Result.Status(),
                Result.TradeBillID(),
                Result.PayMode(),
                Result.ProviderCode(),
                Result.ProviderIndex(),
                Result.RealPayMoney()
            };
            string sql = string.Format(StringResources.GetString(12084484), param);
            int rs = SqlHelper.ExecuteNonQuery(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql);
            // When the update affects rows, UpdateBillPayState is called with DBName, UserCode and
            // the local bill id, and then the status and provider fields are added. ResData comes
            // from the caller, so Dictionary.Add throws ArgumentException if one of these keys is
            // already there.
            if (rs > IntConstants.GetInt(301860))
            {
                //正常订单结束
                UpdateBillPayState(Model.DBName, Model.UserCode, Model.TradeBillID);
                ResData.Add(StringResources.GetString(12084341), Result.Status());
                ResData.Add(StringResources.GetString(7495266), Result.ProviderCode());
                ResData.Add(StringResources.GetString(12084360), Result.ProviderIndex());
                return ResData;
            }
            else
            {
                // With zero affected rows the bill state is not touched, and ResData comes back
                // without status keys.
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(12084834);
                Detail = StringResources.GetString(12084834);
                return ResData;
            }
        }

        //KHT付款状态查询接口
        public Dictionary<string, object> ZENMEFENGetGraspPayQrCodePayStatus(Model.OrderClassModel.ZENMEFENGetGraspPayQrCodePayStatusModel Model, ref string ResCode, ref string ResMessage)
        {
            // This variant names the order by appID instead of TradeBillID in the gateway request
            // and in the later lookup and update. It reports through ResCode and ResMessage
            // instead of three message strings.
            Model.JDID = PayAccountHelper.AppendSuffix(Model.JDID, StringResources.GetString(1177286));
            Dictionary<string, object> ResData = new Dictionary<string, object>();
            GraspPayData actionData = new GraspPayData();
            actionData.setValue(StringResources.GetString(2160894), Model.JDID);
            actionData.setValue(StringResources.GetString(2160917), Model.appID);

            // The pay type comes from the int for key 301864.
            ResultMsg retMsg = GraspPayAction.Submit(actionData, (GraspPayAction.PayTypeEnum)IntConstants.GetInt(301864));

            if (retMsg.ResultCode() == StringResources.GetString(44253))
            {
                // A separate set of static sites, built once on the first accepted reply in this
                // method.
                if (ZenmefenPayStatusCallSites.ZenmefenPayStatusResultSite == null)
                    ZenmefenPayStatusCallSites.ZenmefenPayStatusResultSite = CreateConvertSite<ResultPayGetorderStatus>(301868);
                if (ZenmefenPayStatusCallSites.ConvertZenmefenPayStatusSite == null)
                    ZenmefenPayStatusCallSites.ConvertZenmefenPayStatusSite = CreateGenericInvokeSite(301872, 2238344, typeof(ResultPayGetorderStatus), 301892, 301900);
                if (ZenmefenPayStatusCallSites.GetPropertyZenmefenPayStatusSite == null)
                    ZenmefenPayStatusCallSites.GetPropertyZenmefenPayStatusSite = CreateInvokeSite(301904, 7495523, 301916);
                if (ZenmefenPayStatusCallSites.InvokeZenmefenPayStatusSite == null)
                    ZenmefenPayStatusCallSites.InvokeZenmefenPayStatusSite = CreateInvokeSite(301920, 189353, 301932);

                object payData = ZenmefenPayStatusCallSites.InvokeZenmefenPayStatusSite.Target(ZenmefenPayStatusCallSites.InvokeZenmefenPayStatusSite, retMsg.Data());
                payData = ZenmefenPayStatusCallSites.GetPropertyZenmefenPayStatusSite.Target(ZenmefenPayStatusCallSites.GetPropertyZenmefenPayStatusSite, payData);
                payData = ZenmefenPayStatusCallSites.ConvertZenmefenPayStatusSite.Target(ZenmefenPayStatusCallSites.ConvertZenmefenPayStatusSite, typeof(JsonConvert), payData);
                ResultPayGetorderStatus payResult = ZenmefenPayStatusCallSites.ZenmefenPayStatusResultSite.Target(ZenmefenPayStatusCallSites.ZenmefenPayStatusResultSite, payData);
                return ZENMEFENUpdateGraspPayQrCodePayStatus(Model, ResData, payResult, ref ResCode, ref ResMessage);
            }
            else
            {
                // ResCode is not assigned on this path; only ResMessage carries the gateway's
                // message.
                ResData.Add(StringResources.GetString(12084341), StringResources.GetString(44250));
                ResData.Add(StringResources.GetString(7495266), "");
                ResData.Add(StringResources.GetString(12084360), "");
                ResMessage = retMsg.MsgType();
                return ResData;
            }
        }

        //手动更新单据交易流水表
        public Dictionary<string, object> ZENMEFENUpdateGraspPayQrCodePayStatus(Model.OrderClassModel.ZENMEFENGetGraspPayQrCodePayStatusModel Model, Dictionary<string, object> ResData, WLT_PAY.ResultPayGetorderStatus Result, ref string ResCode, ref string ResMessage)
        {
            // The stored row for this appID and JDID is checked first. If its column 12084341
            // differs from resource 44250, the stored status and provider fields are returned, and
            // the Result passed in is neither logged nor written. JDID is already suffixed when
            // the call comes from ZENMEFENGetGraspPayQrCodePayStatus.
            string sql = string.Format(StringResources.GetString(12084871), SqlText(Model.appID), SqlText(Model.JDID));
            DataTable dttmp = SqlHelper.ExecuteDataset(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql).Tables[IntConstants.GetInt(301936)];
            if (dttmp.Rows.Count > IntConstants.GetInt(301940))
            {
                if (dttmp.Rows[IntConstants.GetInt(301944)][StringResources.GetString(12084341)].ToString() != StringResources.GetString(44250))
                {
                    ResData.Add(StringResources.GetString(12084341), dttmp.Rows[IntConstants.GetInt(301948)][StringResources.GetString(12084341)].ToString());
                    ResData.Add(StringResources.GetString(7495266), dttmp.Rows[IntConstants.GetInt(301952)][StringResources.GetString(7495266)].ToString());
                    ResData.Add(StringResources.GetString(12084360), dttmp.Rows[IntConstants.GetInt(301956)][StringResources.GetString(12084360)].ToString());
                    return ResData;
                }
            }
            string cmd = StringResources.GetString(12085187);
            LogHelper.WriteLog(cmd, Model.appID + StringResources.GetString(12084436) + Result.Status() + StringResources.GetString(12084459) + Result.TradeBillID());

            // The update SQL is built from two format resources with resource 152972 between them.
            // That resource is also one of the stored values GetGraspPayQrCode checks and the
            // value it sends under key 12080647. The result is then formatted with the eight
            // values below, in the same order as the non-KHT update.
            string datatmp = StringResources.GetString(152972);
            string format = StringResources.GetString(12085252) + datatmp + StringResources.GetString(12085752);
            object[] param = {
                SqlText(Model.appID),
                SqlText(Model.JDID),
                Result.Status(),
                Result.TradeBillID(),
                Result.PayMode(),
                Result.ProviderCode(),
                Result.ProviderIndex(),
                Result.RealPayMoney()
            };
            sql = string.Format(format, param);
            int rs = SqlHelper.ExecuteNonQuery(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql);

            // On success, ZENMEFENUpdateGraspPayData receives DBName, GUID, appID and the
            // gateway's provider index and pay mode, and then the three status keys are added.
            // With zero affected rows, ResCode and ResMessage are set instead.
            if (rs > IntConstants.GetInt(302020))
            {
                //正常订单结束
                ZENMEFENUpdateGraspPayData(Model.DBName, Model.GUID, Model.appID, Result.ProviderIndex(), Result.PayMode());
                ResData.Add(StringResources.GetString(12084341), Result.Status());
                ResData.Add(StringResources.GetString(7495266), Result.ProviderCode());
                ResData.Add(StringResources.GetString(12084360), Result.ProviderIndex());
                return ResData;
            }
            else
            {
                ResCode = StringResources.GetString(44250);
                ResMessage = StringResources.GetString(12086342);
                return ResData;
            }
        }

        /// <summary>
        /// 扫码付款 付款常规方法(只负责付款，不包含业务逻辑)
        /// </summary>
        /// <param name="Model"></param>
        private Dictionary<string, object> GraspPayScan(Model.JsonClass.SubmitGraspPayScan Model, ref string Success, ref string MsgType, ref string Detail)
        {
            // Follows the same request path as GetGraspPayQrCode without its amount checks,
            // lookups or insert. It loads the password, submits UserAuthCode and RealPayMoney
            // under the scan pay type, and on an accepted reply writes the outcome with a SQL
            // command keyed by bill and JDID. Every failure, exceptions included, comes back as
            // the error value under key 12068784.
            Dictionary<string, object> ResData = new Dictionary<string, object>();
            try
            {
                string passwordSql = string.Format(StringResources.GetString(12080457), SqlText(Model.DBName), SqlText(Model.UserCode));
                string password = SqlHelper.ExecuteScalar(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, StringResources.GetString(48477)), passwordSql).ToString();

                WLT_PAY.GraspPayData actionData = new WLT_PAY.GraspPayData();
                actionData.setValue(StringResources.GetString(7495138), wltver.GetProductVersionName(redistcode.Trim(), StringResources.GetString(174555)));
                actionData.setValue(StringResources.GetString(7495159), Model.ReqTime);
                actionData.setValue(StringResources.GetString(7495186), password);
                actionData.setValue(StringResources.GetString(2160894), Model.JDID);
                actionData.setValue(StringResources.GetString(2160917), Model.TradeBillID);
                // UserAuthCode goes under key 12095309, which the QR request does not send, and
                // key 12080676 from the QR request is left out.
                actionData.setValue(StringResources.GetString(12095309), Model.UserAuthCode);
                actionData.setValue(StringResources.GetString(2160940), Model.RealPayMoney);
                actionData.setValue(StringResources.GetString(12080647), StringResources.GetString(152972));
                actionData.setValue(StringResources.GetString(12080708), Model.Comment);
                actionData.setValue(StringResources.GetString(7495356), "");
                actionData.setValue(StringResources.GetString(12080733), "");
                actionData.setValue(StringResources.GetString(7495369), "");
                actionData.setValue(StringResources.GetString(12080746), "");
                actionData.setValue(StringResources.GetString(7495394), "");
                actionData.setValue(StringResources.GetString(7495411), "");
                actionData.setValue(StringResources.GetString(7495432), "");
                actionData.setValue(StringResources.GetString(7495501), StringResources.GetString(7495512));
                actionData.setValue(StringResources.GetString(7372251), string.IsNullOrEmpty(Model.Comment) ? StringResources.GetString(7495512) : Model.Comment);

                // The pay type comes from the int for key 302264.
                ResultMsg payResultMsg = GraspPayAction.Submit(actionData, (GraspPayAction.PayTypeEnum)IntConstants.GetInt(302264));
                if (payResultMsg.ResultCode() == StringResources.GetString(44253))
                {
                    // Scan replies have their own static sites, built once and shared by all
                    // instances.
                    if (ScanCallSites.ScanResultSite == null)
                        ScanCallSites.ScanResultSite = CreateConvertSite<ResultPayScan>(302268);
                    if (ScanCallSites.ConvertScanSite == null)
                        ScanCallSites.ConvertScanSite = CreateGenericInvokeSite(302272, 2238344, typeof(ResultPayScan), 302292, 302300);
                    if (ScanCallSites.GetPropertyScanSite == null)
                        ScanCallSites.GetPropertyScanSite = CreateInvokeSite(302304, 7495523, 302316);
                    if (ScanCallSites.InvokeScanSite == null)
                        ScanCallSites.InvokeScanSite = CreateInvokeSite(302320, 189353, 302332);

                    object payData = ScanCallSites.InvokeScanSite.Target(ScanCallSites.InvokeScanSite, payResultMsg.Data());
                    payData = ScanCallSites.GetPropertyScanSite.Target(ScanCallSites.GetPropertyScanSite, payData);
                    payData = ScanCallSites.ConvertScanSite.Target(ScanCallSites.ConvertScanSite, typeof(JsonConvert), payData);
                    ResultPayScan payResult = ScanCallSites.ScanResultSite.Target(ScanCallSites.ScanResultSite, payData);

                    string cmd = StringResources.GetString(12095328);
                    // Six values fill the command by position: escaped bill and JDID, then the
                    // gateway's out trade number, provider code, provider index and status.
                    object[] param = { SqlText(Model.TradeBillID), SqlText(Model.JDID), payResult.OutTradeNo(), payResult.ProviderCode(), payResult.ProviderIndex(), payResult.Status() };
                    string sql = string.Format(cmd, param);
                    int rs = SqlHelper.ExecuteNonQuery(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql);
                    // A successful write returns the gateway status and provider fields plus an
                    // empty code. Zero affected rows gives error 12081003, even though the gateway
                    // has already accepted the request.
                    if (rs > IntConstants.GetInt(302364))
                    {
                        ResData.Add(StringResources.GetString(12068784), "");
                        ResData.Add(StringResources.GetString(12084341), payResult.Status());
                        ResData.Add(StringResources.GetString(7495266), payResult.ProviderCode());
                        ResData.Add(StringResources.GetString(12084360), payResult.ProviderIndex());

                        return ResData;
                    }
                    else
                    {
                        Success = StringResources.GetString(44250);
                        MsgType = StringResources.GetString(12081003);
                        Detail = StringResources.GetString(12081003);
                        ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                        return ResData;
                    }
                }
                else
                {
                    Success = StringResources.GetString(44250);
                    MsgType = payResultMsg.MsgType();
                    Detail = payResultMsg.MsgType();
                    ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                    return ResData;
                }
            }
            catch (Exception ex)
            {
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(12081022) + ex.ToString();
                Detail = StringResources.GetString(12081041);
                ResData.Add(StringResources.GetString(12068784), StringResources.GetString(12068803));
                return ResData;
            }
        }

        /// <summary>
        /// 扫码退款
        /// </summary>
        /// <param name="Model"></param>
        public Dictionary<string, object> SubmitGraspPayScanRefund(Model.JsonClass.SubmitGraspPayScanRefund Model, ref string Success, ref string MsgType, ref string Detail)
        {
            // A refund looks up the original transaction by the escaped Business_ID. When no row
            // matches, or the gateway does not accept the refund, ResData comes back empty and
            // none of the ref strings is assigned.
            Dictionary<string, object> ResData = new Dictionary<string, object>();

            string sql = String.Format(StringResources.GetString(12095618), SqlText(Model.Business_ID));

            DataTable dttmp = SqlHelper.ExecuteDataset(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), sql).Tables[IntConstants.GetInt(302368)];
            if (dttmp.Rows.Count > IntConstants.GetInt(302372))
            {
                // If the looked-up row's column 2160862 equals resource 44253, the method reports
                // success with message 2160883 and sends nothing to the gateway.
                if (dttmp.Rows[IntConstants.GetInt(302376)][StringResources.GetString(2160862)].ToString() == StringResources.GetString(44253))
                {
                    Success = StringResources.GetString(44253);
                    MsgType = StringResources.GetString(2160883);
                    Detail = "";
                    return ResData;
                }

                string prefix = StringResources.GetString(2161637);
                DateTime now = DateTime.Now;
                string timestamp = now.ToString(StringResources.GetString(2161648));
                Guid guid = Guid.NewGuid();
                // The new refund id joins prefix resource 2161637, the local time formatted with
                // resource 2161648, and a substring of a fresh Guid formatted with resource
                // 2054371, whose start and length come from IntConstants.
                string Business_ID = prefix + timestamp + guid.ToString(StringResources.GetString(2054371)).Substring(IntConstants.GetInt(302380), IntConstants.GetInt(302384));

                WLT_PAY.GraspPayData actionData = new WLT_PAY.GraspPayData();
                // JDID from the stored row is trimmed and suffixed like the other requests. The
                // new refund id goes under 2160917, the stored trade bill id under 2161679, and
                // the stored amount under both 2160940 and 2161714.
                actionData.setValue(StringResources.GetString(2160894), PayAccountHelper.AppendSuffix(dttmp.Rows[IntConstants.GetInt(302388)][StringResources.GetString(2160894)].ToString().Trim(), StringResources.GetString(1177286)));
                actionData.setValue(StringResources.GetString(2160917), Business_ID);
                actionData.setValue(StringResources.GetString(2161679), dttmp.Rows[IntConstants.GetInt(302392)][StringResources.GetString(2160917)].ToString().Trim());
                actionData.setValue(StringResources.GetString(2160940), dttmp.Rows[IntConstants.GetInt(302396)][StringResources.GetString(2160940)].ToString().Trim());
                actionData.setValue(StringResources.GetString(2161714), dttmp.Rows[IntConstants.GetInt(302400)][StringResources.GetString(2160940)].ToString().Trim());

                ResultMsg payResultRefund = GraspPayAction.Submit(actionData, (GraspPayAction.PayTypeEnum)IntConstants.GetInt(302404));
                if (payResultRefund.ResultCode() == StringResources.GetString(44253))
                {
                    string cmd = string.Format(StringResources.GetString(2161745),
                        Business_ID,
                        dttmp.Rows[IntConstants.GetInt(302408)][StringResources.GetString(2160917)].ToString().Trim(),
                        dttmp.Rows[IntConstants.GetInt(302412)][StringResources.GetString(2160940)].ToString().Trim());

                    // The new refund id, original trade bill id and amount are formatted into one
                    // command run through ExecuteSqlTran. More affected rows than the looked-up
                    // int gives success message 12096028. Otherwise failure message 2162280 is
                    // returned after the gateway has already accepted the refund.
                    if (SqlHelper.ExecuteSqlTran(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, Model.DBName), cmd) > IntConstants.GetInt(302416))
                    {
                        Success = StringResources.GetString(44253);
                        MsgType = StringResources.GetString(12096028);
                        Detail = "";
                        return ResData;
                    }
                    Success = StringResources.GetString(44250);
                    MsgType = StringResources.GetString(2162280);
                    Detail = "";
                    return ResData;
                }
            }
            return ResData;
        }

        /// <summary>
        /// 跟新单据付款出来
        /// </summary>
        /// <param name="Result"></param>
        /// <param name="TradeBillID"></param>
        /// <param name="Business_ID"></param>
        /// <param name="From"></param>
        /// <param name="DBName"></param>
        ///
        public Dictionary<string, object> UpdateGraspPayData(ResultPayGetorderStatus Result, string TradeBillID, string Business_ID, string From, string Comment, string DBName, ref string Success, ref string MsgType, ref string Detail)
        {
            Dictionary<string, object> ResData = new Dictionary<string, object>();
            string Comment1 = "";
            // The fixed query (resource 12100852) takes no values from the call.
            string sql = StringResources.GetString(12100852);

            DataTable dttmp = SqlHelper.ExecuteDataset(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, DBName), sql).Tables[IntConstants.GetInt(302572)];
            // Comment1 comes from column 467540 of the looked-up row and stays empty when no row
            // comes back. It is later passed to UpdateBillPayState in the position where
            // UpdateGraspPayQrCodePayStatus passes the user code.
            if (dttmp.Rows.Count > IntConstants.GetInt(302576))
            {
                Comment1 = dttmp.Rows[IntConstants.GetInt(302580)][StringResources.GetString(467540)].ToString();
            }

            string cmd = StringResources.GetString(12101046);
            // Logged before the update, like the other status writers, so the entry exists
            // whatever the update returns.
            LogHelper.WriteLog(cmd, TradeBillID + StringResources.GetString(12084436) + Result.Status() + StringResources.GetString(12084459) + Result.TradeBillID());

            string datatmp = StringResources.GetString(12101083);
            // Nine positional values: TradeBillID, Business_ID, six gateway fields in the same
            // order as the other status updates, and Comment.
            object[] param = {
                TradeBillID,
                Business_ID,
                Result.Status(),
                Result.TradeBillID(),
                Result.PayMode(),
                Result.ProviderCode(),
                Result.ProviderIndex(),
                Result.RealPayMoney(),
                Comment
            };
            sql = string.Format(datatmp, param);

            int rs = SqlHelper.ExecuteNonQuery(SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, DBName), sql);
            // Only when the update affects rows does UpdateBillPayState run and the three status
            // keys get added. Otherwise message 12084834 goes into all three ref strings.
            if (rs > IntConstants.GetInt(302648))
            {
                //正常订单结束
                UpdateBillPayState(DBName, Comment1, TradeBillID);

                ResData.Add(StringResources.GetString(12084341), Result.Status());
                ResData.Add(StringResources.GetString(7495266), Result.ProviderCode());
                ResData.Add(StringResources.GetString(12084360), Result.ProviderIndex());
                return ResData;
            }
            else
            {
                Success = StringResources.GetString(44250);
                MsgType = StringResources.GetString(12084834);
                Detail = StringResources.GetString(12084834);
                return ResData;
            }
        }

        /// <summary>
        /// Prepares a value for a quoted SQL literal by doubling single quotes, so it's becomes
        /// it''s. Non-null objects go through ToString first. Null stays null, which string.Format
        /// renders as an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Builds a dynamic call site that invokes the member named by resource nameKey with one
        /// argument. Binder and argument flags are looked up by key, and this class is the binding
        /// context. Callers invoke it as Target(site, receiver).
        /// </summary>
        private static CallSite<Func<CallSite, object, object>> CreateInvokeSite(int binderFlagsKey, int nameKey, int argumentFlagsKey)
        {
            CSharpArgumentInfo[] arguments = {
                CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)IntConstants.GetInt(argumentFlagsKey), null)
            };
            return CallSite<Func<CallSite, object, object>>.Create(Binder.InvokeMember((CSharpBinderFlags)IntConstants.GetInt(binderFlagsKey), StringResources.GetString(nameKey), null, typeof(Belrator_GraspPayAccountDAL), arguments));
        }

        /// <summary>
        /// Like CreateInvokeSite, but for a member that takes one type argument and two call
        /// arguments. Callers pass typeof(JsonConvert) first and the value second, and typeArgument
        /// fixes the member's generic type, for example ResultPayQrCode.
        /// </summary>
        private static CallSite<Func<CallSite, Type, object, object>> CreateGenericInvokeSite(int binderFlagsKey, int nameKey, Type typeArgument, int typeFlagsKey, int valueFlagsKey)
        {
            CSharpArgumentInfo[] arguments = {
                CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)IntConstants.GetInt(typeFlagsKey), null),
                CSharpArgumentInfo.Create((CSharpArgumentInfoFlags)IntConstants.GetInt(valueFlagsKey), null)
            };
            return CallSite<Func<CallSite, Type, object, object>>.Create(Binder.InvokeMember((CSharpBinderFlags)IntConstants.GetInt(binderFlagsKey), StringResources.GetString(nameKey), new Type[] { typeArgument }, typeof(Belrator_GraspPayAccountDAL), arguments));
        }

        /// <summary>
        /// Builds the site that converts a dynamic value to T. It is the last step of each
        /// reply-decoding chain and yields the typed gateway result.
        /// </summary>
        private static CallSite<Func<CallSite, object, T>> CreateConvertSite<T>(int binderFlagsKey)
        {
            return CallSite<Func<CallSite, object, T>>.Create(Binder.Convert((CSharpBinderFlags)IntConstants.GetInt(binderFlagsKey), typeof(T), typeof(Belrator_GraspPayAccountDAL)));
        }

        /// <summary>
        /// The QR reply sites, used in this order: InvokeSite, GetPropertySite, ConvertSite,
        /// QrCodeResultSite. They start null, are filled on first use, and as statics are shared by
        /// all instances and never rebuilt.
        /// </summary>
        private static class QrCodeCallSites
        {
            public static CallSite<Func<CallSite, object, object>> InvokeSite;
            public static CallSite<Func<CallSite, object, object>> GetPropertySite;
            public static CallSite<Func<CallSite, Type, object, object>> ConvertSite;
            public static CallSite<Func<CallSite, object, ResultPayQrCode>> QrCodeResultSite;
        }

        /// <summary>
        /// Status reply sites for GetGraspPayQrCodePayStatus, used in the same four-step order as
        /// the QR sites.
        /// </summary>
        private static class PayStatusCallSites
        {
            public static CallSite<Func<CallSite, object, object>> InvokePayStatusSite;
            public static CallSite<Func<CallSite, object, object>> GetPropertyPayStatusSite;
            public static CallSite<Func<CallSite, Type, object, object>> ConvertPayStatusSite;
            public static CallSite<Func<CallSite, object, ResultPayGetorderStatus>> PayStatusResultSite;
        }

        /// <summary>
        /// Sites for the KHT status query, separate from PayStatusCallSites although both end in
        /// ResultPayGetorderStatus.
        /// </summary>
        private static class ZenmefenPayStatusCallSites
        {
            public static CallSite<Func<CallSite, object, object>> InvokeZenmefenPayStatusSite;
            public static CallSite<Func<CallSite, object, object>> GetPropertyZenmefenPayStatusSite;
            public static CallSite<Func<CallSite, Type, object, object>> ConvertZenmefenPayStatusSite;
            public static CallSite<Func<CallSite, object, ResultPayGetorderStatus>> ZenmefenPayStatusResultSite;
        }

        /// <summary>
        /// Scan payment reply sites, filled on the first accepted scan reply and ending in
        /// ResultPayScan.
        /// </summary>
        private static class ScanCallSites
        {
            public static CallSite<Func<CallSite, object, object>> InvokeScanSite;
            public static CallSite<Func<CallSite, object, object>> GetPropertyScanSite;
            public static CallSite<Func<CallSite, Type, object, object>> ConvertScanSite;
            public static CallSite<Func<CallSite, object, ResultPayScan>> ScanResultSite;
        }
    }
}
