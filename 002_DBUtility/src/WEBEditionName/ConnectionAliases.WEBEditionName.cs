using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

// The names under which this folder's code reaches an account set's database. They all stand for the
// core's data access: the configured server (ConnectionStringProvider), a context on one of its
// databases (DbContext) and the statement calls on a connection string (DbHelperSQL). A named
// connection (Configs, certificates, server IDs, ...) is the configured server too.
namespace DBUtility.WEBEditionName
{
    internal static class WebDb
    {
        internal static IConnectionStringProvider Server { get { return ConnectionStringProvider.GetConnection(); } }
        internal static string ConnectionString(string dbName) { return Server.GetConnectionString(dbName); }
        internal static DbContext Context(IConnectionStringProvider provider, string dbName) { return new DbContext(provider ?? Server, dbName); }
        internal static DbContext Context(string dbName) { return Context(Server, dbName); }
        internal static int ToInt(object value) { int result; return int.TryParse(Convert.ToString(value), out result) ? result : 0; }
    }

    // Sources of the server's connection settings.
    internal static class Configs
    {
        internal const string LMSConnectionString = "LMSConnectionString";
        internal static IConnectionStringProvider GetConnectionString(string name) { return WebDb.Server; }
    }
    internal static class ConnectionHelper { internal static IConnectionStringProvider GetConnectionString() { return WebDb.Server; } }
    internal static class DataBaseName { internal static IConnectionStringProvider NameString() { return WebDb.Server; } }
    internal static class SystemInfoHelper { internal static IConnectionStringProvider TargetIp { get { return WebDb.Server; } } }
    internal static class OpenCertificateProvider { internal static IConnectionStringProvider GetCertificateType() { return WebDb.Server; } }
    internal static class EEPAdapterBase { internal static IConnectionStringProvider GetWCServerID() { return WebDb.Server; } }
    internal static class SQL_STATEMENT { internal static IConnectionStringProvider GetSqlTipe() { return WebDb.Server; } }
    internal static class BaseSQLString
    {
        internal static IConnectionStringProvider Instance() { return WebDb.Server; }

        /// <summary>The condition with " AND field op 'value'" added, or unchanged for an empty value.</summary>
        internal static string CombineSQLString(string where, string field, string value, string op)
        {
            return string.IsNullOrEmpty(value) ? where : where + " AND " + field + " " + op + " '" + value.Replace("'", "''") + "'";
        }
    }
    internal static class datalib { internal static class Common { internal static IConnectionStringProvider GetConnectionString() { return WebDb.Server; } } }
    internal enum DbContextType { WEBEditionName }
    internal static class SysEnum { internal enum CurrSystem { WEB } }

    // Contexts on one database.
    internal static class DapperHelper
    {
        internal static DbContext GetDbContext(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
        internal static DataTable GetDataTable(DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static DataTable ExecuteTableFromXml(DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static int Execute(DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return db.Execute(sql, param, transaction, commandTimeout, commandType); }
    }
    internal static class DapperHelperFactory { internal static DbContext DapperHelper(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal static class DapperUtils { internal static DbContext getDefaultContext(string dbName) { return WebDb.Context(dbName); } }
    internal static class Base_DBFactorys
    {
        internal static IConnectionStringProvider getOperateDBConnName() { return WebDb.Server; }
        internal static DbContext GetOperateDBAccess(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
    }
    internal static class ERPA8DataBase { internal static DbContext GetDBContext(string serverKey, string dbName) { return WebDb.Context(dbName); } }
    internal static class ERPA8TopV98Context { internal static IConnectionStringProvider DbContextInstance() { return WebDb.Server; } }
    internal static class DbCOMDB { internal static DbContext ParsingDBname(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal sealed class DBManger
    {
        internal static DBManger GetLocalInstance() { return new DBManger(); }
        internal DbContext GetContext(string dbName) { return WebDb.Context(dbName); }
    }
    internal static class ERPA8Base_98_3
    {
        internal static DataTable GetBillListTop(DbContext db, string sql, CommandType commandType) { using (db) { return db.ExecuteDataTable(sql, null, null, null, commandType); } }
    }
    internal static class QueryOrder { internal static string OrderByDesc(string field) { return " ORDER BY " + field + " DESC"; } }

    internal static class ConnectionProvider { internal static DbContext GetDbContext(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal static class DatabaseConnect { internal static DbContext GetDataBase(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal static class ContextFactory { internal static DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal static class Sql_Builder { internal static DbContext Builder(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal static class SqlMapperExtensions { internal static DbContext GetdbHelperSQLp(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); } }
    internal static class DataContextFactory { internal static class ContextFactory { internal static DbContext GetContextSupportingCTE(string dbName) { return WebDb.Context(dbName); } } }
    internal static class Helper { internal static class DbContextHelper { internal static DbContext GetDbcontext(string dbName) { return WebDb.Context(dbName); } } }
    internal static class PetaPoco { internal static class DbConfigHelp { internal static DbContext GetDbContext(string dbName) { return WebDb.Context(dbName); } } }

    internal sealed class DbConfigHelp
    {
        internal static DbConfigHelp Instance() { return new DbConfigHelp(); }
        internal IConnectionStringProvider GetDbContext() { return WebDb.Server; }
    }

    internal sealed class DbContextManager
    {
        internal static readonly DbContextManager Instance = new DbContextManager();
        internal DbContext Factory(string dbName) { return WebDb.Context(dbName); }
    }

    internal sealed class ConnectionFactory
    {
        internal static ConnectionFactory GetInstance() { return new ConnectionFactory(); }
        internal DbContext GetConnection(string dbName) { return WebDb.Context(dbName); }
    }

    internal sealed class DbContextFactory
    {
        internal static readonly DbContextFactory Instance = new DbContextFactory();
        internal static DbContext Create(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
        internal static DbContext GetDbContext(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
        internal static IConnectionStringProvider GetConnectionString() { return WebDb.Server; }
        internal DbContext CreateDbContext(string dbName) { return WebDb.Context(dbName); }
    }

    internal sealed class DbFactory
    {
        internal static IConnectionStringProvider Smart() { return WebDb.Server; }
        internal static DbContext GetDbContext(string dbName) { return WebDb.Context(dbName); }
        internal IConnectionStringProvider GetDb() { return WebDb.Server; }
    }

    internal static class DBHelper
    {
        internal static DbContext CreateContext(string dbName) { return WebDb.Context(dbName); }
        internal static DbContext GetDbContext(string dbName) { return WebDb.Context(dbName); }
        internal static DataSet GetQuery(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static class DBHelperFactory { internal static IConnectionStringProvider CreateCMDBHelper() { return WebDb.Server; } }
        internal static class GlobalHelper { internal static DbContext CreateDbHelp(DbContextType type, string dbName) { return WebDb.Context(dbName); } }
    }

    internal static class DbHp
    {
        internal static DbContext GetPetaPocoDbContext(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
        internal static DataTable GetDataTable(DbContext db, string sql, bool dispose)
        {
            try { return db.ExecuteDataTable(sql); }
            finally { if (dispose) db.Dispose(); }
        }
        internal static object ExecuteScalar(DbContext db, string sql) { using (db) { return db.GetSingle(sql); } }
    }

    // Connection strings of one database, and statements on them.
    internal static class ClsConnectionSQLServer
    {
        internal static class Instance { internal static string GetConnectionString(string dbName) { return WebDb.ConnectionString(dbName); } }
    }
    internal static class DatabaseUtility
    {
        internal static class Instance { internal static string GetConnectString(string dbName) { return WebDb.ConnectionString(dbName); } }
    }
    internal static class DbAccessHelper { internal static string SqlConn(string dbName) { return WebDb.ConnectionString(dbName); } }
    internal static class MyVariable { internal static string RoutingDBConnString(string dbName) { return WebDb.ConnectionString(dbName); } }
    internal static class BaseWEBEditionNameInfo { internal static string ConnectionStringFactory(string dbName) { return WebDb.ConnectionString(dbName); } }
    internal static class GraspDataHelper { internal static string UseridbaseHelper(string dbName) { return WebDb.ConnectionString(dbName); } }
    internal static class recode { internal static string GetWEBRecodeDB(string dbName) { return WebDb.ConnectionString(dbName); } }

    internal static class PublicClass
    {
        internal static string GetDbConn(string dbName) { return WebDb.ConnectionString(dbName); }
        internal static int spSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static partial class DBBaseData { internal static string GetConnstr() { return WebDb.ConnectionString(ConnectionStringProvider.MasterDb); } }

    internal static class DBSql
    {
        /// <summary>The connection string with its database replaced by dbName.</summary>
        internal static string ChangeConn(string connectionString, string dbName) { return new SqlConnectionStringBuilder(connectionString) { InitialCatalog = dbName }.ConnectionString; }
        internal static int ExecuteNonQuery(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
        internal static DataTable ExecuteDataTable(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; }
    }

    internal static class Common { internal static string GetDBName(string dbName) { return WebDb.ConnectionString(dbName); } }

    internal static class DbHelperSQLT
    {
        internal static DataSet GetDSFromSql(string connectionString, string sql, string tableName)
        {
            DataSet set = DbHelperSQL.Query(connectionString, sql);
            if (set.Tables.Count > 0) set.Tables[0].TableName = tableName;
            return set;
        }

        internal static object GetSingleFromSql(string connectionString, string sql) { return DbHelperSQL.GetSingle(connectionString, sql); }
        internal static int ExecuteSqlFromSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static class PostgreSQLHelper { internal static object ExecuteScalar(string connectionString, string sql) { return DbHelperSQL.GetSingle(connectionString, sql); } }

    internal sealed partial class UserDataBase
    {
        internal static UserDataBase Instance() { return new UserDataBase(); }
        internal int ExecuteNonQuery(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static class SqlDBHelper
    {
        internal static T ExecuteScalar<T>(string connectionString, CommandType commandType, string sql)
        {
            object value = DbHelperSQL.GetSingle(connectionString, sql);
            return value == null || value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }

    // Small conversions.
    internal static class _commfun
    {
        internal static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        internal static string String_Format(string format, params object[] args) { return string.Format(format, args); }
        internal static DbContext WebDBconn(SysEnum.CurrSystem system, string dbName) { return WebDb.Context(dbName); }
    }

    internal static partial class Util
    {
        internal static int GetIntValue(object value) { return WebDb.ToInt(value); }
        internal static DataTable CreateAppDataTable() { return new DataTable(); }
        internal static IConnectionStringProvider CreateDbContext() { return WebDb.Server; }
        internal static DbContext CreateConnectionDBName(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
    }

    internal static class ConvertHelper
    {
        internal static string ToString(object value) { return Convert.ToString(value); }
        internal static int ParseInt(object value) { return WebDb.ToInt(value); }
        internal static int ToInt(object value) { return WebDb.ToInt(value); }
    }

    internal static class StringHandle { internal static string ToString(object value) { return Convert.ToString(value); } }
    internal static class CParser { internal static string FPString(object value) { return Convert.ToString(value); } }
    internal static class EnumerableHelper { internal static string ToStr(object value) { return Convert.ToString(value); } }
    internal static class ptools { internal static bool IsEmpty(string value) { return string.IsNullOrEmpty(value); } }

    internal static partial class ConfigHelper
    {
        internal static string Get(string key) { return ConfigurationManager.AppSettings[key]; }
        internal static string GetConfigString(string key) { return ConfigurationManager.AppSettings[key]; }
        internal static DbContext GetDbContext(IConnectionStringProvider provider, string dbName) { return WebDb.Context(provider, dbName); }
    }

    internal static class LogService
    {
        internal static void WriteLog(string editionName, string method, Exception ex) { LogHelper.Error(editionName, method, ex.ToString()); }
    }

    /// <summary>A context on one database of the configured server.</summary>
    internal class DapperDBContext : DbContext
    {
        internal DapperDBContext(string dbName) : base(WebDb.Server, dbName) { }
    }

    internal static class DbContexts
    {
        internal static class DefaultDB { internal static DbContext CreateContext(string DBName) { return WebDb.Context(DBName); } }
    }

    internal static class SqlHelpV2
    {
        internal static int ExecuteNonQuery(string dbName, CommandType commandType, string sql, object param = null)
        {
            using (DbContext db = WebDb.Context(dbName)) { return db.Execute(sql, param, null, null, commandType); }
        }
    }

    internal static class ErrLog
    {
        internal static void Log(string editionName, string method, Exception ex) { LogHelper.Error(editionName, method, ex.ToString()); }
    }

    internal static class WebConvertHelper { internal static int IntConvert(string value) { return WebDb.ToInt(value); } }

    internal static class BillPubFactory { internal static DispatchBillPubClass Invoke() { return new DispatchBillPubClass(); } }
    internal static class DispatchBillService { internal static DispatchBillPubClass getInstance() { return new DispatchBillPubClass(); } }

    internal enum EnumCommandType { CMDText = 1, CMDStoredProcedure = 4 }

    internal static class SysConfigService { internal static string RecordSqlTimeOut { get { return ConfigurationManager.AppSettings["RecordSqlTimeOut"]; } } }

    /// <summary>Statements on one database of the configured server (the request's connection selector names that server too).</summary>
    internal static class SQLHelper
    {
        internal static DataTable Query(string connectionSelector, string dbName, string sql, object param, int commandType)
        {
            using (DbContext db = WebDb.Context(dbName)) { return db.ExecuteDataTable(sql, param, null, null, (CommandType)commandType); }
        }

        internal static DataTable Query(DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType);
        }
    }

    internal enum HBillTypeCode { cn_ChangeV5_2 }

    internal enum WriteTypeEnum { Fright, GoodsPayment, CDues, Over_the_road }
    internal enum DispatchAccountTermTypeEnum { Each_trailer, All_Access }
}

namespace DBUtility
{
    /// <summary>A DbHelperSQL bound to one database that also answers single values.</summary>
    internal sealed class BoundDbHelperSQL : DbHelperSQL
    {
        internal readonly string BoundConnectionString;

        internal BoundDbHelperSQL(string dbName) : base(WEBEditionName.WebDb.ConnectionString(dbName), dbName)
        {
            BoundConnectionString = SqlHelper.BuildConnectionString(WEBEditionName.WebDb.ConnectionString(dbName), dbName);
        }

        internal object ExecuteScalar(string sql) { return GetSingle(BoundConnectionString, sql); }
        internal int Update(string sql) { return ExecuteSql(sql); }
        internal int QueryCountBySql(string sql) { return WEBEditionName.WebDb.ToInt(GetSingle(BoundConnectionString, sql)); }
    }

    /// <summary>Statements on one account-set database through a bound DbHelperSQL, and SQL text pieces.</summary>
    internal static class sqlhelper
    {
        internal static DbHelperSQL CR(string dbName) { return new BoundDbHelperSQL(dbName); }
        internal static int ExecuteNonquerysql(DbHelperSQL helper, string sql) { return helper.ExecuteSql(sql); }
        internal static System.Data.DataSet fillDataSet(DbHelperSQL helper, string sql) { return helper.Query(sql); }
        internal static object ExecuteScalar(DbHelperSQL helper, string sql) { return ((BoundDbHelperSQL)helper).ExecuteScalar(sql); }

        /// <summary>A value as a quoted SQL literal.</summary>
        internal static string constr(string value) { return value == null ? "NULL" : "'" + value.Replace("'", "''") + "'"; }

        internal static string forDel(string table, string where) { return "DELETE FROM " + table + " WHERE " + where; }
    }

    internal static class DbHelperSQLAliases
    {
        internal static int ExecuteNonquerysql(this DbHelperSQL helper, string sql) { return helper.ExecuteSql(sql); }
        internal static object ExecuteScalar(this DbHelperSQL helper, string sql) { return ((BoundDbHelperSQL)helper).ExecuteScalar(sql); }
    }
}

namespace DBUtility.WEBEditionName
{
    internal static class FactoryDbHelper { internal static BoundDbHelperSQL GetDBHelper(string dbName) { return new BoundDbHelperSQL(dbName); } }
    internal static class ConParameter { internal static BoundDbHelperSQL DbContextObj(string dbName) { return new BoundDbHelperSQL(dbName); } }
}
