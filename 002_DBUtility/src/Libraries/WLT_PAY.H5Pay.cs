namespace WLT_PAY
{
    public partial class GraspPayData
    {
        /// <summary>The field setter under the name the edition classes use.</summary>
        public void SetValue(string key, string value) { setValue(key, value); }
    }

    public partial class GraspPayAction
    {
        /// <summary>The H5 payment order: like Submit, the stand-in never pays.</summary>
        public static ResultMsg GraspPay(GraspPayData data, PayTypeEnum payType) { return Submit(data, payType); }
    }

    public partial class ResultMsg
    {
        /// <summary>The return code ("0000" on success), else the result.</summary>
        public string Code { get { return code ?? result; } }
        /// <summary>The return message.</summary>
        public string Msg { get { return msg ?? message; } }
    }

    /// <summary>The H5 payment order's answer: the payment information the page opens.</summary>
    public class ResultSubmitH5Pay
    {
        public string PayInfo { get; set; }
    }
}
