namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>The context of one database (dbName) on the server the connection string names.</summary>
        public DbContext(string connectionString, string dbName)
            : this(SqlHelper.BuildConnectionString(connectionString, dbName))
        {
            DbName = dbName;
        }
    }
}
