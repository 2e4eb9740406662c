using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using EVTAVIA.Controllers;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // Text, form and value helpers of the web management actions.

    public static class StringHandler
    {
        /// <summary>The value as a quoted SQL literal ('O''Hara').</summary>
        public static string Quot(string value) => "'" + (value ?? "").Replace("'", "''") + "'";
    }

    public static class FormHelper
    {
        public static string GetString(string name) => HttpContext.Current.Request.Form[name] ?? "";
    }

    public static partial class WebHelper
    {
        public static string GetFormString(string name) => HttpContext.Current.Request.Form[name] ?? "";
        public static string GetTrim(string value, string chars) => (value ?? "").Trim((chars ?? "").ToCharArray());
        public static string GetExceptionMessage(Exception ex) => ex.Message;
    }

    public static partial class StringHelper
    {
        /// <summary>Full-width characters to their half-width forms.</summary>
        public static string ConvertToDBC(string text)
        {
            if (text == null) return null;
            char[] c = text.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == 12288) c[i] = (char)32;
                else if (c[i] > 65280 && c[i] < 65375) c[i] = (char)(c[i] - 65248);
            }
            return new string(c);
        }

        public static bool StringNotNull(string s) => !string.IsNullOrEmpty(s);
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
        public static string ToStrHasEmpty(Exception ex) => ex == null ? "" : ex.Message;
        public static int toInt(string s) { int i; return int.TryParse(s, out i) ? i : 0; }
    }

    public static class ToolHelper
    {
        public static string CheckNull(object value) => value == null || value is DBNull ? "" : value.ToString();
    }

    public static class DataConvert
    {
        public static string ToString(bool value) => value ? "true" : "false";
        public static bool IsNullOrEmptyOrWhiteSpace(string s) => string.IsNullOrWhiteSpace(s);
    }

    public static class CoreString
    {
        public static string Format(string format, params object[] args) => string.Format(format, args);
        public static bool IsNullOrWhiteSpace(string s) => string.IsNullOrWhiteSpace(s);
        public static string Join(string separator, params string[] values) => string.Join(separator, values);
        public static string RemoveNewLineCharacter(string s) => s == null ? null : s.Replace("\r", "").Replace("\n", "");
    }

    public static partial class CommonFunc
    {
        public static string GetErrorMessage(Exception ex) => ex.Message;
    }

    public static partial class Utils
    {
        public static bool IsNotNullOrEmpty(string s) => !string.IsNullOrEmpty(s);
        public static AjaxTableResult<object> DataTableResult() => new AjaxTableResult<object>();
        public static AjaxTableResult<T> GetAjaxTableResult<T>() => new AjaxTableResult<T>();
        public static string GetAjaxTableResultSerializeObject<T>(AjaxTableResult<T> r) => r.ToJSON();
        public static string GetLoginName(BaseController c) => c.UserName;
    }

    public static partial class Util
    {
        public static string SqlConnString() => BaseController.GetConnectionString();
        /// <summary>The connection of the company's account set: the current request's.</summary>
        public static string GetCompanyCon(string account) => BaseController.GetConnectionString();
        public static int ToInt(string s) { int i; return int.TryParse(s, out i) ? i : 0; }

        /// <summary>The whole numbers of a comma list, for an IN (...) clause; anything else is dropped.</summary>
        public static string sqlWhereIntIn(string list)
        {
            int n;
            return string.Join(",", (list ?? "").Split(',').Select(s => s.Trim()).Where(s => int.TryParse(s, out n)));
        }
    }

    public static class SessionCookieHelper
    {
        /// <summary>A session value, else the cookie of that name.</summary>
        public static object GetOfSession(Controller c, string name)
        {
            object v = c.Session == null ? null : c.Session[name];
            if (v != null) return v;
            HttpCookie cookie = c.Request.Cookies[name];
            return cookie == null ? "" : cookie.Value;
        }
    }
}

namespace EVTAVIA
{
    public static class FuncPrintRePortPagesc
    {
        /// <summary>A request value (form or query string) as text; empty when absent.</summary>
        public static string GetStringValue(System.Web.Mvc.Controller controller, string name) => controller.Request[name] ?? "";
    }
}
