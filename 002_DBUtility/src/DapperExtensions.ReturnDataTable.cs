using System.Data;

namespace DBUtility
{
    public static partial class DapperExtensions
    {
        public static DataTable ExecuteReturnDataTable(IDbConnection cnn, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(cnn, sql, param, transaction, commandTimeout, commandType); }
    }
}
