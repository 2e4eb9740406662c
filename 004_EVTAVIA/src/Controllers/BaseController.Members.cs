using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using DBUtility.WEBEditionName;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    // Members the web controllers call on their base that BaseController.cs doesn't hold: the
    // signed-in user and account set under the controllers' other names, the account set's
    // connection and helpers, and the reply shapes.
    public partial class BaseController
    {
        #region 用户与账套
        public string LOGID { get { return UserID; } }
        public string Userid { get { return UserID; } }
        public string userid { get { return UserID; } }
        public string userguid { get { return UserID; } }
        public string Loginer { get { return UserID; } }
        public string LoginUserID { get { return UserID; } }
        public string GetUsrId { get { return UserID; } }
        public string logined { get { return UserID; } }
        public string CZY { get { return UserID; } }
        public string EmployeeId { get { return UserID; } }
        public string companyid { get { return CompanyId; } }
        public string AdminId { get { return UserID; } }
        public string CommUserID { get { return UserID; } }
        public string CurOperateBOMID { get { return UserID; } }
        public string WltDbName { get { return DBName; } }
        /// <summary>The company's customer id on the ordering platform: its company code.</summary>
        public string zenmefenCustomerId { get { return CompanyId; } }
        /// <summary>The request's context, and the signed-in user's info (null when nobody is signed in).</summary>
        protected HttpContextBase Context { get { return HttpContext; } }
        public UserInfo UserInfo { get { return EVTAVIA.UserInfo.FromUser(CurrentUser); } }

        /// <summary>The signed-in dispatcher.</summary>
        public DispatchLoginUser loginUser { get { return new DispatchLoginUser(CurrentUser); } }
        public DispatchLoginUser CurUser { get { return loginUser; } }
        public WebUser CurrUser { get { return CurrentUser; } }

        /// <summary>The account set's link name, and the signed-in user's nickname.</summary>
        public string PCSB_NameCode { get { return DBName; } }
        public string Nick { get { return UserName; } }
        /// <summary>The user's workshop and product category as the login cookies carry them (empty when not sent).</summary>
        public string WorkShop { get { return ReadCookie("WorkShop") ?? ""; } }
        public string ProductCategory { get { return ReadCookie("ProductCategory") ?? ""; } }
        protected string GetOP() { return UserName; }
        protected string GetUserProjects() { return DBName; }
        protected string UserAccounts() { return DBName; }
        /// <summary>The signed-in user's settings key: the account set.</summary>
        protected string GetPubXYK_UserConfig() { return DBName; }
        /// <summary>The request's token (header "Token", else the form or query value).</summary>
        public string RequestToken { get { return Request.Headers["Token"] ?? Request["Token"]; } }
        /// <summary>The request body as text.</summary>
        public string GetHttpPostData
        {
            get
            {
                Request.InputStream.Position = 0;
                return new StreamReader(Request.InputStream).ReadToEnd();
            }
        }
        /// <summary>The request's access token, and the caller's language (first of the browser's, else zh-CN).</summary>
        public string AccessToken { get { return RequestToken; } }
        public string Language { get { return Request.UserLanguages != null && Request.UserLanguages.Length > 0 ? Request.UserLanguages[0] : "zh-CN"; } }
        protected static string PostWebJson(string url, object data) { return HttpHelp.HttpPost(url, data as string ?? JsonConvert.SerializeObject(data)); }

        /// <summary>The token the merchant messages are sent with (appSettings "MerchantMsgToken").</summary>
        public string MerchantMsgToken { get { return ConfigurationManager.AppSettings["MerchantMsgToken"]; } }
        public const string timeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>The signed-in user's account set (database name) under the controllers' other names.</summary>
        public string LoginType { get { return DBName; } }
        public string DbLogType { get { return DBName; } }
        public string writeLogger { get { return DBName; } }
        public string Account { get { return DBName; } }
        public string AccountId { get { return DBName; } }
        public string Accountman { get { return UserID; } }
        public string base_dbType { get { return DBName; } }
        public string BusinessId { get { return DBName; } }
        public string CurrentPassportid { get { return DBName; } }
        public string CurOrgID { get { return DBName; } }
        public string SessionLogo { get { return DBName; } }
        public string LogType { get { return DBName; } }
        public string EditionID { get { return EditionName; } }
        public string WebCode { get { return EditionName; } }
        /// <summary>This server's hardware key: the device the web pages act for.</summary>
        public string GetDeviceId { get { return ValueString4; } }

        protected string GetMyAllRequest(string name) { return Request[name]; }
        /// <summary>A request cookie's value (null when not sent), for the helpers outside the controller.</summary>
        public string ReadCookieValue(string name) { return ReadCookie(name); }
        public bool IsSignedIn { get { return CheckLogin(); } }
        protected WebUser GetUserIdInfo() { return CurrentUser; }
        /// <summary>The request carries a valid login.</summary>
        protected bool Linkage() { return CheckLogin(); }

        /// <summary>The reseller system kind of this server (appSettings "AgentSys"; "fx" the distribution one).</summary>
        public string AgentSys { get { return ConfigurationManager.AppSettings["AgentSys"]; } }

        /// <summary>The cloud-print service's address (appSettings "CloudPrint").</summary>
        private string cloudPrint;
        public string CloudPrint
        {
            get { return cloudPrint ?? (cloudPrint = ConfigurationManager.AppSettings["CloudPrint"]); }
            set { cloudPrint = value; }
        }

        protected string GetConfig(string section, string key) { return ConfigurationManager.AppSettings[key]; }

        /// <summary>The lock of the controllers' file writes.</summary>
        protected static readonly object objs = new object();
        public const string JobNameSeparator = ".";
        #endregion

        #region 连接
        /// <summary>The configured server, without its database (the account set is named per call).</summary>
        public string AgentAdminConn { get { return SqlHelper.ConnectionString; } }
        public string SqlConnectionOfStringWLT { get { return ConnectionString; } }
        public string DbConnString { get { return ConnectionString; } }
        public string DiapatchCarDB { get { return ConnectionString; } }

        protected static RequestSession GetSession(BaseController controller) { return new RequestSession(controller); }

        /// <summary>The database kind of the account sets.</summary>
        protected static string GetDbTypesql(BaseController controller) { return "SqlServer"; }
        protected string GetConnStr(object sessionUser) { return ConnectionString; }
        protected string OMSDB(string userId) { return ConnectionString; }
        protected DbContext SetDbContext() { return new DbContext(ConnectionString); }
        protected DbContext GetDbContext() { return new DbContext(ConnectionString); }
        protected DbHelperSQL AppDbContext(string userCode) { return new DbHelperSQL(ConnectionString); }
        protected static System.Collections.Generic.Dictionary<string, object> getNewDictionary() { return new System.Collections.Generic.Dictionary<string, object>(); }

        /// <summary>A helper on the signed-in user's account set.</summary>
        protected DbHelperSQL GetDbHelper() { return new DbHelperSQL(ConnectionString); }
        protected DataTable GetDataTable(string sql) { return SqlHelper.ExecuteDataTable(ConnectionString, sql); }

        /// <summary>The signed-in user's edition name, and the edition it names.</summary>
        protected string GetUserDataBase() { return EditionName; }
        protected BaseWEBEditionName GetUserDataBase(string editionName) { return WEBEditionNameFactory.Create(editionName); }
        #endregion

        #region 结果
        protected ActionResult Success(object message) { return Json(new { success = true, msg = message }, JsonRequestBehavior.AllowGet); }
        protected ActionResult Error(object message) { return Json(new { success = false, msg = message }, JsonRequestBehavior.AllowGet); }
        protected ActionResult ReturnSuccess(object data = null) { return Json(new { success = true, data = data }, JsonRequestBehavior.AllowGet); }
        protected ActionResult ReturnError(object message = null) { return Json(new { success = false, msg = message }, JsonRequestBehavior.AllowGet); }
        protected ActionResult ExceteSuccess() { return ReturnSuccess(); }
        protected ActionResult ExceteError() { return ReturnError(); }
        protected ActionResult Alert(string message) { return Content(message); }
        protected ActionResult Message(string message, Controller controller) { return Content(message); }
        public readonly object successReturnInfo = new { success = true };
        public readonly object errorReturnInfo = new { success = false };

        protected WebResResult ResClass() { return new WebResResult(); }
        protected void log(string title, string action, string userId) { LogHelper.Error(action, title + " " + userId); }
        protected void WriteWebVisitLog(string content, string name) { LogHelper.Error(name, content); }
        public const string alterSuccessMsg = "修改成功";
        public const string alterFailMsg = "修改失败";
        public const string addSuccessMsg = "添加成功";
        public const string addFailMsg = "添加失败";
        public const string deleteSuccessMsg = "删除成功";
        public const string paraNullMsg = "参数不能为空";

        protected string ObjectToJson(object value) { return JsonConvert.SerializeObject(value); }
        protected string KXDS(object value) { return ObjectToJson(value); }
        protected string MODEL_TO_JSON_DATA(object value) { return ObjectToJson(value); }
        protected string ResultAjax(object value) { return ObjectToJson(value); }
        protected string RetStr(object value) { return ObjectToJson(value); }
        protected string getJson(object value) { return ObjectToJson(value); }
        /// <summary>A successful reply carrying the value.</summary>
        protected string doReqSucc(object value) { return ObjectToJson(new { code = 1, success = true, data = value }); }
        /// <summary>Sets the reply's code (1 when it succeeded) and message.</summary>
        protected void BLL_RETURN_VALUE(WebResResult result, string message) { result.Msg = message; }

        /// <summary>The failure's text, written to the log.</summary>
        protected string GetRequestError(Exception ex) { LogHelper.Error(FunctionName, ex.ToString()); return ex.Message; }
        protected string GetErrorMessage(Exception ex) { return GetRequestError(ex); }
        protected string ShowErrMsg(Exception ex) { return GetRequestError(ex); }
        protected string Erroy(Exception ex) { return GetRequestError(ex); }
        protected string LogError(Exception ex) { return GetRequestError(ex); }
        /// <summary>The debug switch of the site (appSettings "Debug"; 1 on).</summary>
        protected int Debug { get { int n; return int.TryParse(ConfigurationManager.AppSettings["Debug"], out n) ? n : 0; } }
        protected string logAndReturn(Exception ex) { return GetRequestError(ex); }

        protected static string ObjectToString(object value) { return value == null || value is DBNull ? "" : value.ToString(); }
        protected static bool EmptyStr(string value) { return string.IsNullOrEmpty(value); }
        protected static int StringToIntNull(string value) { int n; return int.TryParse(value, out n) ? n : 0; }
        /// <summary>The row's column as text; the separator stands for an empty value.</summary>
        protected static string DataRowToStr(DataRow row, string column, string separator) { return row.Table.Columns.Contains(column) ? ObjectToString(row[column]) : separator; }

        /// <summary>The stream as a download.</summary>
        protected FileResult ExportExcel(Stream stream, string name, string extension) { stream.Position = 0; return File(stream, "application/vnd.ms-excel", name + extension); }
        protected FileResult FileContent(Stream stream, string contentType, string fileName) { stream.Position = 0; return File(stream, contentType, fileName); }
        #endregion

        /// <summary>Publishes the signed-in user's account set to the request (the data layer's WebRequestAccount reads it).</summary>
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            HttpContext.Items[WebRequestAccount.ItemKey] = DBName;
            if (Session != null && CheckLogin())
            {
                Session[AppConstants.CONST_SESSION_RALMEVEL_LOGINUSER] = CurrentUser;
            }
            base.OnActionExecuting(filterContext);
        }

        /// <summary>A new unique id (registration record ids).</summary>
        protected string ZServerURL()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// The site's virtual directory as the registration records name it: the application's
        /// physical path when it differs from the web root's, else empty.
        /// </summary>
        protected static string ZMLembers(BaseController controller)
        {
            string app = controller.Server.MapPath("~/").Trim('\r');
            string root = controller.Server.MapPath("/").Trim('\r');
            app = app.Substring(app.IndexOf(':') + 1);
            root = root.Substring(root.IndexOf(':') + 1);
            if (app == "\\" || app.ToLower().Trim() == root.ToLower().Trim())
            {
                return "";
            }
            return app;
        }
    }
}
