using System.Collections.Generic;
using System.Web;

namespace EVTAVIA
{
    // Helpers of the customer-ordering portal (RalmevelZenmefenWebController) that its part files call.

    /// <summary>The system's shared statement builders.</summary>
    public class clsSysComm
    {
        /// <summary>The statement that closes the audit state of record SAID in a module, written with the closing user.</summary>
        public string SqlActiveClose(string said, string userName, string moduleId)
        {
            return string.Format("update SysAuditState set State = 0, CloseUser = N'{1}', CloseTime = getdate() where SAID = N'{0}' and ModuleID = N'{2}'",
                Quote(said), Quote(userName), Quote(moduleId));
        }

        private static string Quote(string value) { return (value ?? "").Replace("'", "''"); }
    }

    /// <summary>Values of the running request.</summary>
    public static class ComResult
    {
        /// <summary>The posted form's value of that name (else the query string's), "" when absent.</summary>
        public static string FormGetFormValue(string name)
        {
            HttpRequest request = HttpContext.Current.Request;
            return request.Form[name] ?? request.QueryString[name] ?? "";
        }
    }

    /// <summary>The module ids the audit states are kept under.</summary>
    public static class ConfigData
    {
        public static readonly Dictionary<string, string> moduleID = new Dictionary<string, string> { { "khtzt", "khtzt" } };
    }

    /// <summary>Fixed settings of the ordering portal.</summary>
    public static class Config
    {
        public static class DefaultClientType
        {
            /// <summary>The WeChat client's path under the portal's address.</summary>
            public const string WechatWebForClient = "/WechatWebForClient";
        }
    }

    /// <summary>
    /// Stand-in for the WeChat service (an outside service not had here): it sends nothing and
    /// never confirms an account, so no WeChat setting is saved on its word.
    /// </summary>
    public static class WechatV3Api
    {
        /// <summary>The account check's result code: always "still being verified" (ResultCode.微信公众帐号验证中).</summary>
        public static int GetWXTokenAndJsTicket(object owner, string token, string appId, string appSecret, string clientType, string flag)
        {
            return Controllers.RalmevelZenmefenWebController.ResultCode.微信公众帐号验证中;
        }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class RalmevelZenmefenWebController
    {
        /// <summary>The reply of a portal request before its work is done: failure until the action says otherwise.</summary>
        protected WebResResult WebReqDataCheck() { return new WebResResult { ResCode = ResultCode.异常错误, ResMessage = "" }; }

        /// <summary>The connection of the request's account set.</summary>
        protected string UserTable() { return ConnectionString; }
    }
}

namespace EVTAVIA
{
    public static partial class WebHelper
    {
        /// <summary>Posts the text to the address for the page; the reply comes back as the result's data.</summary>
        public static Controllers.RalmevelZenmefenWebController.ResultCode Post(System.Web.Mvc.Controller owner, string url, string body)
        {
            string reply = HttpHelp.HttpPost(url, body);
            return new Controllers.RalmevelZenmefenWebController.ResultCode(Controllers.RalmevelZenmefenWebController.ResultCode.成功, "", "") { ResData = reply };
        }
    }
}

namespace EVTAVIA
{
    public static class WebCommFun
    {
        /// <summary>Whether the address's host (a domain or an IP, "http://" optional) resolves to an address.</summary>
        public static bool ValisExistIP(string url)
        {
            string address = url.Contains("://") ? url : "http://" + url;
            try
            {
                return System.Net.Dns.GetHostAddresses(new System.Uri(address).Host).Length > 0;
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }
    }
}

namespace EVTAVIA
{
    public static partial class WebHelper
    {
        /// <summary>The ordering platform's data of the signed-in user.</summary>
        public static ZenmefenUserData GetInstance(Controllers.WebUser user) { return new ZenmefenUserData(user); }
    }

    /// <summary>Data the ordering platform reads for one signed-in user.</summary>
    public class ZenmefenUserData
    {
        private readonly Controllers.WebUser user;
        public ZenmefenUserData(Controllers.WebUser user) { this.user = user; }

        /// <summary>The units a goods item is ordered in, from the account set's database.</summary>
        public System.Data.DataTable GetOrderingUnit(string dbName, string ptypeId)
        {
            using (var db = new DBUtility.DbContext(DBUtility.SqlHelper.ConnectionString, dbName))
            {
                return db.ExecuteDataTable("select * from ptypeunit where ptypeid = @PTypeID", new { PTypeID = ptypeId });
            }
        }
    }

    public static class UserHelper
    {
        /// <summary>The page's signed-in user.</summary>
        public static Controllers.WebUser GetLoginUser(Controllers.BaseController controller) { return controller.CurrentUser; }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController
    {
        /// <summary>The order system's database (connectionStrings "OMS").</summary>
        protected new static class OMSDB
        {
            public static string connectionString { get { return OMS4WLT.ConnOMS(); } }
        }
    }
}
