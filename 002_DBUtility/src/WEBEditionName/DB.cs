namespace DBUtility.WEBEditionName
{
    internal static class DB
    {
        internal static DbContext GetCon(IConnectionStringProvider server, string dbName) { return WebDb.Context(server, dbName); }
    }
}
