namespace DBUtility.WEBEditionName
{
    internal static class BasePublicWeb
    {
        /// <summary>The account set's database name (the edition's data live in that database).</summary>
        internal static string GetDBName(BaseWEBEditionName edition, string dbName, string suffix) { return dbName + suffix; }
    }
}
