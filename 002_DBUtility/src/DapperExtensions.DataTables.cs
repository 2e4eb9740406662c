using System.Data;
using System.Linq;

namespace DBUtility
{
    public static partial class DapperExtensions
    {
        /// <summary>Every result table of the statement, in order.</summary>
        public static DataTable[] ExecuteDataTables(this IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataSet(cnn, sql, param, transaction, commandTimeout, commandType).Tables.Cast<DataTable>().ToArray();
        }

        public static int ExecuteNonQuery(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return Execute(cnn, sql, param, transaction, commandTimeout, commandType); }
        public static DataTable QueryDataTable(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType); }
        public static DataTable SqlQuery(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType); }
    }
}
