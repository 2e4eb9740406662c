using System.Data;

namespace DBUtility.WEBEditionName
{
    /// <summary>The context's calls in the generic forms some editions write (the type argument names the result kind).</summary>
    internal static class DbContextGenericAliases
    {
        /// <summary>Runs the statement; the number of rows it changed.</summary>
        internal static int ExecuteSql<T>(this DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.Execute(sql, param, transaction, commandTimeout, commandType); }

        internal static DataTable SqlQuery<T>(this DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) where T : DataTable { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }

        internal static DataTable ExecuteStoreQuery<T>(this DbContext db, CommandType commandType, string sql, object param) where T : DataTable { return db.ExecuteDataTable(sql, param, null, null, commandType); }
    }
}
