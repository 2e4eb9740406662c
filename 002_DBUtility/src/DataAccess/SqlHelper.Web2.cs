using System.Data;

namespace DBUtility
{
    // The web edition classes' names for a context on one database and a table query on it.
    public static partial class SqlHelper
    {
        /// <summary>The context of one database (dbName) on the server the connection string names.</summary>
        public static DbContext GetConnection(string connectionString, string dbName) { return new DbContext(connectionString, dbName); }

        public static DataTable QueryDataTable(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
    }
}
