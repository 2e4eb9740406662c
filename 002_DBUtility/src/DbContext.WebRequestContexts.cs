using System.Data;
using System.Data.Common;
using System.Linq;

namespace DBUtility
{
    /// <summary>Whether a context's transaction is open.</summary>
    public enum TranState { Closed, Open }

    // The web controllers' names for the context's calls.
    public partial class DbContext
    {
        /// <summary>The connection name the web pages' link key stands for: the program's own database.</summary>
        public static readonly string LINKNAME = ConnectionStringProvider.WltMasterDb;

        /// <summary>The context of one database (dbName) on the server the connection string names.</summary>
        public DbContext(string connectionString, string dbName)
            : this(SqlHelper.BuildConnectionString(connectionString, dbName))
        {
            DbName = dbName;
        }

        /// <summary>The context of the program's own database on the configured server.</summary>
        public DbContext()
            : this(ConnectionStringProvider.GetConnection(), ConnectionStringProvider.WltMasterDb)
        {
        }

        /// <summary>The context of the account set of the running web request (WEBEditionName.WebRequestAccount).</summary>
        public static DbContext GetDbContext(System.Web.HttpSessionStateBase session, System.Web.HttpRequestBase request) { return WEBEditionName.WebRequestAccount.Open(); }

        /// <summary>A context on the connection string; the web request's context goes with it.</summary>
        public static DbContext GetDbContext(string connectionString, System.Web.HttpContextBase context) { return new DbContext(connectionString); }

        /// <summary>The context of the account set of the running web request; the owner is the page that asks.</summary>
        public DbContext(object owner)
            : this(ConnectionStringProvider.GetConnection(), WEBEditionName.WebRequestAccount.DbName)
        {
        }

        /// <summary>The statement's result sets; the parameters are ADO.NET parameters.</summary>
        public DataSet Query(string sql, CommandType commandType, params IDataParameter[] parameters) { return ExecuteDataSet(sql, parameters, null, null, commandType); }

        /// <summary>The statement's first value (the type's default when none).</summary>
        public T ExecuteSingle<T>(string sql, CommandType commandType) { return ExecuteSingle(default(T), sql, null, null, null, commandType); }

        public DataTable GetDataTable(string sql, object param, CommandType commandType) { return ExecuteDataTable(sql, param, null, null, commandType); }

        /// <summary>The first value of the statement; {0}, {1} ... in it stand for the arguments, bound as parameters.</summary>
        public object ExecuteScalar(string sql, params object[] args)
        {
            Dapper.DynamicParameters parameters = DapperExtensions.Positional(ref sql, args);
            return ExecuteScalar<object>(sql, parameters);
        }

        /// <summary>
        /// The context of the database on the server: the first argument is a connection string
        /// (the database is the second) or the database's name (the second is the user it is for).
        /// </summary>
        public static DbContext CreateContext(string connectionOrDbName, string dbNameOrUser)
        {
            return (connectionOrDbName ?? "").Contains("=") ? new DbContext(connectionOrDbName, dbNameOrUser) : Create(connectionOrDbName);
        }

        public static DbContext CreateContexts(string connectionString, string user) { return new DbContext(connectionString); }
        public static DbContext DbContextWithSiteID(string connectionString, string siteId) { return new DbContext(connectionString, siteId); }
        /// <summary>The context of the account set (dbName) on the configured server; the link name is the server's own database.</summary>
        public static DbContext DbManager(string linkName, string dbName) { return Create(string.IsNullOrEmpty(dbName) ? linkName : dbName); }
        public static DbContext GetContext(string linkName, string dbName) { return DbManager(linkName, dbName); }
        public static DbContext GetContext(DbProviderFactory factory, string connectionString) { return new DbContext(connectionString); }
        public static DbContext GetInstance(string linkName, string dbName) { return DbManager(linkName, dbName); }
        public static DbContext Instance(string linkName, string dbName) { return DbManager(linkName, dbName); }

        public bool IsActiveTransaction { get { return IsInTransaction; } }
        public TranState TranState { get { return IsInTransaction ? TranState.Open : TranState.Closed; } }
        public void RollbackTran() { Rollback(); }
        public void DisposeContext() { Dispose(); }

        public DataTable ExecDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteDT(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteDatatable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteQueryCmd(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteQueryTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable QueryDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteRead(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable FindTableByProcByPara(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable GetCommonData(string sql, object param, CommandType commandType) { return ExecuteDataTable(sql, param, null, null, commandType); }
        public DataSet FillDataSet(string sql, object param = null) { return ExecuteDataSet(sql, param); }

        public DataTable[] ExecuteDataset(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return DapperExtensions.ExecuteDataTables(this, sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] GetDataSetBySQL(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return DapperExtensions.ExecuteDataTables(this, sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] RunProc(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return DapperExtensions.ExecuteDataTables(this, sql, param, transaction, commandTimeout, commandType); }
        public DataTable[] RunProcReturn(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return DapperExtensions.ExecuteDataTables(this, sql, param, transaction, commandTimeout, commandType); }

        public int ExecNonQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return Execute(sql, param, transaction, commandTimeout, commandType); }
        public int ExecuteBySql(string sql, object param = null) { return Execute(sql, param); }
        public int DoSql(string sql, object param = null) { return Execute(sql, param); }
    }
}
