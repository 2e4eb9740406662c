namespace DBUtility.PhoneInterface
{
    /// <summary>Opens the account set's database for the phone data classes.</summary>
    internal static class DB
    {
        internal static DbContext GetDbConnection(string DbName)
        {
            return new DbContext(ConnectionStringProvider.GetConnection(), DbName);
        }
    }
}
