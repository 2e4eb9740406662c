using System;
using System.IO;
using System.Reflection;

namespace DBUtility
{
    /// <summary>The server program's version, shown on the login page.</summary>
    public static class RALMEVELVersion
    {
        /// <summary>This build is the online one: the registration checks it guards stay in force.</summary>
        public static readonly bool OfflineVersion = false;

        public static readonly string serVer = typeof(RALMEVELVersion).Assembly.GetName().Version.ToString();

        public static readonly string SerVerDate = File.GetLastWriteTime(typeof(RALMEVELVersion).Assembly.Location).ToString("yyyy-MM-dd");
    }
}
