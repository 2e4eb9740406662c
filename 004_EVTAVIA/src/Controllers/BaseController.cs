using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using DBUtility;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    /// <summary>
    /// The base of the web management controllers: the signed-in user (the forms-authentication
    /// ticket LoginController writes), the login, admin and licence checks, the account set's
    /// connection and the outside addresses. Its methods are protected, so that none of them
    /// answers as an action.
    /// </summary>
    public partial class BaseController : Controller
    {
        #region 登录用户
        private WebUser currentUser;
        private bool userRead;

        /// <summary>The signed-in user; null when the request carries no valid login ticket.</summary>
        public WebUser CurrentUser
        {
            get
            {
                if (!userRead)
                {
                    userRead = true;
                    currentUser = ReadUser(Request == null ? null : Request.Cookies);
                }
                return currentUser;
            }
        }

        /// <summary>The user of the login ticket among these cookies; null when there is none.</summary>
        public static WebUser ReadUser(HttpCookieCollection cookies)
        {
            HttpCookie cookie = cookies == null ? null : cookies[FormsAuthentication.FormsCookieName];
            if (cookie == null || string.IsNullOrEmpty(cookie.Value))
            {
                return null;
            }
            try
            {
                return WebUser.FromTicket(FormsAuthentication.Decrypt(cookie.Value));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public WebUser LoginUser { get { return CurrentUser; } }
        public WebUser BaseUserInfo { get { return CurrentUser; } }
        public WebUser CurrentAccount { get { return CurrentUser; } }
        public WebUser LoginUserInfo { get { return CurrentUser; } }

        protected WebUser GetCurrentUser() { return CurrentUser; }
        protected WebUser GetUserInfo() { return CurrentUser; }
        protected WebUser GetUserInfo(HttpRequestBase request) { return CurrentUser; }
        protected WebUser getCurUser() { return CurrentUser; }
        protected WebUser getUserInf() { return CurrentUser; }
        protected WebUser GetLoginUser() { return CurrentUser; }

        /// <summary>The signed-in user's id; empty when nobody is signed in.</summary>
        public string UserID { get { return CurrentUser == null ? "" : CurrentUser.ID; } }
        public string UserId { get { return UserID; } }
        public string CurrentUserId { get { return UserID; } }
        public string CurUserID { get { return UserID; } }
        public string CurrentUser_Id { get { return UserID; } }
        public string CurUserCode { get { return UserID; } }
        public string LoginUserId { get { return UserID; } }
        public string UID { get { return UserID; } }
        public string UserCode { get { return UserID; } }
        public string EmployeeCode { get { return UserID; } }
        protected string GetUserId() { return UserID; }
        protected string GetCookieUserId() { return UserID; }
        protected string getNowUserID() { return UserID; }
        protected string CurrentUserID() { return UserID; }
        protected string CurrentLoginStaffID() { return UserID; }
        protected string GetUserID() { return UserID; }
        protected string GetUserCode() { return UserID; }
        protected string GetOperationUserID() { return UserID; }
        protected string GetUserIDForEncryptPassword() { return UserID; }
        protected string getApiUserID() { return UserID; }
        protected string GetActionUser() { return UserID; }
        protected string GetUserUID() { return UserID; }
        protected string WebID(Controller controller) { return UserID; }
        protected string Select_UserLogin_ByID(Controller controller) { return UserID; }

        public string UserName { get { return CurrentUser == null ? "" : CurrentUser.UserName; } }
        public string LoginUserName { get { return UserName; } }
        public string CurrentUserName { get { return UserName; } }
        public string LoginName { get { return UserName; } }
        public string UserTrueName { get { return UserName; } }
        protected string GetUserName() { return UserName; }
        protected string GetUserNameForShow() { return UserName; }
        protected string GetTrueName() { return UserName; }
        protected string Select_UserName_ByID(Controller controller) { return UserName; }
        protected string Select_RealName_ByID(Controller controller) { return UserName; }

        /// <summary>The signed-in user's account set (database name).</summary>
        public string DBName { get { return CurrentUser == null ? "" : CurrentUser.DBName; } }
        public string DbName { get { return DBName; } }
        public string CurrDBName { get { return DBName; } }
        public string DataBaseName { get { return DBName; } }
        protected string GetDbName() { return DBName; }
        /// <summary>The account set the registration pages' seat records are kept in.</summary>
        public string LoginNo { get { return DBName; } }
        protected string GetCurrentDBName(HttpRequestBase request) { return DBName; }

        public string EditionName { get { return CurrentUser == null ? "" : CurrentUser.EditionName; } }
        protected string GetEditionName(Controller controller) { return EditionName; }

        public string CompanyId { get { return CurrentUser == null ? "" : CurrentUser.CompanyId; } }
        public string CompanyCode { get { return CompanyId; } }
        public string EnterpriseCode { get { return CompanyId; } }
        protected string GetCompanyID() { return CompanyId; }
        protected string GetOperationCompanyID() { return CompanyId; }
        protected string GetEntCode(HttpSessionStateBase session) { return CompanyId; }
        protected string Select_CompID_ByID(Controller controller) { return CompanyId; }

        /// <summary>The calling client's address.</summary>
        protected string GetClientIP() { return Request.UserHostAddress; }
        protected string Ip() { return GetClientIP(); }
        public string iP { get { return GetClientIP(); } }
        protected string LogonUserHostAddress() { return GetClientIP(); }

        /// <summary>
        /// The value of a request cookie; null when it is not sent. The login writes no cookies
        /// "bsid", "userName" and "userID": its ticket's account set, user name and id stand for them.
        /// </summary>
        protected string ReadCookie(string name)
        {
            HttpCookie cookie = Request.Cookies[name];
            if (cookie != null) return cookie.Value;
            switch (name)
            {
                case "bsid": return DBName;
                case "userName": return UserName;
                case "userID": return UserID;
                default: return null;
            }
        }

        /// <summary>The request line, for log entries.</summary>
        protected string GetRequestContextAsString()
        {
            return Request.HttpMethod + " " + Request.RawUrl;
        }

        /// <summary>The running action's name, for the log lines of the calls it makes.</summary>
        public string FunctionName { get { return Convert.ToString(RouteData.Values["action"]); } }

        protected string GetConnectionKey() { return CurrentUser == null ? "" : CurrentUser.ConnectionKey; }
        #endregion

        #region 连接
        /// <summary>The connection string of the signed-in user's account set.</summary>
        public string ConnectionString
        {
            get { return ConnectionStringProvider.GetConnection().GetConnectionString(DBName); }
        }

        /// <summary>The connection string of the account set of the current request's user.</summary>
        public static string GetConnectionString()
        {
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            WebUser user = ReadUser(context == null ? null : context.Request.Cookies);
            return ConnectionStringProvider.GetConnection().GetConnectionString(user == null ? "" : user.DBName);
        }
        protected string GetUserSqlConnStr() { return ConnectionString; }
        protected string GetConnDB() { return ConnectionString; }
        protected string GetDbConnection() { return ConnectionString; }
        protected string GetCurrentCompany() { return ConnectionString; }
        protected string GetCompanySqlConn(Controller controller) { return ConnectionString; }

        /// <summary>The appSettings key of the store database's connection string.</summary>
        public string supermarketPath { get { return "supermarketPath"; } }
        #endregion

        #region 权限检查
        /// <summary>True when the request carries a valid login ticket.</summary>
        protected bool CheckLogin()
        {
            return CurrentUser != null && !string.IsNullOrEmpty(CurrentUser.ID);
        }

        /// <summary>A signed-in staff member.</summary>
        protected bool IsStaff()
        {
            return CheckLogin();
        }

        /// <summary>The signed-in user is the administrator (user code admin).</summary>
        protected bool CheckAdmin()
        {
            return CheckLogin() && string.Equals(CurrentUser.ID, "admin", StringComparison.OrdinalIgnoreCase);
        }

        protected bool IsAdmin()
        {
            return CheckAdmin();
        }

        public bool Travel { get { return CheckLogin(); } }

        /// <summary>
        /// The licence check: the registered valid version of this server, empty when there is none
        /// (not registered or expired).
        /// </summary>
        protected string GetOverdue(Controller controller)
        {
            var record = RalmevelProductVersion.GetValidVersion();
            return record == null ? "" : Convert.ToString(record.Version);
        }
        #endregion

        #region 外部地址
        /// <summary>This server's hardware key, as registered.</summary>
        public string ValueString4 { get { return RALMEVELPubClass.PCHardWareInfo; } }

        /// <summary>The registration server's address.</summary>
        public string addresszc { get { return WLTPubClass.wltzcurl1 + WLTPubClass.wltzcurl2; } }

        /// <summary>The customer-ordering (KHT) platform's address.</summary>
        public string addresskht { get { return DBUtility.WEBEditionName.BaseWEBEditionName.address; } }
        #endregion

        #region 结果
        /// <summary>Shows a prompt text to the caller.</summary>
        protected ActionResult PromptView(string message)
        {
            return Content(message);
        }

        /// <summary>The value as JSON text.</summary>
        protected string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        protected string JsonString(object value) { return ToJson(value); }
        protected string JsonSerializerBySimpleJson(object value) { return ToJson(value); }

        /// <summary>DES text decrypted with the given key (DESEncrypt).</summary>
        protected string DecryptDES(string key, string text)
        {
            return DESEncrypt.Decrypt(text, key);
        }

        protected string ExceptionHandler(Exception ex)
        {
            return ex.Message;
        }
        #endregion
    }
}
