namespace DBUtility
{
    // The helper-then-database form the web management pages open an account set's database with.
    public partial class DbHelperSQL
    {
        public static DbHelperSQL GetInstance() { return new DbHelperSQL(); }
        public DbHelperSQL GetDatabase(string dbName) { return PubConstant.hzsqlserversqlhelper(dbName); }
    }
}
