namespace DBUtility.WEBEditionName
{
    /// <summary>The database a statement runs on.</summary>
    internal static class CreateTSQLInstance { internal static string CreateTSQLObj(bool newMode, string dbName) { return dbName; } }
}
