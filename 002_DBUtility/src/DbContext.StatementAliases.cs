using System.Data;
using System.Linq;

namespace DBUtility
{
    /// <summary>The context's calls under the names the phone edition classes use.</summary>
    public partial class DbContext
    {
        /// <summary>A context on the connection string (the provider is SQL Server's).</summary>
        public DbContext(System.Data.Common.DbProviderFactory provider, string connectionString) : this(connectionString) { }

        // Contexts on one database of the configured server.
        public static IConnectionStringProvider GetConnectionString() { return ConnectionStringProvider.GetConnection(); }
        public static DbContext CreateBase(string dbName) { return Create(dbName); }
        public static DbContext GetDbContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public static DbContext CreateDataBase(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public static DbContext DbContextWithConnectionString(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public static DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        /// <summary>A context on the connection string, or on the configured server's database of that name.</summary>
        public static DbContext CreateContext(string connectionStringOrDbName) { return (connectionStringOrDbName ?? "").Contains("=") ? new DbContext(connectionStringOrDbName) : Create(connectionStringOrDbName); }
        public static DbContext NewDB(string connectionString, string dbName) { return new DbContext(SqlHelper.BuildConnectionString(connectionString, dbName)); }
        /// <summary>The configured server's connection string ending in its database key, for a database name to follow.</summary>
        public static string ConnLogin { get { return (SqlHelper.ConnectionString ?? string.Empty).TrimEnd(';') + ";Initial Catalog="; } }
        public static IConnectionStringProvider ConnHuiShouLogin { get { return ConnectionStringProvider.GetConnection(); } }

        // Transaction and connection state.
        public bool HasTransaction { get { return IsInTransaction; } }
        public bool HasActiveTransaction { get { return IsInTransaction; } }
        public bool IsTransaction { get { return IsInTransaction; } }
        public IDbTransaction CurrentTransaction { get { return Transaction; } }
        public ConnectionState CurrentConnectionState { get { return State; } }
        public bool IsClosed { get { return State == ConnectionState.Closed; } }
        public void CommitTransaction() { Commit(); }
        public void TransactionCommit() { Commit(); }
        public void RollbackTransaction() { Rollback(); }
        public void TransactionRollback() { Rollback(); }
        public void DbConnectionClose() { Close(); }

        /// <summary>The first column of the first row, or the type's default when there is none.</summary>
        public T ExecuteSingle<T>(T defaultValue, string sql, object param, int commandTimeout, CommandType commandType) { return ExecuteSingle<T>(defaultValue, sql, param, null, commandTimeout, commandType); }
        public T ExecuteSingle<T>(string sql, object param) { return ExecuteSingle<T>(default(T), sql, param); }
        public T ExecuteSingle<T>(string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return ExecuteSingle<T>(default(T), sql, param, transaction, commandTimeout, commandType); }

        // Statements whose result is one table.
        public DataTable FindEntityList(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable QueryTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable GetTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable QueryWithRetry(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable IEnumDataRow(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteSqlTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecSqlDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? command_Type = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, command_Type); }
        public DataTable ExecuteCommand(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable SqlQueryTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable GetDataTable(string sql, object param, IDbTransaction transaction, bool buffered, CommandType? commandType) { return ExecuteDataTable(sql, param, transaction, null, commandType); }
        /// <summary>Runs the procedure and closes the context.</summary>
        public DataTable ExecSPDataTableWithClose(string procedure, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = CommandType.StoredProcedure) { using (this) { return ExecuteDataTable(procedure, param, transaction, commandTimeout, commandType); } }

        // Statements whose result is several tables.
        public DataTable[] ExecuteDataTables(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataSet(sql, param, transaction, commandTimeout, commandType).Tables.Cast<DataTable>().ToArray(); }
        public DataTable[] ExecuteSetAdapter(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] ExecSqlDataTableArray(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? command_Type = null) { return ExecuteDataTables(sql, param, transaction, commandTimeout, command_Type); }
        public DataTable[] ExecuteSqlQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] ExecuteQuerySqlMulti(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] SqlQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] GetDataSets(string sql, object param, IDbTransaction transaction, bool buffered, CommandType? commandType) { return ExecuteDataTables(sql, param, transaction, null, commandType); }
        public DataTable[] ExecSPDataSetWithClose(string procedure, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = CommandType.StoredProcedure) { using (this) { return ExecuteDataTables(procedure, param, transaction, commandTimeout, commandType); } }

        // Statements whose result is the count of rows they touched.
        public int ExecuteProcedure(string procedure, object param = null, IDbTransaction transaction = null, int? commandTimeout = null) { return Execute(procedure, param, transaction, commandTimeout, CommandType.StoredProcedure); }
        public int ExecuteSprocNonQuery(string procedure, object param = null, IDbTransaction transaction = null, int? commandTimeout = null) { return Execute(procedure, param, transaction, commandTimeout, CommandType.StoredProcedure); }
        public int ExecuteProcedureNonQuery(string procedure, object param = null, IDbTransaction transaction = null, int? commandTimeout = null) { return Execute(procedure, param, transaction, commandTimeout, CommandType.StoredProcedure); }
        public int ExecuteSqlNoQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return Execute(sql, param, transaction, commandTimeout, commandType); }
        public int ExecuteStoreCommand(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return Execute(sql, param, transaction, commandTimeout, commandType); }
    }
}
