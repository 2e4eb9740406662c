using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Small helpers and names of the web management actions. Names of texts the first commit
    // does not hold carry their own names; flags read true/1 for success.

    public static class CommonFunction
    {
        /// <summary>Whether the value is one of the comma-separated allowed values.</summary>
        public static bool IsQueryValid(string value, string allowed) => (allowed ?? "").Split(',').Contains(value);
    }

    public static class CommonMethod
    {
        public static DateTime GetCurDateTime() => DateTime.Now;
        public static string ToJson(DataTable dt) => JsonHelper.ToJson(dt);
    }

    public static class ConstCollection
    {
        public const string currentDate = "yyyy-MM-dd";
        public const string currentDate2 = "yyyyMMdd";
        public const string currentDateTime = "yyyy-MM-dd HH:mm:ss";
    }

    public static class DataSecurity
    {
        public static bool IsNumber(string s) { decimal d; return decimal.TryParse(s, out d); }

        /// <summary>The text without the characters that could break out of a quoted SQL/regex query.</summary>
        public static string RegexSafeQueryString(string s) => s == null ? null : Regex.Replace(s, @"['"";\\%\[\]]|--", "");
    }

    public static class Exception2Log
    {
        /// <summary>Logs the error and gives its message.</summary>
        public static string AddExceptionLog(Exception ex) { DBUtility.LogHelper.Error(ex.ToString()); return ex.Message; }
    }

    public static class errSource
    {
        public static string Filter(Exception ex) => ex.Message;
    }

    public static class Judge
    {
        public static string GetNow() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        public static string GetUserId() { WebUser u = BaseController.ReadUser(HttpContext.Current.Request.Cookies); return u == null ? "" : u.ID; }
        /// <summary>The error's message with quotes and line breaks taken out, fit for a JSON/JS string.</summary>
        public static string ReplaceSpecialChar(Exception ex) => Regex.Replace(ex.Message ?? "", "[\"'\\r\\n\\\\]", " ");
    }

    public static class ZUtils
    {
        public static string NET_Server_NowDate(object caller) => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    public static class JV
    {
        public static string ToJson(object obj) => JsonHelper.ToJson(obj);
    }

    public static class WLTReturnCon
    {
        /// <summary>The reply {code, msg}: code 0 for success.</summary>
        public static object getValue(int code, string msg) => new { code, msg };
    }

    public static partial class WLTPubClassExten
    {
        /// <summary>A network-card address as AA-BB-CC-DD-EE-FF.</summary>
        public static string FormatMac(string mac)
        {
            string hex = Regex.Replace(mac ?? "", "[^0-9A-Fa-f]", "").ToUpper();
            return string.Join("-", Enumerable.Range(0, hex.Length / 2).Select(i => hex.Substring(i * 2, 2)));
        }
    }

    public enum LoadType { FullCar = 1, PartCar = 2 }

    public static class ResultType
    {
        public const string success = "success";
        public const string failed = "failed";
        public const string warning = "warning";
    }

    public static class StatusReturn
    {
        public const string IsTure = "true";
        public const string ReturnsFailed = "false";
    }

    public static class WebConstant
    {
        public const bool CONST_ERROR_SUCCESS = true;
        public const bool CONST_ERROR_FAILED = false;
    }

    public static class WebResTag
    {
        public const string Ok = "Ok";
        public const string Error = "Error";
    }

    public static class SystemMessage
    {
        public const string 暂无数据 = "暂无数据";
    }

    public static class SystemFunctionStep
    {
        public const string GetDataBoardByCarTracking = "GetDataBoardByCarTracking";
        public const string SelectBillType = "SelectBillType";
        public const string SelectTransportID = "SelectTransportID";
    }

    public static class WebParameter
    {
        public const string BluetoothPrintStyleTable = "BluetoothPrintStyleTable";
        public const string DocumentType = "DocumentType";
        public const string PrintStyle = "PrintStyle";
        public const string AttributeValue = "AttributeValue";
        public const string Enabled = "Enabled";
    }

    public static class OmsEnums
    {
        public enum PercentageType { 销售提成 = 1 }
        public enum SortType { 升序 = 0, 降序 = 1 }
    }
}
