using System;
using System.Data;

namespace DBUtility.WEBEditionName
{
    /// <summary>A statement that runs when its reader is asked for: the reader goes to the given read, then closes.</summary>
    internal sealed class QueryReaderResult
    {
        private readonly DbContext db;
        private readonly string sql;
        private readonly object param;
        private readonly IDbTransaction transaction;
        private readonly int? commandTimeout;
        private readonly CommandType? commandType;

        internal QueryReaderResult(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType)
        {
            this.db = db; this.sql = sql; this.param = param; this.transaction = transaction; this.commandTimeout = commandTimeout; this.commandType = commandType;
        }

        internal T AfterExecuteQuery<T>(Func<IDataReader, T> read)
        {
            using (IDataReader reader = db.ExecuteReader(sql, param, transaction, commandTimeout, commandType)) { return read(reader); }
        }
    }
}
