using System.Linq;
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

namespace EVTAVIA
{
    /// <summary>The account set's database for the portal's stock-price, picture and registration pages.</summary>
    public class XYK_CONFIGClass
    {
        /// <summary>A context on the account set's database (dbName).</summary>
        public DBUtility.DbContext GetPub2(string dbName) { return DBUtility.DbContext.Create(dbName); }

        /// <summary>The connection string of the account set's database (dbName).</summary>
        public static string GetBasicPub(string dbName) { return DBUtility.SqlHelper.BuildConnectionString(DBUtility.SqlHelper.ConnectionString, dbName); }
    }

    /// <summary>The units of the goods.</summary>
    public class PtypeUnitInfoBll
    {
        private readonly string connectionString;
        private PtypeUnitInfoBll(string connectionString) { this.connectionString = connectionString; }
        public static PtypeUnitInfoBll CreateBll用UTools(string connectionString) { return new PtypeUnitInfoBll(connectionString); }

        /// <summary>The units (and their rates) of one goods item.</summary>
        public System.Data.DataTable GetDataZenmefenPtype(string ptypeId, string dbName)
        {
            using (var db = new DBUtility.DbContext(connectionString))
            {
                return db.ExecuteDataTable("select * from ptypeunit where ptypeid = @PTypeID", new { PTypeID = ptypeId });
            }
        }
    }

    /// <summary>The field definitions of the bill types (GraspFieldDefInfo).</summary>
    public class GraspFieldDefInfoBll
    {
        private readonly string connectionString;
        private GraspFieldDefInfoBll(string connectionString) { this.connectionString = connectionString; }
        public static GraspFieldDefInfoBll CreateBllMDUTools(string connectionString) { return new GraspFieldDefInfoBll(connectionString); }

        /// <summary>The fields defined for the bill type.</summary>
        public System.Data.DataTable Get用BillType(string billType, string dbName)
        {
            using (var db = new DBUtility.DbContext(connectionString))
            {
                return db.ExecuteDataTable("select * from GraspFieldDefInfo where BillType = @BillType", new { BillType = billType });
            }
        }
    }

    /// <summary>The reply of the portal's queries: result code, and the data (or, below zero, the error text).</summary>
    public static class ErrCode
    {
        public static WebResResult GetReturnString(int code, object data)
        {
            WebResResult res = new WebResResult();
            res.result = code;
            if (code < 0) res.msg = data; else res.datasetjosn = data;
            return res;
        }
    }

    public static partial class SysConfig
    {
        /// <summary>The pictures of the goods item (webPtypeUrlInfo) as JSON rows.</summary>
        public static string GetVar用SysConfig(string connectionString, string ptypeId, string dbName)
        {
            using (var db = new DBUtility.DbContext(connectionString))
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(db.ExecuteDataTable("select * from webPtypeUrlInfo where PtypeID = @PtypeID", new { PtypeID = ptypeId }));
            }
        }
    }
}

namespace EVTAVIA
{
    public partial class Result
    {
        public string msg { get; set; }

        public Result() { }

        public Result(int code, string msg, object data) { this.code = code; this.msg = msg; this.data = data; }

        /// <summary>The reply as JSON; members that are null are left out when ignoreNull is set.</summary>
        public string ToJson(bool ignoreNull)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = ignoreNull ? Newtonsoft.Json.NullValueHandling.Ignore : Newtonsoft.Json.NullValueHandling.Include });
        }
    }

    public static partial class CommonFun
    {
        /// <summary>The page's signed-in user's id.</summary>
        public static string GetUserId(Controllers.BaseController controller) { return controller.UserID; }

        /// <summary>The name of the page's account-set database.</summary>
        public static string GetConnectionName(Controllers.BaseController controller) { return controller.DBName; }
    }

    /// <summary>
    /// Calls a GET method of the registration server's web service (WebService.asmx at the configured
    /// registration address); its reply (a DataSet's XML) gives the first table. That server is not
    /// had here, so the call fails and nothing is filled in for it.
    /// </summary>
    public class WebServiceHelper
    {
        private readonly string userId;
        public WebServiceHelper(string userId) { this.userId = userId; }

        public System.Data.DataTable invokeGetMethod(string connectionName, string method)
        {
            string url = DBUtility.WLTPubClass.wltzcurl1 + DBUtility.WLTPubClass.wltzcurl2 + "/WebService.asmx/" + method;
            using (var client = new System.Net.WebClient())
            using (var reader = new System.IO.StringReader(client.DownloadString(url)))
            {
                var ds = new System.Data.DataSet();
                ds.ReadXml(reader);
                return ds.Tables.Count > 0 ? ds.Tables[0] : new System.Data.DataTable();
            }
        }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController
    {
        /// <summary>The editions the account set can register, as label and value.</summary>
        protected List<RalmevelZenmefenWebController.GjpEdition> GetGjpEdition(string userId)
        {
            return UserService.GetGjpEditions(this, DBName).Select(e => new RalmevelZenmefenWebController.GjpEdition { label = e, value = e }).ToList();
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The platform users' limits (auth_user_limit of the account set) for the copy pages.</summary>
    public static class ZenmefenBand
    {
        /// <summary>One page of the limits of the user to copy from; the edition lists them.</summary>
        public static System.Data.DataTable GetCopyZenmefenLimitData(DBUtility.WEBEditionName.BaseWEBEditionName edition, string zenmefenUserId, string search, int page, int pageSize, out int total, Controllers.BaseController controller)
        {
            total = 0;
            return edition.GetCopyZenmefenLimitData(zenmefenUserId, search, page, pageSize, ref total, controller.DBName);
        }

        /// <summary>
        /// Copies every limit of the user (those whose id contains the search text) to the user copyTo:
        /// "添加" adds the ones copyTo lacks, anything else takes them from copyTo. 0 when rows changed.
        /// </summary>
        public static int CopyZenmefenUserLimit(DBUtility.WEBEditionName.BaseWEBEditionName edition, string zenmefenUserId, string search, string copyTo, string copyAction, out string msg, Controllers.BaseController controller)
        {
            string filter = string.IsNullOrEmpty(search) ? "" : " and s.limit_id like '%' + @search + '%'";
            string sql = copyAction == "添加"
                ? "insert into auth_user_limit (user_id,limit_id,status,created) select @copyTo, s.limit_id, s.status, @created from auth_user_limit s where s.user_id = @userId" + filter
                    + " and not exists (select 1 from auth_user_limit t where t.user_id = @copyTo and t.limit_id = s.limit_id)"
                : "delete t from auth_user_limit t where t.user_id = @copyTo and t.limit_id in (select s.limit_id from auth_user_limit s where s.user_id = @userId" + filter + ")";
            using (var db = DBUtility.DbContext.Create(controller.DBName))
            {
                int rows = db.Execute(sql, new { userId = zenmefenUserId, copyTo, search, created = System.DateTime.Now.ToString("yyyy-MM-dd") });
                msg = rows > 0 ? "复制成功" : "暂无数据";
                return rows > 0 ? 0 : 1;
            }
        }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController
    {
        /// <summary>The edition of the signed-in user's account set.</summary>
        protected DBUtility.WEBEditionName.BaseWEBEditionName bllZenmefen { get { return DBUtility.WEBEditionName.WEBEditionNameFactory.Create(EditionName); } }
    }
}

namespace EVTAVIA
{
    /// <summary>The program's own database (registration records, system settings): the configured server's.</summary>
    public static class clsConn
    {
        public static string sqlConnstr { get { return DBUtility.SqlHelper.BuildConnectionString(DBUtility.SqlHelper.ConnectionString, DBUtility.ConnectionStringProvider.WltMasterDb); } }
    }

    /// <summary>Calls a method of a SOAP web service (the registration server's WebService.asmx) with its parameters.</summary>
    public static class WebSvcCaller
    {
        public static System.Xml.XmlDocument QuerySoapWebService(string url, string method, Dictionary<string, object> parameters)
        {
            var body = new System.Text.StringBuilder();
            foreach (var p in parameters)
                body.Append("<" + p.Key + ">" + System.Security.SecurityElement.Escape(System.Convert.ToString(p.Value)) + "</" + p.Key + ">");
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                + method + " xmlns=\"http://tempuri.org/\">" + body + "</" + method + "></soap:Body></soap:Envelope>";
            using (var client = new System.Net.WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
                client.Encoding = System.Text.Encoding.UTF8;
                var reply = new System.Xml.XmlDocument();
                reply.LoadXml(client.UploadString(url, envelope));
                var result = reply.GetElementsByTagName(method + "Result");
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml("<" + method + "Result>" + (result.Count > 0 ? System.Security.SecurityElement.Escape(result[0].InnerText) : "") + "</" + method + "Result>");
                return doc;
            }
        }
    }

    /// <summary>
    /// Stand-in for the licence codes' decryption: the vendor's key is not on this machine, so no
    /// registration code is ever read as valid; every call refuses.
    /// </summary>
    public static class RSAHelper
    {
        public static string Decrypt(string cipherText) { throw new System.Security.Cryptography.CryptographicException("no licence key on this machine"); }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController
    {
        /// <summary>The approval date of an activation when the settings name none: today.</summary>
        protected string GetApproveDate() { return System.DateTime.Now.ToString("yyyy-MM-dd"); }

        /// <summary>Stand-in for the WeChat notice after an activation: WeChat is not had here, nothing is sent.</summary>
        protected RalmevelZenmefenWebController.ResultCode GetWxAccessToken(string appId, string appSecret, string openId, string message, string method)
        {
            return new RalmevelZenmefenWebController.ResultCode(RalmevelZenmefenWebController.ResultCode.微信公众帐号验证中, "", message);
        }
    }
}
