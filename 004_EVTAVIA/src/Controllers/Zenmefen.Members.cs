namespace EVTAVIA.Controllers
{
    // Members of the customer-ordering controllers that their part files use and none declares.
    public partial class RalmevelZenmefenWebController
    {
        /// <summary>The ordering platform's refresh token of the request.</summary>
        protected string GetRequestToken() { return RequestToken; }

        /// <summary>Has the registration server check the WeChat account settings; its reply text ("验证正确" when they are right).</summary>
        protected object Post_AccountSmpObject(SaveSetWechatConfigModel data)
        {
            try
            {
                return HttpHelp.HttpPost(addresszc + "/AccountSmp", Newtonsoft.Json.JsonConvert.SerializeObject(data));
            }
            catch (System.Net.WebException ex)
            {
                return ex.Message;
            }
        }
    }

    public partial class WltZenmefenWebController
    {
        public const string msg_Success = "成功";

        protected static object JsonResultInfo(int code, string message, System.Data.DataTable data, int total = 0)
        {
            return new { code, msg = message, data, total = total == 0 && data != null ? data.Rows.Count : total };
        }

        protected static object JsonResultInfo(string fileName, string databaseName) { return new { code = 0, msg = msg_Success, data = fileName, database = databaseName }; }

        protected static object JsonError(int code, string message) { return new { code, msg = message }; }

        /// <summary>Writes the platform session's change to the log.</summary>
        protected void Log(string sessionId, string title, object detail) { DBUtility.LogHelper.Error(title, sessionId + " " + detail); }
    }
}
