using System.Data;

namespace DBUtility
{
    // The web edition classes' names for the multi-result and table queries.
    public static partial class DapperExtensions
    {
        public static DataTable[] ExecuteQueryMultiple(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTables(cnn, sql, param, transaction, commandTimeout, commandType); }
        public static DataTable[] ExecuteReaderMultiple(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTables(cnn, sql, param, transaction, commandTimeout, commandType); }

        /// <summary>The first column of the first row, or the type's default when there is none.</summary>
        public static T ExecuteSingle<T>(IDbConnection cnn, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType commandType) { return ExecuteSingle<T>(cnn, default(T), sql, param, transaction, commandTimeout, commandType); }

        public static class DapperHelper
        {
            /// <summary>The statement's first result as a table.</summary>
            public static DataTable ExecuteTableFromXml(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType); }
        }
    }
}
