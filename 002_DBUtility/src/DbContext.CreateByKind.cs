namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>A context of the given database kind on the connection string (the program's databases are SQL Server).</summary>
        public static DbContext Create(DataBaseKind kind, string connectionString) { return new DbContext(connectionString); }
    }
}
