using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>SQL Server calls on the program's own database (PubConstant.ConnectionString) or a given connection.</summary>
    public partial class DbHelperSQL
    {
        public DbHelperSQL() : this(PubConstant.ConnectionString) { }

        public static string connectionString { get { return PubConstant.ConnectionString; } }
        public static string ConnectionString { get { return PubConstant.ConnectionString; } }
        /// <summary>The setup tool's connections: the SQL Server's master database, and its own settings database.</summary>
        public static string connectionStringtext, connectionStringtextSqlNew;

        public static int ExecuteSql(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(ConnectionString, sql, parameters);
        }

        public static int ExecuteSql(string connectionString, string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteNonQuery(connectionString, sql, parameters);
        }

        public static int ExecuteSql(DbContext context, string sql, object param = null)
        {
            return context.Execute(sql, param);
        }

        public static object GetSingle(string sql, params SqlParameter[] parameters)
        {
            return GetSingle(ConnectionString, sql, parameters);
        }

        /// <summary>The first column of the first row; null when there is none or it is NULL.</summary>
        public static object GetSingle(string connectionString, string sql, params SqlParameter[] parameters)
        {
            object value = SqlHelper.ExecuteScalar(connectionString, sql, parameters);
            return value is System.DBNull ? null : value;
        }

        public static object GetSingle(DbContext context, string sql, object param = null)
        {
            return context.ExecuteSingle<object>(null, sql, param);
        }

        public static DataSet Query(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataset(ConnectionString, sql, parameters);
        }

        public static DataSet Query(string connectionString, string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataset(connectionString, sql, parameters);
        }

        public static DataSet Query(DbContext context, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return context.ExecuteDataSet(sql, param, transaction, commandTimeout, commandType);
        }

        private readonly string boundConnectionString;

        /// <summary>A helper bound to one database (dbName) of the server the connection string names.</summary>
        public DbHelperSQL(string connectionString, string dbName)
        {
            boundConnectionString = SqlHelper.BuildConnectionString(connectionString, dbName);
        }

        public bool Exists(string sql) { return Exists(boundConnectionString, sql); }
        public int ExecuteSql(string sql) { return ExecuteSql(boundConnectionString, sql); }
        public DataSet Query(string sql) { return Query(boundConnectionString, sql); }
        public DataTable ExecuteData(string sql) { return Query(boundConnectionString, sql).Tables[0]; }

        /// <summary>True when the query's first value is a number other than 0.</summary>
        public static bool Exists(string connectionString, string sql, params SqlParameter[] parameters)
        {
            object value = GetSingle(connectionString, sql, parameters);
            int count;
            return value != null && int.TryParse(value.ToString(), out count) && count != 0;
        }

        /// <summary>Runs the stored procedure and returns its result sets.</summary>
        public static DataSet RunProcedure(string connectionString, string procedure, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataset(connectionString, CommandType.StoredProcedure, procedure, parameters);
        }
        }

    /// <summary>The same calls under the names some callers use.</summary>
    public partial class DbHelperSQLP : DbHelperSQL { }

    public class MSSQLHelper : DbHelperSQL
    {
        /// <summary>The SQL of a statement the installer encrypted (DESEncrypt.UsrEncrypto); other text as it is.</summary>
        private static string Plain(string sql)
        {
            return DESEncrypt.UsrDecrypto(sql) ?? sql;
        }

        /// <summary>Fills the table with the query's rows on the program's own database and returns it.</summary>
        public DataTable GetDataTable(string sql, DataTable table)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter(Plain(sql), ConnectionString))
            {
                adapter.Fill(table);
            }
            return table;
        }

        /// <summary>Runs the statement on the program's own database; the table is the caller's result holder.</summary>
        public int ExecuteNonQuery(string sql, DataTable table)
        {
            return ExecuteSql(Plain(sql));
        }
    }
}
