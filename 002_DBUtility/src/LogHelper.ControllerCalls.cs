using System;

namespace DBUtility
{
    // The web controllers' names for the log's calls.
    public partial class LogHelper
    {
        public static void WriteLog(string content) { Error(content); }
        public static void LogMsg(string content) { Error(content); }
        public static void WriteLogData(string command, string content) { Error(command, content); }
        public static void WriteStringLog(string content) { Error(content); }
        public static void WriteStringLog(Exception ex, string content) { Error(content + ex); }
        public static void WriteStringLog(string title, string content) { Error(title, content); }

        /// <summary>The failure's text, written to the log.</summary>
        public static string GetErrorResult(Exception ex) { Error(ex.ToString()); return ex.Message; }

        /// <summary>The account-set database the caller's web request works in (the name its statements, and their log, go to).</summary>
        public static string WriteSqlLog(object caller) { return WEBEditionName.WebRequestAccount.DbName; }
    }
}
