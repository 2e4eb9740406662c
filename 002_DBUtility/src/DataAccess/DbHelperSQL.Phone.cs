namespace DBUtility
{
    /// <summary>The statement call under the name the phone edition classes use.</summary>
    public partial class DbHelperSQL
    {
        public static int ExecuteNonQuery(string connectionString, string sql) { return ExecuteSql(connectionString, sql); }
    }
}
