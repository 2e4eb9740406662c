using System.Configuration;
using System.Data;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // Settings and reply helpers of the system pages (RALMEVELManageController 18).

    /// <summary>The site's settings (appSettings, else connectionStrings of that name).</summary>
    public class AppConfig
    {
        public static string GetAppConfigValue(string key)
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[key];
            return ConfigurationManager.AppSettings[key] ?? (setting == null ? null : setting.ConnectionString);
        }

        /// <summary>The cost method number of the moving-average method (appSettings "CostingMethodMovingAverageMethod", 0 when unset).</summary>
        public int CostingMethodMovingAverageMethod
        {
            get { int n; return int.TryParse(ConfigurationManager.AppSettings["CostingMethodMovingAverageMethod"], out n) ? n : 0; }
        }
    }

    public class CommHelper
    {
        /// <summary>The calling controller's class name (the log name of its connections).</summary>
        public string GetCallClassName(Controller controller) { return controller.GetType().Name; }
    }

    public class CommHelperOA
    {
        public string ResToJson(object value) { return JsonConvert.SerializeObject(value); }
        public string ResToJson(DataTable table, int total) { return JsonConvert.SerializeObject(new { total, rows = table }); }
    }

    /// <summary>The phone app's latest version and its download address (appSettings "AppVersion", "AppVersionUrl").</summary>
    public class RALMEVELMenu
    {
        public string selectappVersionurl()
        {
            return JsonConvert.SerializeObject(new { version = ConfigurationManager.AppSettings["AppVersion"], url = ConfigurationManager.AppSettings["AppVersionUrl"] });
        }
    }

    /// <summary>Whom a commission rule applies to.</summary>
    public enum PercentageDataTypeEnum { Employee = 1, Department = 2 }
}

namespace EVTAVIA
{
    /// <summary>One shared instance of the type.</summary>
    public static class ClsSingle<T> where T : new()
    {
        private static readonly T instance = new T();
        public static T Instance() { return instance; }
    }

    /// <summary>
    /// Stand-in for the program's table of hidden select statements: its data isn't in the first
    /// commit, so a statement is returned as its key's digits (shared/DECISIONS.md, hidden values).
    /// </summary>
    public class InterfaceDB
    {
        public string GetSelectSqlString(int key) { return key.ToString(); }
    }

    /// <summary>The pages' texts by language key; a key without a translation stands for itself.</summary>
    public class OMSTransHelper
    {
        public static readonly OMSTransHelper i18nInstance = new OMSTransHelper();
        public string LangDictValue(string key) { return key; }
    }

    /// <summary>The replies of the print-group pages.</summary>
    public class Submit
    {
        public static readonly Submit Default = new Submit();

        public ResponseData GetResponseData() { return new ResponseData(); }
        public ResponseData GetResponseData(string code, int count, string message) { return new ResponseData { Code = System.Convert.ToInt32(code), IntResult = count, Message = message }; }
        public ResponseData GetResponseData(int code, System.Data.DataTable data) { return new ResponseData { Code = code, Data = data }; }
    }
}

namespace EVTAVIA
{
    /// <summary>One page of a table's rows.</summary>
    public class GetDataFunction
    {
        /// <summary>The page of the rows of the table matching the filter, in the given order (the first field when none); total is their count.</summary>
        public DataTable GetPageData(string connectionString, int page, int pageSize, out int total, string table, string where, string fields, string order)
        {
            string filter = string.IsNullOrEmpty(where) ? "1=1" : where;
            using (DBUtility.DbContext db = new DBUtility.DbContext(connectionString))
            {
                total = db.ExecuteSingle(0, "select count(1) from " + table + " where " + filter);
                string sql = "select * from (select " + (string.IsNullOrEmpty(fields) ? "*" : fields) + ", row_number() over(order by " + (string.IsNullOrEmpty(order) ? "(select 0)" : order) + ") RowNo from " + table + " where " + filter + ") t where RowNo between @first and @last";
                return db.ExecuteDataTable(sql, new { first = (page - 1) * pageSize + 1, last = page * pageSize });
            }
        }
    }

    public static class ResultBLL
    {
        public static AjaxTableResult<object> GetTableResult() { return new AjaxTableResult<object>(); }
    }

    public static class CookiesHelper
    {
        public static string GetCookieValue(string name)
        {
            System.Web.HttpCookie cookie = System.Web.HttpContext.Current.Request.Cookies[name];
            return cookie == null ? null : cookie.Value;
        }
    }

    public static class UtilHelper
    {
        /// <summary>The current month as yyyyMM.</summary>
        public static string GetCurMonStr() { return System.DateTime.Now.ToString("yyyyMM"); }
    }

    /// <summary>The server connection the purchase pages use (the configured server, the database given per call).</summary>
    public static class PubData
    {
        public static string conn { get { return DBUtility.SqlHelper.ConnectionString; } }
    }

    public static class DB_ConnStringHelper
    {
        public static string GetConnString() { return DBUtility.SqlHelper.ConnectionString; }
    }

    public static class ExceptionResultExtensions
    {
        /// <summary>The failure as the pages' JSON reply, written to the log.</summary>
        public static string ToResultString(this System.Exception ex)
        {
            DBUtility.LogHelper.Error(ex.ToString());
            return Newtonsoft.Json.JsonConvert.SerializeObject(new { success = false, msg = ex.Message });
        }
    }
}

namespace EVTAVIA
{
    public static class SystemSetting
    {
        /// <summary>The schema prefix of the system tables in the account set.</summary>
        public const string SystemDBPrefix = "dbo.";
    }

    public static class SQLHelp
    {
        public static DataTable BelratorQueryList(string connectionString, string sql, object param = null)
        {
            using (DBUtility.DbContext db = new DBUtility.DbContext(connectionString)) { return db.ExecuteDataTable(sql, param); }
        }
    }
}
