/*
 * Fetches a company's unpaid bills and records completed bill payments. Both methods report their
 * status through the ref ResCode and ResMessage pair. The fetch first registers a UUID for the
 * serialized request, then runs the query with that UUID and the CompanyCode, renames the result's
 * columns, and chooses a message from the first row's payment channel. The submit method runs a
 * parameterized statement and reports whether any row changed.
 */
using System.Collections.Generic;
using System.Data;
using static Model.OrderClassModel;

namespace DBUtility.PhoneInterface
{
    // 接口实现基类
    public abstract partial class BasePhoneInterface
    {
        #region 客户通
        /// <summary>
        /// 获取客户通用户待支付账单数据
        /// </summary>
        public DataTable ZENMEFENGetBillNeedToPayData(ZENMEFENGetBillNeedToPayDataModel Model, ref string ResCode, ref string ResMessage)
        {
            DataTable ReturnData = new DataTable();
            string ReqType = InterfaceType.ZENMEFENGetBillNeedToPayData;
            // The new UUID is built from the request type and the model's JSON, and passed to
            // Query with CompanyCode, whose placeholder is appended to the SQL text.
            string UUID = UUIDManage.SetNewUUId(ReqType, ClassToJson.NetToJson(Model));

            //返回值类型转换
            ReturnData = CommonServer.CommonLib.ReBuildTable(CommonServer.CommonLib.GetFirstTable(SqlDataServerManage.Query(string.Concat(ZENMEFENInterface.ZENMEFENGetBillNeedToPayData(), "@CompanyCode"), UUID, Model.CompanyCode)), PhoneInterface.InterfaceHelper.BillNeedToPayDataAfterRename);

            // With zero rows the empty table comes back, and ResCode and ResMessage keep whatever
            // values the caller passed in.
            if (ReturnData.Rows.Count > 0)
            {
                // Only row 0's PayChannelType is checked. Every recognised channel sets
                // ErrCodeSynchOk, and the branches differ only in ResMessage.
                if (ReturnData.Rows[0][ResStrParams.PayChannelType].ToString() == ProInterfaceChannelCode.微信)
                {
                    ResCode = BusinessErrCode.ErrCodeSynchOk;
                    ResMessage = InterfaceErrMessage.ResMessageSynchOk;
                }
                else if (ReturnData.Rows[0][ResStrParams.PayChannelType].ToString() == ProInterfaceChannelCode.微信支付宝)
                {
                    ResCode = BusinessErrCode.ErrCodeSynchOk;
                    ResMessage = InterfaceErrMessage.ResWeChatAndAlipayOk;
                }
                else if (ReturnData.Rows[0][ResStrParams.PayChannelType].ToString() == ProInterfaceChannelCode.支线聚合支付)
                {
                    ResCode = BusinessErrCode.ErrCodeSynchOk;
                    ResMessage = InterfaceErrMessage.ResSGaATModeFirstCodeOk;
                }
                else if (ReturnData.Rows[0][ResStrParams.PayChannelType].ToString() == ProInterfaceChannelCode.QQ)
                {
                    ResCode = BusinessErrCode.ErrCodeSynchOk;
                    ResMessage = InterfaceErrMessage.ResQQWalletCodeOk;
                }
                else if (ReturnData.Rows[0][ResStrParams.PayChannelType].ToString() == ProInterfaceChannelCode.支付宝)
                {
                    ResCode = BusinessErrCode.ErrCodeSynchOk;
                    ResMessage = InterfaceErrMessage.ResAlipayCodeOk;
                }
                else
                {
                    // An unrecognised channel discards all rows and leaves ResCode and ResMessage
                    // untouched, so callers see the same result as having no bills.
                    return new DataTable();
                }
            }
            return ReturnData;
        }

        /// <summary>
        /// 交易后，客户通提交账单支付完成数据
        /// </summary>
        public Dictionary<string, object> ZENMEFENSubmitWeChatPayData(ZENMEFENSubmitWeChatPayDataModel Model, ref string ResCode, ref string ResMessage)
        {
            // Nothing is ever added to this dictionary, so callers must read the outcome from
            // ResCode.
            Dictionary<string, object> ReturnData = new Dictionary<string, object>();
            string ReqUrl = string.Format(ZENMEFENInterface.ZENMEFENSubmitWeChatPayData);

            using (DbContext dbContext = new DbContext(SqlDataServerManage.GetConnectionString(), Model.CompanyCode))
            {
                int GetResult = dbContext.Execute(ReqUrl.ToString(), new
                {
                    Model.UUid,
                    Model.OrderPayType,
                    Model.OrderBillCode,
                    Model.OrderPayTransactionId,
                    Model.OrderTsaCode
                });
                // GetResult is treated as a count of changed rows.
                if (GetResult > 0)
                {
                    ResCode = BusinessErrCode.ErrCodeSuccess;
                    ResMessage = InterfaceErrMessage.ResMessageSuccess;
                }
                else
                {
                    // Zero changed rows is not reported as an error: the code stays SynchOk and
                    // only the message signals that nothing changed.
                    ResCode = BusinessErrCode.ErrCodeSynchOk;
                    ResMessage = InterfaceErrMessage.ResZENMEFENSubmitWeChatPayDataNoChange;
                }
            }
            return ReturnData;
        }
        #endregion
    }
}
