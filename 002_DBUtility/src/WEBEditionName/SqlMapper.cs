namespace DBUtility.WEBEditionName
{
    /// <summary>The connection string of an account-set database on the configured server.</summary>
    internal static class SqlMapper
    {
        internal static string GetConnectionString(string dbName) { return WebDb.ConnectionString(dbName); }
    }
}
