using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    // The web controllers' names for SqlHelper's calls.
    public static partial class SqlHelper
    {
        /// <summary>The configured server (the account-set database is given per call).</summary>
        public static string Base_DB { get { return ConnectionString; } }
        public static string Dispatch_DB { get { return ConnectionString; } }
        public static string LocalSqlServer { get { return ConnectionString; } }

        public static DbHelperSQL CreateHelper(string connectionString, string dbName) { return new DbHelperSQL(connectionString, dbName); }
        public static int ExecuteSql(string connectionString, string sql, params SqlParameter[] parameters) { return ExecuteNonQuery(connectionString, sql, parameters); }

        public static DataSet Query(string connectionString, CommandType commandType, string sql, params SqlParameter[] parameters) { return ExecuteDataset(connectionString, commandType, sql, parameters); }
        public static DataSet Query(string connectionString, string sql, params SqlParameter[] parameters) { return ExecuteDataset(connectionString, sql, parameters); }

        /// <summary>Runs the statement in one transaction; the rows it affected.</summary>
        public static int UpdateTransForAffect(CommandType commandType, string connectionString, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                using (SqlCommand command = new SqlCommand(sql, connection, transaction))
                {
                    command.CommandType = commandType;
                    if (parameters != null) command.Parameters.AddRange(parameters);
                    int count = command.ExecuteNonQuery();
                    transaction.Commit();
                    return count;
                }
            }
        }
    }
}
