using System.Data;

namespace DBUtility
{
    // The web editions' base names for a context on an account set's database and for statements on a connection string.
    public partial class DbContext
    {
        /// <summary>The configured server (the system connection) that contexts on an account set open.</summary>
        public static IConnectionStringProvider SysTemDBName { get { return ConnectionStringProvider.GetConnection(); } }
        public static string ConnName { get { return LINKNAME; } }

        public static DbContext getContext(string dbName) { return Create(dbName); }
        public static DbContext Current(string dbName) { return Create(dbName); }
        public static DbContext NewDbContext(string dbName) { return Create(dbName); }
        public static DbContext Create(string linkName, string dbName) { return DbManager(linkName, dbName); }

        public static DataSet ExecuteDataSet(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        public static int ExecuteNonQuery(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }

        /// <summary>The query's first result on the connection string, named tableName when one is given.</summary>
        public static DataTable CommandDataTable(string connectionString, string sql, string tableName = null)
        {
            DataTable table = DbHelperSQL.Query(connectionString, sql).Tables[0];
            if (!string.IsNullOrEmpty(tableName)) table.TableName = tableName;
            return table;
        }

        public static int CommandSaveData(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }

        public DataSet Query(string sql, System.Data.SqlClient.SqlParameter parameter)
        {
            if (parameter == null) return ExecuteDataSet(sql);
            SqlDbParameters parameters = new SqlDbParameters();
            parameters.Add(parameter.ParameterName, parameter.Value);
            return ExecuteDataSet(sql, parameters);
        }
    }
}
