using System;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The web actions' other names for the signed-in user and the connection of the user's
    // account set; they read it the way BaseController does (the login ticket).

    public static class BaseApp
    {
        /// <summary>The sign-in kind of the login ticket ("1" WeChat, "2" phone account).</summary>
        public static string AppUserSession(BaseController controller) => controller.CurrentUser == null ? "" : controller.CurrentUser.SysType;
    }

    public static partial class BaseMethod
    {
        public static string ConnectionString() => BaseController.GetConnectionString();
        public static string GetConnectionString() => BaseController.GetConnectionString();
        public static string UserName(BaseController controller) => controller.UserName;
        public static string UserID(BaseController controller) => controller.UserID;

        /// <summary>An open connection; the user name goes to the log when it fails.</summary>
        public static DbContext OpenConnection(string connectionString, string userName)
        {
            DbContext db = new DbContext(connectionString);
            try { db.Open(); }
            catch (Exception ex) { LogHelper.Error(userName, ex.Message); throw; }
            return db;
        }
    }

    public static partial class LoginUtility
    {
        public static string GetConnectionString() => BaseController.GetConnectionString();
        public static string GetCompanyID(BaseController controller) => controller.CompanyId;
        /// <summary>The shop is the user's account-set database.</summary>
        public static string GetShopID(BaseController controller) => controller.DBName;
    }

    public static partial class UserState
    {
        /// <summary>The server's own database (account sets, registration records).</summary>
        public static string LicenseConnectionString() => ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb);
        /// <summary>The database of the user's account set, which the registration pages open on the licence server.</summary>
        public static string NewConnectionString(BaseController controller) => controller.DBName;
        public static string GetCurrentEdition(BaseController controller) => controller.EditionName;
        public static string GetGjpSite(BaseController controller) => controller.DBName;
        public static string UserGUID(BaseController controller) => controller.UserID;
    }

    public static class SystemInformation
    {
        /// <summary>The connection string of the requesting user's account set.</summary>
        public static string GetEncryptConn(HttpRequestBase request)
        {
            WebUser user = BaseController.ReadUser(request.Cookies);
            return ConnectionStringProvider.GetConnection().GetConnectionString(user == null ? "" : user.DBName);
        }

        public static string UserCode
        {
            get
            {
                WebUser user = BaseController.ReadUser(HttpContext.Current.Request.Cookies);
                return user == null ? "" : user.ID;
            }
        }
    }

    public static partial class WebUtil
    {
        public static string ConnectString => BaseController.GetConnectionString();
        /// <summary>The connection of the paged lists: the account set's.</summary>
        public static string PagingSqlConnect => BaseController.GetConnectionString();
        public static string GetIP(Controller controller) => controller.Request.UserHostAddress;
    }

    public static class WebCommon
    {
        public static T ToObject<T>(object value) => value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T));

        public static class Keyword
        {
            public const string Success = "Success";
            public const string Faild = "Faild";
            /// <summary>The status update's result before it runs, and its failure (it answers 1 when the bills were updated).</summary>
            public const int CONSTDATA = 1;
            public const int OTHERS = 0;
            public const string ReplaceKeyWord = "ReplaceKeyWord";
            public const string LoginAction = "LoginAction";
            public const string WexinController = "WexinController";
        }
    }
}
