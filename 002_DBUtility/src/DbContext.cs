using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// One open connection to one account-set database (SQL Server) with its optional transaction.
    /// Also an IDbConnection, so Dapper's calls run on it directly.
    /// </summary>
    public partial class DbContext : IDbConnection
    {
        public SqlConnection Connection { get; private set; }
        public IDbTransaction Transaction { get; private set; }
        public string DbName { get; private set; }

        public DbContext(IConnectionStringProvider provider, string dbName)
            : this(provider.GetConnectionString(dbName))
        {
            DbName = dbName;
        }

        public DbContext(string connectionString)
        {
            Connection = new SqlConnection(connectionString);
            DbName = Connection.Database;
        }

        /// <summary>The context of one database on the configured server.</summary>
        public static DbContext Create(string dbName)
        {
            return new DbContext(ConnectionStringProvider.GetConnection(), dbName);
        }

        /// <summary>The context of the program's own database on the configured server.</summary>
        public static DbContext BulidRealTimeDB()
        {
            return Create(ConnectionStringProvider.WltMasterDb);
        }

        public bool IsInTransaction { get { return Transaction != null; } }

        public IDbTransaction BeginTransaction()
        {
            if (Transaction == null)
            {
                Open();
                Transaction = Connection.BeginTransaction();
            }
            return Transaction;
        }

        public void Commit()
        {
            if (Transaction == null) return;
            Transaction.Commit();
            Transaction.Dispose();
            Transaction = null;
        }

        public void Rollback()
        {
            if (Transaction == null) return;
            Transaction.Rollback();
            Transaction.Dispose();
            Transaction = null;
        }

        public int Execute(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.Execute(this, sql, param, transaction, commandTimeout, commandType);
        }

        public T ExecuteScalar<T>(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.ExecuteScalar<T>(this, sql, param, transaction, commandTimeout, commandType);
        }

        public T ExecuteSingle<T>(T defaultValue, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.ExecuteSingle<T>(this, defaultValue, sql, param, transaction, commandTimeout, commandType);
        }

        public IEnumerable<T> Query<T>(string sql, object param = null, IDbTransaction transaction = null, bool buffered = true, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.Query<T>(this, sql, param, transaction, buffered, commandTimeout, commandType);
        }

        public T QueryFirstOrDefault<T>(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.QueryFirstOrDefault<T>(this, sql, param, transaction, commandTimeout, commandType);
        }

        public IDataReader ExecuteReader(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.ExecuteDataReader(this, sql, param, transaction, commandTimeout, commandType);
        }

        public DataTable ExecuteDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.ExecuteDataTable(this, sql, param, transaction, commandTimeout, commandType);
        }

        public DataSet ExecuteDataSet(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return DapperExtensions.ExecuteDataSet(this, sql, param, transaction, commandTimeout, commandType);
        }

        // The same calls under the names the callers use.
        public int ExecuteNonQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return Execute(sql, param, transaction, commandTimeout, commandType); }
        public int ExecuteSql(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return Execute(sql, param, transaction, commandTimeout, commandType); }
        public DataSet Query(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataSet(sql, param, transaction, commandTimeout, commandType); }
        public DataTable GetDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public DataTable ExecuteQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public object GetSingle(string sql, object param = null) { return ExecuteSingle<object>(null, sql, param); }
        /// <summary>True when the statement answers a row; a number answered (a count) only when it isn't 0.</summary>
        public bool Exists(string sql, object param = null)
        {
            object first = ExecuteSingle<object>(null, sql, param);
            return first != null && (first is string || first is DateTime || !(first is IConvertible) || Convert.ToDecimal(first) != 0);
        }

        public void Open()
        {
            if (Connection.State != ConnectionState.Open) Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        public void Dispose()
        {
            if (Transaction != null)
            {
                Transaction.Dispose();
                Transaction = null;
            }
            Connection.Dispose();
        }

        public string ConnectionString { get { return Connection.ConnectionString; } set { Connection.ConnectionString = value; } }
        public int ConnectionTimeout { get { return Connection.ConnectionTimeout; } }
        public string Database { get { return Connection.Database; } }
        public ConnectionState State { get { return Connection.State; } }
        IDbTransaction IDbConnection.BeginTransaction(IsolationLevel il) { return BeginTransaction(); }
        public void ChangeDatabase(string databaseName) { Connection.ChangeDatabase(databaseName); DbName = databaseName; }
        public IDbCommand CreateCommand() { return Connection.CreateCommand(); }
    }
}
