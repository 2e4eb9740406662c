namespace DBUtility.WEBEditionName
{
    internal static partial class DBUtilityHelper
    {
        /// <summary>The configured server's connection string (the database is given with it).</summary>
        internal static string Connectionstr() { return SqlHelper.ConnectionString; }
    }
}
