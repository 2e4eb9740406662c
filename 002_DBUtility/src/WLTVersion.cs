namespace DBUtility
{
    /// <summary>The server program's version as the WeChat settings report it.</summary>
    public static class WLTVersion
    {
        /// <summary>The major number of the server program's version.</summary>
        public static readonly string serBigVer = RALMEVELVersion.serVer.Split('.')[0];
    }
}
