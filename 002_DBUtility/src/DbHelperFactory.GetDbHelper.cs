namespace DBUtility
{
    // The web controllers' names for the factory's calls.
    public partial class DbHelperFactory
    {
        public static DbHelperFactory GetInstance() { return Instance; }

        /// <summary>The context of the account set (dbName) on the configured server.</summary>
        public DbContext GetDbHelper(string dbName) { return GetHelper(dbName); }
    }
}
