namespace DBUtility
{
    public partial class SQLiteHelper
    {
        /// <summary>The connection string of a local SQLite file of the program (App_Data/&lt;name&gt;.db).</summary>
        public static string GetConnectionString(string dbName) { return "Data Source=" + System.IO.Path.Combine(DataDirectory, dbName + ".db"); }
    }
}
