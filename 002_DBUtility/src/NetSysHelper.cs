namespace DBUtility
{
    /// <summary>Connections of the program's network-system helper.</summary>
    public static class NetSysHelper
    {
        /// <summary>The connection string of the account set's database.</summary>
        public static string Conn(string DbName)
        {
            return ConnectionStringProvider.GetConnection().GetConnectionString(DbName);
        }
    }
}
