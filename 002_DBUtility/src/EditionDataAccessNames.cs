using System.Data;
using DBUtility.PhoneInterface;

// Data-access names the edition classes call with their namespace written out. Each stands for the
// core's data access on the configured server (ConnectionStringProvider, DbContext, DbHelperSQL).
namespace DBUtility
{
    internal static class ConnDBPiont { internal static string GetConnDataSourceSJ(string source, string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class DatabaseExt
    {
        internal static DataTable ExecDataTable(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; }
        internal static int ExecuteNonQuery(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }
    internal static class SqlDbHelper
    {
        internal static DataSet Query(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataSet(sql, param, transaction, commandTimeout, commandType); }
    }
    internal static class SQLHelper
    {
        internal static DataSet ExecuteDataSet(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static DataTable ExecuteDataTable(string connectionString, string sql, DataTable table, System.Collections.Generic.IDictionary<string, object> values)
        {
            using (DbContext db = new DbContext(connectionString)) { table.Load(db.ExecuteReader(sql, PhoneDb.Parameters(values))); }
            return table;
        }
    }
    public partial class GraspBaseData
    {
        /// <summary>The connection string of the account set's database.</summary>
        public static string GetDbName(string dbName) { return PhoneDb.ConnectionString(dbName); }
    }
    public partial class DbContext
    {
        public object ExecuteScalar(string sql) { return GetSingle(sql); }
        public DataTable ExecuteTable(string sql) { return ExecuteDataTable(sql); }
    }
}

namespace DBUtility.Hades
{
    internal static class ConnectString { internal static string GetConnectString(string dbName) { return PhoneDb.ConnectionString(dbName); } }
}

namespace Model
{
    /// <summary>Contexts on an account set's database for the phone data layer.</summary>
    internal static class DbContexts
    {
        internal static DBUtility.DbContext GetDbContext(DBUtility.IConnectionStringProvider server, string dbName) { return new DBUtility.DbContext(server, dbName); }
        internal static string GetSessionID(JsonClass.PubInterModel model) { return model.DbName; }
        internal static void ReturnConn(DBUtility.DbContext db) { db.Dispose(); }
    }
}

namespace Model.BLL.SysConfig
{
    internal static class BLL { internal static DBUtility.IConnectionStringProvider GetDBKey() { return DBUtility.ConnectionStringProvider.GetConnection(); } }
}

namespace Maticsoft.ConFig
{
    internal static class DbConnectionHandle { internal static string Open(string dbName) { return DBUtility.PhoneInterface.PhoneDb.ConnectionString(dbName); } }
    /// <summary>The program's own database on the configured server.</summary>
    internal static class Context { internal static string Database { get { return DBUtility.ConnectionStringProvider.WltMasterDb; } } }
}
