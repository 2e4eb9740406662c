using System;
using System.Configuration;
using DBUtility;

namespace EVTAVIA
{
    // Reply texts and flags of the web management actions. The texts are not in the first commit:
    // each holds its own name. Flags read 1 for success, 0 for failure.

    public static class AppMsg
    {
        public const string ERROR_GET_DATE = "ERROR_GET_DATE";
        public const string INVALID_IP_ACCESS = "INVALID_IP_ACCESS";
        public const string VALID_IP_ACCESS = "VALID_IP_ACCESS";
        public const int NULLINT = 0;
        public const string NULLSTR = "";
    }

    public static class Consts
    {
        public const string Msg_EmptyBillID = "Msg_EmptyBillID";
        public const string Msg_FailedToQueryData = "Msg_FailedToQueryData";
        public const string Msg_SubmitSuccess = "Msg_SubmitSuccess";
        public const int Status_Success = 1;
        public const int Status_Fail = 0;
    }

    public static class WLTMsg
    {
        public const string HQJSB = "HQJSB";
        public const string MSG0988 = "MSG0988";
        public const string MSG0989 = "MSG0989";
        public const string MSG0995 = "MSG0995";
        public const string MSG0996 = "MSG0996";
        public const string MSG0999 = "MSG0999";
    }

    public static class WebAPIMessage
    {
        public const string Search_Success = "Search_Success";
        public const string Search_Exception = "Search_Exception";
    }

    public static class WebAPIMessageAll
    {
        public const string Success = "Success";
        public const string SearchSuccess = "SearchSuccess";
        public const string Search_Exception = "Search_Exception";
    }

    public static class StringFormat
    {
        public const string Quot = "\"";
        public const string Str_BSBZ = "Str_BSBZ";
        public const string Str_INPUT_OUTAGE_STRING = "Str_INPUT_OUTAGE_STRING";
        public const string Str_NO_USER = "Str_NO_USER";
        public const string Str_TBZNHMLL = "Str_TBZNHMLL";
        public const string Str_WLTJJXZR = "Str_WLTJJXZR";
        public static string GetDateTimeNow => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    public enum ErrorCode { 没有任何错误 = 0, 未知错误 = 1 }

    public enum WebApiResultCode { ValidRequestOk = 0, ValidRequestFail = 1, InvalidRquest = 2, ServerInternalError = 3 }

    public static class ErrorInfoStatus { public const int Success = 1; public const int Failed = 0; }
    public static class IsSucceed { public const int success = 1; public const int fail = 0; }
    public static class ResultState { public const int Success = 1; public const int Fail = 0; }

    public static class ERROR
    {
        public const bool true1 = true;
        public const bool error = false;
    }

    public static class CustomerPageAction
    {
        public const string Login = "Login";
        public const string A_Default = "A_Default";
    }

    public static class Exceptional
    {
        public static string Eatch(Exception ex) => ex.Message;
    }

    public static class GlobalInfo
    {
        public static string GetErrorInfo(Exception ex) => ex.Message;
        public static int toInt(int value) => value;
    }

    public static class GlobalConst
    {
        /// <summary>The connectionStrings entry of the account-set server.</summary>
        public const string DefaultConnectionStringName = "ConnectionStringPrefix";
        public const int DefaultPageRecordCount = 20;
    }

    public static class WebConfigKey
    {
        public static string CRMWEBConnStr() => ConfigurationManager.AppSettings["CRMWEBConnStr"];
    }

    public static class GlobalStaticV
    {
        /// <summary>The server's own database.</summary>
        public static string SqlDatabaseOfRalmevelWeb => ConnectionStringProvider.WltMasterDb;
        public static string GetTranslationWords(string words) => words;

        /// <summary>The signed-in user's name as the pages show it.</summary>
        public static string UserNameForShow
        {
            get
            {
                var context = System.Web.HttpContext.Current;
                return context == null || context.User == null ? "" : context.User.Identity.Name;
            }
        }
    }
}

namespace EVTAVIA
{
    /// <summary>Outcome flags as the card-gate service writes them ("True"/"False").</summary>
    public static class SystemCore
    {
        public const string Success = "True";
        public const string Fail = "False";
    }
}
