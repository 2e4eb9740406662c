namespace DBUtility.WEBEditionName
{
    /// <summary>The database a named link of the account set points at: setting &lt;link&gt;, else the account set's own.</summary>
    internal static class LinkedDatabase
    {
        internal static string GetDatabaseName(BaseWEBEditionName edition, string dbName, string link)
        {
            string name = System.Configuration.ConfigurationManager.AppSettings[link];
            return string.IsNullOrEmpty(name) ? dbName : name;
        }
    }
}
