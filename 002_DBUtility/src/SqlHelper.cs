using System;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>ADO.NET calls on SQL Server by connection string.</summary>
    public static partial class SqlHelper
    {
        /// <summary>The configured server connection string, without its database.</summary>
        public static string ConnectionString { get { return ConnectionStringProvider.ConnectionStringPrefix(); } }

        /// <summary>The server connection string with its database set to dbName.</summary>
        public static string BuildConnectionString(string connectionString, string dbName)
        {
            return CompanyHelper.ConnStrExtension.DbInstance(connectionString, dbName);
        }

        private static T Run<T>(string connectionString, CommandType commandType, string sql, SqlParameter[] parameters, Func<SqlCommand, T> action)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.CommandType = commandType;
                if (parameters != null)
                {
                    foreach (SqlParameter p in parameters)
                    {
                        if (p != null) command.Parameters.Add(p);
                    }
                }
                connection.Open();
                return action(command);
            }
        }

        public static int ExecuteNonQuery(string connectionString, string sql, params SqlParameter[] parameters)
        {
            return ExecuteNonQuery(connectionString, CommandType.Text, sql, parameters);
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string sql, params SqlParameter[] parameters)
        {
            return Run(connectionString, commandType, sql, parameters, c => c.ExecuteNonQuery());
        }

        public static object ExecuteScalar(string connectionString, string sql, params SqlParameter[] parameters)
        {
            return ExecuteScalar(connectionString, CommandType.Text, sql, parameters);
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string sql, params SqlParameter[] parameters)
        {
            return Run(connectionString, commandType, sql, parameters, c => c.ExecuteScalar());
        }

        public static DataSet ExecuteDataset(string connectionString, string sql, params SqlParameter[] parameters)
        {
            return ExecuteDataset(connectionString, CommandType.Text, sql, parameters);
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string sql, params SqlParameter[] parameters)
        {
            return Run(connectionString, commandType, sql, parameters, c =>
            {
                DataSet set = new DataSet();
                new SqlDataAdapter(c).Fill(set);
                return set;
            });
        }

        public static DataTable ExecuteDataTable(string connectionString, string sql, params SqlParameter[] parameters)
        {
            return ExecuteDataset(connectionString, CommandType.Text, sql, parameters).Tables[0];
        }

        public static DataTable ExecuteDataTable(string connectionString, CommandType commandType, string sql, params SqlParameter[] parameters)
        {
            return ExecuteDataset(connectionString, commandType, sql, parameters).Tables[0];
        }

        /// <summary>Runs the statements in one transaction; returns the rows they affected.</summary>
        /// <summary>Runs the statements on the program's own database.</summary>
        public static int ExecuteSql(string sql)
        {
            return DbHelperSQL.ExecuteSql(sql);
        }

        public static int ExecuteSqlTran(string connectionString, params string[] sqls)
        {
            using (DbContext context = new DbContext(connectionString))
            {
                context.BeginTransaction();
                int rows = 0;
                foreach (string sql in sqls)
                {
                    if (!string.IsNullOrWhiteSpace(sql)) rows += context.Execute(sql);
                }
                context.Commit();
                return rows;
            }
        }
    }
}
