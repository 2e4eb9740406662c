namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>A context of the given database kind on the connection string (the program's databases are SQL Server).</summary>
        public DbContext(DataBaseKind kind, string connectionString) : this(connectionString) { }
    }
}
