namespace DBUtility.WEBEditionName
{
    /// <summary>A context on the database a connection string names.</summary>
    internal static class Configure
    {
        internal static DbContext BuildDbContext(string connectionString) { return new DbContext(connectionString); }
    }
}
