using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    /// <summary>
    /// The calls of DbContext under the other names this folder uses for them.
    /// </summary>
    internal static class DbContextAliases
    {
        internal static int GetCount(this DataTable table) { return table.Rows.Count; }
        internal static IDbTransaction BeginAffair(this DbContext db) { return db.BeginTransaction(); }
        internal static IDbTransaction BeginTrans(this DbContext db) { return db.BeginTransaction(); }
        internal static void CommitAffair(this DbContext db) { db.Commit(); }
        internal static void CommitTrans(this DbContext db) { db.Commit(); }
        internal static void CommitTransaction(this DbContext db) { db.Commit(); }
        internal static void RollbackAffair(this DbContext db) { db.Rollback(); }
        internal static void RollbackTrans(this DbContext db) { db.Rollback(); }
        internal static void RollbackTransaction(this DbContext db) { db.Rollback(); }
        internal static bool IsAffairOpend(this DbContext db) { return db.IsInTransaction; }
        internal static void CloseConnection(this DbContext db) { db.Close(); }
        internal static void DbDispose(this DbContext db) { db.Dispose(); }

        /// <summary>The first column of the first row, or the type's default when there is none.</summary>
        internal static T ExecuteSingle<T>(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteSingle<T>(default(T), sql, param, transaction, commandTimeout, commandType); }
        internal static object ExecuteScalar(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteScalar<object>(sql, param, transaction, commandTimeout, commandType); }
        internal static int ExecuteCommand(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.Execute(sql, param, transaction, commandTimeout, commandType); }
        internal static DataSet QuerySql(this DbContext db, string sql, object param = null) { return db.ExecuteDataSet(sql, param); }
        internal static object QueryScalar(this DbContext db, string sql, object param = null) { return db.GetSingle(sql, param); }
        internal static DataTable Query4DataTable(this DbContext db, string sql, object param = null) { return db.ExecuteDataTable(sql, param); }
        internal static int ExecuteNoQuery(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.Execute(sql, param, transaction, commandTimeout, commandType); }
        internal static int ExecuteSqlCommand(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.Execute(sql, param, transaction, commandTimeout, commandType); }

        /// <summary>Runs the statements in one transaction; the number of rows they changed.</summary>
        internal static int ExecuteSqlTran(this DbContext db, IEnumerable<string> sqls)
        {
            bool own = !db.IsInTransaction;
            IDbTransaction transaction = db.BeginTransaction();
            try
            {
                int count = 0;
                foreach (string sql in sqls)
                {
                    if (!string.IsNullOrWhiteSpace(sql)) count += db.Execute(sql, null, transaction);
                }
                if (own) db.Commit();
                return count;
            }
            catch
            {
                if (own) db.Rollback();
                throw;
            }
        }

        internal static DataTable DoQuery(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable ExecDataTable(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable ExecuteTable(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable ExecuteDataTableSql(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable FindList(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable FromSql(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable GetDataSet(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable GetTable(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable QueryDataTable(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable ReadTableWithSql(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable RunProcedure(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable SqlQuery(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }

        /// <summary>Every result table of the statement, in order.</summary>
        internal static DataTable[] ExecuteDataTables(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return db.ExecuteDataSet(sql, param, transaction, commandTimeout, commandType).Tables.Cast<DataTable>().ToArray();
        }

        internal static DataTable[] ExecDataSet(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable[] ExecuteDataTableSets(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable[] GetDataTables(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable[] QueryMultiple(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable[] DataSetSql<T>(this DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) where T : DataTable { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
    }
}
