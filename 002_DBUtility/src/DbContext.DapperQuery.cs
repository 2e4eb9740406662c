using System.Data;

namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>A context on the connection string.</summary>
        public static DbContext GetDbContext(string connectionString) { return new DbContext(connectionString); }

        /// <summary>The statement's first result set, in Dapper's argument order (buffered does not apply to a table).</summary>
        public DataTable Query(string sql, object param, IDbTransaction transaction, bool? buffered, int? commandTimeout, CommandType? commandType) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
    }
}
