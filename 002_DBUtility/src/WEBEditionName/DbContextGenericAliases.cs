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
        /// <summary>Every result table of the statement on the named account-set database.</summary>
        internal static DataTable[] SqlQuery<T>(this string database, string sql, object param, IDbTransaction transaction, CommandType commandType) where T : DataTable
        {
            using (DbContext db = WebDb.Context(database)) { return db.ExecuteDataTables(sql, param, transaction, null, commandType); }
        }

        /// <summary>The statement's rows; the command kind given by its name (text when it names none).</summary>
        internal static DataTable GetDataTable(this DbContext db, string sql, object param, string commandtype)
        {
            CommandType type;
            return db.ExecuteDataTable(sql, param, null, null, System.Enum.TryParse(commandtype, out type) ? type : CommandType.Text);
        }
    }
}
