namespace DBUtility
{
    public static partial class PubConstant
    {
        /// <summary>A helper bound to one account-set database on the configured server.</summary>
        public static DbHelperSQL hzsqlserversqlhelper(string dbName) { return new DbHelperSQL(SqlHelper.ConnectionString, dbName); }
    }
}
