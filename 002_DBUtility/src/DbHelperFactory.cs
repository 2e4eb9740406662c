namespace DBUtility
{
    /// <summary>Hands out the data-access context of one account-set database and takes it back.</summary>
    public partial class DbHelperFactory
    {
        public static readonly DbHelperFactory Instance = new DbHelperFactory();

        public DbContext GetHelper(string dbName)
        {
            return new DbContext(ConnectionStringProvider.GetConnection(), dbName);
        }

        public static void ReleaseHelper(DbContext helper)
        {
            if (helper != null) helper.Dispose();
        }
    }
}
