// Stand-in for the program's WeChat public-platform agent (DBUtility.PayAgent): the WeChat service
// can't be had here. The app id is read from the configuration (appSettings "WeChatAppId.<purpose>");
// the platform action sends nothing and answers so (result "fail").
using System.Configuration;

namespace DBUtility.PayAgent
{
    public static class WeChatPublicPlatform
    {
        /// <summary>The WeChat app id configured for a purpose (TemplateMessage ...); empty when none is.</summary>
        public static string GetAppId(RalmevelProductVersion version, int redistCode, string purpose)
        {
            return ConfigurationManager.AppSettings["WeChatAppId." + purpose] ?? string.Empty;
        }
    }

    public static class WeChatGzhAction
    {
        public enum WeChatGzhTypeEnum
        {
            SendTemplateMessageByOpenId_formid,
            BindingUser
        }

        /// <summary>Stand-in for the platform call: nothing is sent.</summary>
        public static WLT_PAY.ResultMsg WeChatPublicPlatformAction(WLT_PAY.GraspPayData data, WeChatGzhTypeEnum type)
        {
            return new WLT_PAY.ResultMsg { result = "fail", message = "not sent", data = "" };
        }
    }
}
