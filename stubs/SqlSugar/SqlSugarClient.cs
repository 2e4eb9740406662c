// Stand-in for the SqlSugar ORM client (not served by NuGet here): only the members this
// program calls, handing each command on to System.Data.SqlClient.
using System.Data.SqlClient;

namespace SqlSugar
{
    public enum DbType { SqlServer }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        public bool IsAutoCloseConnection { get; set; }
    }

    public class SqlSugarClient
    {
        public SqlSugarClient(ConnectionConfig config)
        {
            CurrentConnectionConfig = config;
            Ado = new AdoProvider(config);
        }

        public ConnectionConfig CurrentConnectionConfig { get; private set; }
        public AdoProvider Ado { get; private set; }
    }

    public class AdoProvider
    {
        private readonly ConnectionConfig config;

        public AdoProvider(ConnectionConfig config)
        {
            this.config = config;
        }

        /// <summary>Runs the text as one batch and returns the affected-row count.</summary>
        public int ExecuteCommand(string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(config.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }
    }
}
