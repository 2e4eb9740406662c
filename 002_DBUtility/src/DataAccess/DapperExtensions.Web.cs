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
    }
}
