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
    /// connection and the outside addresses.
    /// </summary>
    public class BaseController : Controller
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

        public WebUser GetCurrentUser() { return CurrentUser; }
        public WebUser GetUserInfo() { return CurrentUser; }
        public WebUser GetUserInfo(HttpRequestBase request) { return CurrentUser; }
        public WebUser getCurUser() { return CurrentUser; }
        public WebUser getUserInf() { return CurrentUser; }
        public WebUser GetLoginUser() { return CurrentUser; }

        /// <summary>The signed-in user's id; empty when nobody is signed in.</summary>
        public string UserID { get { return CurrentUser == null ? "" : CurrentUser.ID; } }
        public string UserId { get { return UserID; } }
        public string CurrentUserId { get { return UserID; } }
        public string CurUserID { get { return UserID; } }
        public string CurrentUser_Id { get { return UserID; } }
        public string CurUserCode { get { return UserID; } }
        public string LoginUserId { get { return UserID; } }
        public string UID { get { return UserID; } }
        public string LoginNo { get { return UserID; } }
        public string UserCode { get { return UserID; } }
        public string EmployeeCode { get { return UserID; } }
        public string GetUserId() { return UserID; }
        public string GetCookieUserId() { return UserID; }
        public string getNowUserID() { return UserID; }
        public string CurrentUserID() { return UserID; }
        public string CurrentLoginStaffID() { return UserID; }
        public string GetUserID() { return UserID; }
        public string GetUserCode() { return UserID; }
        public string GetOperationUserID() { return UserID; }
        public string GetUserIDForEncryptPassword() { return UserID; }
        public string getApiUserID() { return UserID; }
        public string GetActionUser() { return UserID; }
        public string GetUserUID() { return UserID; }
        public string WebID(Controller controller) { return UserID; }
        public string Select_UserLogin_ByID(Controller controller) { return UserID; }

        public string UserName { get { return CurrentUser == null ? "" : CurrentUser.UserName; } }
        public string LoginUserName { get { return UserName; } }
        public string CurrentUserName { get { return UserName; } }
        public string LoginName { get { return UserName; } }
        public string UserTrueName { get { return UserName; } }
        public string GetUserName() { return UserName; }
        public string GetUserNameForShow() { return UserName; }
        public string GetTrueName() { return UserName; }
        public string Select_UserName_ByID(Controller controller) { return UserName; }
        public string Select_RealName_ByID(Controller controller) { return UserName; }

        /// <summary>The signed-in user's account set (database name).</summary>
        public string DBName { get { return CurrentUser == null ? "" : CurrentUser.DBName; } }
        public string DbName { get { return DBName; } }
        public string CurrDBName { get { return DBName; } }
        public string DataBaseName { get { return DBName; } }
        public string GetDbName() { return DBName; }
        public string GetCurrentDBName(HttpRequestBase request) { return DBName; }

        public string EditionName { get { return CurrentUser == null ? "" : CurrentUser.EditionName; } }
        public string GetEditionName(Controller controller) { return EditionName; }

        public string CompanyId { get { return CurrentUser == null ? "" : CurrentUser.CompanyId; } }
        public string CompanyCode { get { return CompanyId; } }
        public string EnterpriseCode { get { return CompanyId; } }
        public string GetCompanyID() { return CompanyId; }
        public string GetOperationCompanyID() { return CompanyId; }
        public string GetEntCode(HttpSessionStateBase session) { return CompanyId; }
        public string Select_CompID_ByID(Controller controller) { return CompanyId; }

        /// <summary>The calling client's address.</summary>
        public string GetClientIP() { return Request.UserHostAddress; }
        public string Ip() { return GetClientIP(); }
        public string iP { get { return GetClientIP(); } }
        public string LogonUserHostAddress() { return GetClientIP(); }

        /// <summary>The value of a request cookie; null when it is not sent.</summary>
        public string ReadCookie(string name)
        {
            HttpCookie cookie = Request.Cookies[name];
            return cookie == null ? null : cookie.Value;
        }

        /// <summary>The request line, for log entries.</summary>
        public string GetRequestContextAsString()
        {
            return Request.HttpMethod + " " + Request.RawUrl;
        }

        /// <summary>The running action's name, for the log lines of the calls it makes.</summary>
        public string FunctionName { get { return Convert.ToString(RouteData.Values["action"]); } }

        public string GetConnectionKey() { return CurrentUser == null ? "" : CurrentUser.ConnectionKey; }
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
        public string GetUserSqlConnStr() { return ConnectionString; }
        public string GetConnDB() { return ConnectionString; }
        public string GetDbConnection() { return ConnectionString; }
        public string GetCurrentCompany() { return ConnectionString; }
        public string GetCompanySqlConn(Controller controller) { return ConnectionString; }

        /// <summary>The appSettings key of the store database's connection: the account set's name.</summary>
        public string supermarketPath { get { return DBName; } }
        #endregion

        #region 权限检查
        /// <summary>True when the request carries a valid login ticket.</summary>
        public bool CheckLogin()
        {
            return CurrentUser != null && !string.IsNullOrEmpty(CurrentUser.ID);
        }

        /// <summary>A signed-in staff member.</summary>
        public bool IsStaff()
        {
            return CheckLogin();
        }

        /// <summary>The signed-in user is the administrator (user code admin).</summary>
        public bool CheckAdmin()
        {
            return CheckLogin() && string.Equals(CurrentUser.ID, "admin", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsAdmin()
        {
            return CheckAdmin();
        }

        public bool Travel { get { return CheckLogin(); } }

        /// <summary>
        /// The licence check: the registered valid version of this server, empty when there is none
        /// (not registered or expired).
        /// </summary>
        public string GetOverdue(Controller controller)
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
        public ActionResult PromptView(string message)
        {
            return Content(message);
        }

        /// <summary>The value as JSON text.</summary>
        public string ToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public string JsonString(object value) { return ToJson(value); }
        public string JsonSerializerBySimpleJson(object value) { return ToJson(value); }

        /// <summary>DES text decrypted with the given key (DESEncrypt).</summary>
        public string DecryptDES(string key, string text)
        {
            return DESEncrypt.Decrypt(text, key);
        }

        public string ExceptionHandler(Exception ex)
        {
            return ex.Message;
        }
        #endregion
    }
}
