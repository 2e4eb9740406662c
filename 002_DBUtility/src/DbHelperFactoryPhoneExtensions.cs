namespace DBUtility
{
    /// <summary>The factory's call under the name the phone edition classes use.</summary>
    public static class DbHelperFactoryPhoneExtensions
    {
        public static DbContext GetDbHelper(this DbHelperFactory factory, string dbName) { return factory.GetHelper(dbName); }
    }
}
