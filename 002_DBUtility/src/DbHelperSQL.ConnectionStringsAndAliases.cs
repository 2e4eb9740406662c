using System;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    // The web controllers' names for the helper's calls.
    public partial class DbHelperSQL
    {
        /// <summary>The configured server's connection string (its account-set database is given per call).</summary>
        public static string ConnectionStringQZL28 { get { return SqlHelper.ConnectionString; } }
        public static string connectionString1 { get { return ConnectionString; } }
        public static string MySqlConnectionString { get { return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, "{0}"); } }

        /// <summary>The server's connection string with its database set to dbName.</summary>
        public static string GetConnectionString(string connectionString, string dbName) { return SqlHelper.BuildConnectionString(connectionString, dbName); }
        public static string GetConnectionString(string dbName) { return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, dbName); }
        public static string GetConnStr(string connectionString, string dbName) { return SqlHelper.BuildConnectionString(connectionString, dbName); }

        /// <summary>A helper on the database the connection string names.</summary>
        public DbHelperSQL(string connectionString)
        {
            boundConnectionString = connectionString;
        }

        public static DbHelperSQL CreateSqlHelper(string connectionString, string name) { return new DbHelperSQL(connectionString); }
        public static DbHelperSQL GetHelper(string connectionString, string dbName) { return new DbHelperSQL(connectionString, dbName); }
        /// <summary>A helper bound to the database (dbName) of the server the connection string names.</summary>
        public static DbHelperSQL Instance(string connectionString, string dbName) { return new DbHelperSQL(connectionString, dbName); }

        public static DataTable ExecuteDataTable(string connectionString, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteDataTable(connectionString, sql, parameters); }
        public static int ExecuteNonQuery(string connectionString, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteNonQuery(connectionString, sql, parameters); }
        public static SqlParameter MakeParam(string name, object value) { return new SqlParameter(name.StartsWith("@") ? name : "@" + name, value ?? DBNull.Value); }
        public static DateTime ConvertToDateTime(object value)
        {
            DateTime date;
            return DateTime.TryParse(Convert.ToString(value), out date) ? date : DateTime.MinValue;
        }

        public DataTable GetDataTable(string sql) { return ExecuteData(sql); }
        public DataTable BelratorQueryList(string sql) { return ExecuteData(sql); }
        public DataTable ExecuteReader(string sql) { return ExecuteData(sql); }
        public int ExecuteNonNumber(string sql) { return ExecuteSql(sql); }
        public int ExecuteSqlNoQuery(string sql) { return ExecuteSql(sql); }
        public int RunSql(string sql) { return ExecuteSql(sql); }
        public int ExecuteNonQuery(string sql) { return ExecuteSql(sql); }
        public int ExecteNonQuerySql(string sql) { return ExecuteSql(sql); }
        public object SingleOrDefault(string sql) { return GetSingle(boundConnectionString, sql); }
        public DataTable QueryList(string sql) { return ExecuteData(sql); }

        /// <summary>The query's first value; the parameters are given as names and values.</summary>
        public object GetSingle(string sql, string[] names, object[] values) { return GetSingle(boundConnectionString, sql, ToParameters(names, values)); }
    }
}
