namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>The context of one database on the given server.</summary>
        public static DbContext BuildDbContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }

        /// <summary>The context of the program's own database, from which an account set's context is taken.</summary>
        public static DbContext Instance() { return new DbContext(); }

        /// <summary>The context of the account-set database (dbName) on the configured server.</summary>
        public DbContext GetDbContextByDbName(string dbName) { return Create(dbName); }

        /// <summary>The context itself (callers reach its database through it).</summary>
        public DbContext Context { get { return this; } }
    }
}
