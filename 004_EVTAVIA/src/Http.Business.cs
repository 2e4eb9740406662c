using System.Net;
using System.Text;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // The web pages' calls to the outside services (map/LBS, tracking, registration): a POST of
    // JSON text to the configured address, answering the service's reply text.

    public static class HttpHelp
    {
        public static string HttpPost(string url, string json)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(url, "POST", json ?? "");
            }
        }
    }

    public static class HttpHelper
    {
        public static string HttpPost(string url, string json) { return HttpHelp.HttpPost(url, json); }
        public static string Post(System.Web.HttpSessionStateBase session, string url, object data) { return HttpHelp.HttpPost(url, data as string ?? JsonConvert.SerializeObject(data)); }
    }

    public static class ApiHelper
    {
        /// <summary>Posts the request's fields as JSON.</summary>
        public static string HttpPost(string url, WLT_PAY.GraspPayData data) { return HttpHelp.HttpPost(url, JsonConvert.SerializeObject(data)); }
    }

    /// <summary>The reply states of the dispatch pages.</summary>
    public enum ResStatus { NO = 0, Fail = 0, OK = 1, Success = 1, ok = 1, aboundnostast = 2 }

    /// <summary>The local (account-set) context of the dispatch pages.</summary>
    public static class DBContext
    {
        public static DbContext GetLocalDBContext(string userId, EVTAVIA.Controllers.BaseController controller) { return new DbContext(controller.ConnectionString); }
    }
}
