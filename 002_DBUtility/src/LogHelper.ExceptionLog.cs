using System;

namespace DBUtility
{
    /// <summary>The error-log calls under the names the phone edition classes use.</summary>
    public partial class LogHelper
    {
        public static void WriteLog(string content, Exception ex) { Error(content + ex); }
        public static void WriteErrLog(string content, Exception ex) { Error(content + ex); }
        public static void writeErrorLog(string request, string content, Exception ex) { Error(content, request + ex); }
        public static void WriteLog(string dbName, string content, string detail) { Error(dbName, content, detail); }
    }
}
