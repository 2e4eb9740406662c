using System.Data;

namespace DBUtility.WEBEditionName
{
    internal static class QueryReaderExtensions
    {
        /// <summary>The statement, to be read result by result (AfterExecuteQuery).</summary>
        internal static QueryReaderResult QueryReader(this DbContext db, string sql, object param, IDbTransaction transaction, bool buffered, int? commandTimeout, CommandType? commandType)
        {
            return new QueryReaderResult(db, sql, param, transaction, commandTimeout, commandType);
        }

        /// <summary>The reader's current result as a table (the reader moves on to its next result).</summary>
        internal static DataTable GetDataTable(this IDataReader reader)
        {
            DataTable table = new DataTable();
            table.Load(reader);
            return table;
        }
    }
}
