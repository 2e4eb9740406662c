// The payment library's members the web pages call (payment-account administration). Like the rest
// of this stand-in, nothing reaches a payment service: every call answers not paid / not bound /
// no data.
using System.Collections.Generic;

namespace WLT_PAY
{
    public partial class GraspPayData
    {
        public void SetPayDataFOrVariable(string key, string value) { setValue(key, value); }
        public void SetString(string key, string value) { setValue(key, value); }
        public void Add(string key, string value) { setValue(key, value); }

        /// <summary>The request's payment fields.</summary>
        public Dictionary<string, string> WLT_PAY { get; } = new Dictionary<string, string>();

        /// <summary>The request's extra fields.</summary>
        public Dictionary<string, string> ExtFields { get; } = new Dictionary<string, string>();
        public void SetPayDataFOrVariable(string key, List<string> values) { setValue(key, string.Join(",", values)); }

        public string this[string key]
        {
            get { return getValue(key); }
            set { setValue(key, value); }
        }
    }

    public partial class GraspPayAction
    {
        public static GraspPayData ReCreateGraspPayData() { return new GraspPayData(); }

        /// <summary>The account's settlement records: the stand-in has none (no result code 1000).</summary>
        public static ResultMsg GetAccountDataScreen(GraspPayData data, PayTypeEnum payType) { return Unpaid(); }

        /// <summary>The merchant's trade records (payment flow): the stand-in has none (no status "success").</summary>
        public static AccountDataResult PayGetAccountData(GraspPayData data, PayTypeEnum payType) { return new AccountDataResult { Status = "unpaid", Msg = "unpaid" }; }

        /// <summary>A refund or cancel request: the stand-in refuses it (no return code 0000).</summary>
        public static ResultMsg GraspWebClientAction(GraspPayData data, PayTypeEnum payType) { return Unpaid(); }

        private static ResultMsg Unpaid()
        {
            return new ResultMsg { result = "unpaid", message = "unpaid", data = "", status = "1", Result = "unpaid", RetCode = "unpaid", ErrMsg = "unpaid" };
        }
    }

    public partial class ResultMsg
    {
        public string status { get; set; }
        public string Result { get; set; }
        public object ResultData { get; set; }
        public string RetCode { get; set; }
        public string ErrMsg { get; set; }
        public string msg { get; set; }
        public string code { get; set; }
        public string success { get; set; }
        public string resultMsg { get; set; }
        public string DateMsg { get; set; }
        public string rspCode { get; set; }
    }

    /// <summary>The gateway's answer to a trade-record query: status and the records' JSON text.</summary>
    public class AccountDataResult
    {
        public string Status { get; set; }
        public string Msg { get; set; }
        public AccountDataBody Data { get; set; }
    }

    public class AccountDataBody
    {
        public AccountDataText GraspRetrieval { get; set; }
    }

    public class AccountDataText
    {
        public string Value { get; set; }
        public static implicit operator string(AccountDataText text) { return text == null ? null : text.Value; }
    }

    /// <summary>One settlement record of the account.</summary>
    public class ResultPayGetAccountData
    {
        public string A { get; set; }
        public string B { get; set; }
        public string C { get; set; }
        public string E { get; set; }
        public string H { get; set; }
        public string I { get; set; }
        public string N { get; set; }
        public string O { get; set; }
        public string P { get; set; }
        public string InnerTradeBillID { get; set; }
        public string PayType { get; set; }
        public string Note { get; set; }
        public string PayStatus { get; set; }
        public string HappenTime { get; set; }
        public string Amount { get; set; }
        public string BillID { get; set; }
        public string Entcoreid { get; set; }
        public string OuterAccWTID { get; set; }
        public string BankAccMark { get; set; }
        public string BankName { get; set; }
        public string AMOUNT { get; set; }
        public string ORI_TRADE_BILL_ID { get; set; }
        public string USER_BATCH_ID { get; set; }
    }

    /// <summary>A user's WeChat official-account binding.</summary>
    public class ResultGetGeneralBindingStatus
    {
        public string binding_status { get; set; }
        public string can_show_wxbind { get; set; }
        public string qrcode_url { get; set; }
        public string total_wechat_notbind_name { get; set; }
    }

    /// <summary>The WeChat official-account service: not reachable here, so nobody is bound (status 1).</summary>
    public static class WeChatGzhAction
    {
        public enum WeChatGzhTypeEnum { Wlt }

        public static ResultMsg GetGeneralBindingStatus(GraspPayData data, WeChatGzhTypeEnum type)
        {
            return new ResultMsg { result = "unbound", message = "unbound", data = "", status = "1" };
        }
    }
}
