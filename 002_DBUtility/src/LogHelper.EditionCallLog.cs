using System;

namespace DBUtility
{
    public partial class LogHelper
    {
        /// <summary>Logs an edition's failed call with its exception.</summary>
        public static void WriteLog(string EditionName, string ApiMethodName, Exception ex) { Error(EditionName, ApiMethodName, ex.ToString()); }
    }
}
