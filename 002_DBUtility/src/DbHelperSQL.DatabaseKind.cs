namespace DBUtility
{
    /// <summary>The database kinds a helper can be opened on; the program's databases are SQL Server.</summary>
    public enum DataBaseKind { SqlServer, MsSql2008 }

    // The helper-then-database form the web management pages open an account set's database with.
    public partial class DbHelperSQL
    {
        public static DbHelperSQL GetInstance() { return new DbHelperSQL(); }
        public DbHelperSQL GetDatabase(string dbName) { return PubConstant.hzsqlserversqlhelper(dbName); }
        /// <summary>A helper of the given database kind on the database the connection string names.</summary>
        public DbHelperSQL(DataBaseKind kind, string connectionString) : this(connectionString) { }
    }
}
