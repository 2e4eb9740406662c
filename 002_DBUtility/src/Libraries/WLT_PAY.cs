// The program's payment library (WLT_PAY) as far as its callers use it. Its gateway call is a
// stand-in: the payment service can't be had here, so every submission answers unpaid (a failed
// result, no QR code, no payment), whatever the request.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace WLT_PAY
{
    /// <summary>The fields of one payment request.</summary>
    public partial class GraspPayData
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public void setValue(string key, string value)
        {
            values[key] = value;
        }

        public string getValue(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }
    }

    public partial class GraspPayAction
    {
        public enum PayTypeEnum
        {
            Account,
            Wx,
            撤销交易,
            个收交易流水
        }

        /// <summary>Stand-in for the gateway call: the payment is never made, so the answer is unpaid.</summary>
        public static ResultMsg Submit(GraspPayData data, PayTypeEnum payType)
        {
            return new ResultMsg { result = "unpaid", message = "unpaid", data = "" };
        }
    }

    /// <summary>The gateway's answer: its code, message and the JSON of its data.</summary>
    public partial class ResultMsg
    {
        public string result { get; set; }
        public string message { get; set; }
        public string data { get; set; }

        public string ResultCode() { return result; }
        public string MsgType() { return message; }
        public string Data() { return data; }
    }

    public class ResultPayQrCode
    {
        [JsonProperty("CodeUrl")] private string codeUrl;
        [JsonProperty("CodeId")] private string codeId;
        [JsonProperty("OutTradeNo")] private string outTradeNo;
        [JsonProperty("ProviderCode")] private string providerCode;
        [JsonProperty("ProviderIndex")] private string providerIndex;
        [JsonProperty("Status")] private string status;

        public string CodeUrl() { return codeUrl; }
        public string CodeId() { return codeId; }
        public string OutTradeNo() { return outTradeNo; }
        public string ProviderCode() { return providerCode; }
        public string ProviderIndex() { return providerIndex; }
        public string Status() { return status; }
    }

    public class ResultPayScan
    {
        [JsonProperty("OutTradeNo")] private string outTradeNo;
        [JsonProperty("ProviderCode")] private string providerCode;
        [JsonProperty("ProviderIndex")] private string providerIndex;
        [JsonProperty("Status")] private string status;

        public string OutTradeNo() { return outTradeNo; }
        public string ProviderCode() { return providerCode; }
        public string ProviderIndex() { return providerIndex; }
        public string Status() { return status; }
    }

    public class ResultPayGetorderStatus
    {
        [JsonProperty("Status")] private string status;
        [JsonProperty("TradeBillID")] private string tradeBillID;
        [JsonProperty("PayMode")] private string payMode;
        [JsonProperty("ProviderCode")] private string providerCode;
        [JsonProperty("ProviderIndex")] private string providerIndex;
        [JsonProperty("RealPayMoney")] private string realPayMoney;

        public string Status() { return status; }
        public string TradeBillID() { return tradeBillID; }
        public string PayMode() { return payMode; }
        public string ProviderCode() { return providerCode; }
        public string ProviderIndex() { return providerIndex; }
        public string RealPayMoney() { return realPayMoney; }
    }
}
