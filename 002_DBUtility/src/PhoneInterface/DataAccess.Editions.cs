using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

// The names under which the edition classes reach an account set's database. They all stand for the
// core's data access: the configured server (ConnectionStringProvider), a context on one of its
// databases (DbContext) and statements on a connection string (DbHelperSQL, SqlHelper).
namespace DBUtility.PhoneInterface
{
    internal static class PhoneDb
    {
        internal static IConnectionStringProvider Server { get { return ConnectionStringProvider.GetConnection(); } }
        internal static string ConnectionString(string dbName) { return Server.GetConnectionString(dbName); }
        internal static DbContext Context(string dbName) { return new DbContext(Server, dbName); }
        internal static DataTable Table(string connectionString, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteDataTable(connectionString, sql, parameters); }
        internal static DataTable Table(string connectionString, CommandType type, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteDataTable(connectionString, type, sql, parameters); }
        internal static DataTable Fill(string connectionString, string sql, DataTable table)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionString)) { adapter.Fill(table); }
            return table;
        }
        /// <summary>The account set's procedure (with the parameters), its first table and its first value.</summary>
        internal static DataTable Proc(string dbName, string procedure, object param)
        {
            using (DbContext db = Context(dbName)) { return db.ExecuteDataTable(procedure, param, commandType: CommandType.StoredProcedure); }
        }
        internal static string ProcText(string dbName, string procedure, object param)
        {
            DataTable table = Proc(dbName, procedure, param);
            return table.Rows.Count > 0 && table.Columns.Count > 0 ? Convert.ToString(table.Rows[0][0]) : string.Empty;
        }
        internal static SqlParameter[] Parameters(IEnumerable<IDataParameter> parameters) { return parameters == null ? new SqlParameter[0] : parameters.Cast<SqlParameter>().ToArray(); }
        internal static DynamicParameters Parameters(IDictionary<string, object> values)
        {
            DynamicParameters parameters = new DynamicParameters();
            if (values != null) foreach (KeyValuePair<string, object> pair in values) parameters.Add(pair.Key.StartsWith("@") ? pair.Key : "@" + pair.Key, pair.Value);
            return parameters;
        }
    }

    // Connection strings of one database.
    internal static class WebApiConfig { internal static string Get_DBContextConnectiongNew(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class LoginBLL { internal static string GetConnectionStrById(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class BaseKWDAL { internal static string GetConnStrByDbName(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class DBhelper { internal static string GetSqlConnStr(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class DBConString { internal static string GetSqlConnStr(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class DBHelpNForErp { internal static string baseDBConnection(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class DataHelper
    {
        internal static string GetCurrentDalType(string dbName) { return PhoneDb.ConnectionString(dbName); }
        internal static DataTable CreateDataTable() { return new DataTable(); }
    }
    internal static class Cls_MyConnection
    {
        internal static string GetConnString(string dbName) { return PhoneDb.ConnectionString(dbName); }
        internal static DataTable ExecuteDataTable(string sql, SqlParameter[] parameters, string connectionString) { return PhoneDb.Table(connectionString, sql, parameters); }
        internal static DataTable ExecuteDataTableProc(string procedure, SqlParameter[] parameters, string connectionString) { return PhoneDb.Table(connectionString, CommandType.StoredProcedure, procedure, parameters); }
        internal static DataTable ExecuteDataTableProc(string procedure, IDictionary<string, object> values, string connectionString)
        {
            using (DbContext db = new DbContext(connectionString)) { return db.ExecuteDataTable(procedure, PhoneDb.Parameters(values), commandType: CommandType.StoredProcedure); }
        }
    }
    internal static class DAO
    {
        internal static class Cls_MyConnection
        {
            internal static IConnectionStringProvider GetConnString() { return PhoneDb.Server; }
            internal static SqlParameter MakeInParam(string name, SqlDbType type, int size, object value) { return new SqlParameter(name, type, size) { Value = value ?? DBNull.Value }; }
        }
    }
    internal static class DBConn
    {
        internal static IConnectionStringProvider Conn_ZenraRo { get { return PhoneDb.Server; } }
        internal static string GetConnStr(IConnectionStringProvider server, string dbName) { return server.GetConnectionString(dbName); }
    }
    internal static class CMDal
    {
        internal static IConnectionStringProvider GetDBConn() { return PhoneDb.Server; }
        internal static IConnectionStringProvider GetConnStr() { return PhoneDb.Server; }
    }
    internal static class GlobalValue
    {
        /// <summary>The configured server's connection string ending in its database key, for a database name to follow.</summary>
        internal static string ConnectionString { get { return (SqlHelper.ConnectionString ?? string.Empty).TrimEnd(';') + ";Initial Catalog="; } }
        /// <summary>The company code the program is configured with (its CompanyCode setting).</summary>
        internal static string CompanyCode { get { return System.Configuration.ConfigurationManager.AppSettings["CompanyCode"]; } }
    }
    internal static class CurrentUserInfo { internal static string CurrentUserDatabase { get { return GlobalValue.ConnectionString; } } }

    // Contexts on one database.
    internal static class Db { internal static DbContext GetDbContext(string dbName) { return PhoneDb.Context(dbName); } }
    internal static class DbES { internal static DbContext DB(string dbName) { return PhoneDb.Context(dbName); } }
    internal static class PhoneUtil
    {
        internal static DbContext getdbcon(string dbName) { return PhoneDb.Context(dbName); }
        internal static DataTable getdbTable(DbContext db, string sql, object param) { using (db) { return db.ExecuteDataTable(sql, param); } }
    }
    internal static class DbConnectionStringCollection { internal static IConnectionStringProvider GetDefaultDb() { return PhoneDb.Server; } }
    internal static partial class DbContextManager { internal static DbContext GetDbContext(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); } }
    internal static class BaseDALEntity { internal static DbContext GetDbContext(string connectionString) { return new DbContext(connectionString); } }
    internal sealed class DbFactory
    {
        internal static DbContext GetDbContext(string connectionString) { return new DbContext(connectionString); }
        internal string CreatConnectionString(string dbName) { return PhoneDb.ConnectionString(dbName); }
        internal DbContext CreatDbContext(string dbName) { return PhoneDb.Context(dbName); }
        /// <summary>The supplier's users (the account set's procedure of the member's name).</summary>
        internal static string CreatUserIdByUserIds(string userIds, string dbName) { return PhoneDb.ProcText(dbName, "CreatUserIdByUserIds", new { UserIds = userIds }); }
        internal static string CreatBilAccStockIdList(string dbName, string userIds) { return PhoneDb.ProcText(dbName, "CreatBilAccStockIdList", new { UserIds = userIds }); }
    }
    internal static class DbProvider { internal static DbContext GetDbContext(string dbName) { return PhoneDb.Context(dbName); } }
    internal static class DbForupm { internal static DbContext ShareDB(string dbName) { return PhoneDb.Context(dbName); } }
    internal static class OracleDataDAL { internal static IConnectionStringProvider GetConnection() { return PhoneDb.Server; } }
    internal static class SqlServerDAL { internal static IConnectionStringProvider ConnStringToDataBase() { return PhoneDb.Server; } }
    internal static class ConfigClass { internal static IConnectionStringProvider GetMDBName() { return PhoneDb.Server; } }
    internal static class Global { internal static IConnectionStringProvider JtConn { get { return PhoneDb.Server; } } }
    internal static class Config
    {
        internal static IConnectionStringProvider ConnectionString { get { return PhoneDb.Server; } }
        internal static IConnectionStringProvider BnVMAccount { get { return PhoneDb.Server; } }
    }
    internal static class DbSetting
    {
        internal static IConnectionStringProvider ConnectStr { get { return PhoneDb.Server; } }
        internal static string DbConnStr { get { return DbHelperSQL.ConnectionString; } }
    }
    internal static class Builder
    {
        internal static IConnectionStringProvider DbConfig() { return PhoneDb.Server; }
        internal static DbContext DbContext(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); }
    }
    internal static class SqlConn { internal static IConnectionStringProvider ReturnSqlContext() { return PhoneDb.Server; } }
    internal static class FrameworkHelper { internal static IConnectionStringProvider GetCurrentAppID() { return PhoneDb.Server; } }
    internal static class PiHelper { internal static DbContext GetDbContext(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); } }
    internal enum DBType { Grasp }
    internal static class DAFactory { internal static DbContext CreateContext(DBType type, string dbName) { return PhoneDb.Context(dbName); } }
    internal static class BaseDataProvider
    {
        internal static IConnectionStringProvider Query { get { return PhoneDb.Server; } }
        internal static DbContext InitializeDatabase(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); }
    }
    internal sealed class DbContextFactory
    {
        internal static readonly DbContextFactory Instance = new DbContextFactory();
        internal DbContext CreateContext(string dbName) { return PhoneDb.Context(dbName); }
        internal static DbContext Create(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); }
    }
    internal sealed class DataBaseConfig
    {
        internal static readonly DataBaseConfig Instance = new DataBaseConfig();
        internal DbContext GetDbHelper(string dbName) { return PhoneDb.Context(dbName); }
    }
    internal sealed class SQLWeb
    {
        internal static readonly SQLWeb Instance = new SQLWeb();
        internal DbContext GetDatabase(string dbName) { return PhoneDb.Context(dbName); }
    }
    internal sealed class DBInstanceHelper
    {
        internal static readonly DBInstanceHelper Instance = new DBInstanceHelper();
        internal static DBInstanceHelper Current { get { return Instance; } }
        internal DbContext GetDBInstance(string dbName) { return PhoneDb.Context(dbName); }
        internal DbContext GetDB(string dbName) { return PhoneDb.Context(dbName); }
    }
    internal sealed class DbHelper
    {
        internal static readonly DbHelper Instance = new DbHelper();
        internal static DbContext GetConn(string dbn) { return PhoneDb.Context(dbn); }
        internal DbContext CreateDbContext(string dbName) { return PhoneDb.Context(dbName); }
    }
    internal static class SqlDbContext { internal static SqlDbContextSource Context { get { return new SqlDbContextSource(); } } }
    /// <summary>Contexts on the configured server, one database at a time.</summary>
    internal sealed class SqlDbContextSource { internal DbContext ChangeDatabase(string dbName) { return PhoneDb.Context(dbName); } }

    // Statements on a connection string or a context.
    internal static class DBHelperSQL
    {
        internal static string GetDbcalvitiaConnString(string dbName) { return PhoneDb.ConnectionString(dbName); }
        internal static DataTable QueryDataTable(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; }
        internal static DataSet Query(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql); }
        internal static int ExecuteSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
        internal static bool Exists(string connectionString, string sql) { return DbHelperSQL.Exists(connectionString, sql); }
        internal static DataTable ExecuteDataTable(string connectionString, string sql, params SqlParameter[] parameters) { return PhoneDb.Table(connectionString, sql, parameters); }
        internal static DataTable GetDataTableProc(string connectionString, string procedure, params SqlParameter[] parameters) { return PhoneDb.Table(connectionString, CommandType.StoredProcedure, procedure, parameters); }
        internal static DataTable GetDataTableProc(string connectionString, string procedure, DataTable table, IDictionary<string, object> values)
        {
            using (DbContext db = new DbContext(connectionString)) { table.Load(db.ExecuteReader(procedure, PhoneDb.Parameters(values), commandType: CommandType.StoredProcedure)); }
            return table;
        }
        internal static void ExecuteProName(string dbName, string procedure, IDataParameter[] parameters)
        {
            SqlHelper.ExecuteNonQuery(PhoneDb.ConnectionString(dbName), CommandType.StoredProcedure, procedure, PhoneDb.Parameters(parameters));
        }
        internal static void Insert(string dbName, string table, IDictionary<string, object> row)
        {
            string sql = string.Format("insert into {0} ({1}) values ({2})", table, string.Join(",", row.Keys), string.Join(",", row.Keys.Select(k => "@" + k)));
            using (DbContext db = PhoneDb.Context(dbName)) { db.Execute(sql, PhoneDb.Parameters(row)); }
        }
    }
    internal static class DBOperate
    {
        internal static IDataParameter[] CreateSqlParameters(int count) { return new SqlParameter[count]; }
        internal static IDataParameter CreateMySqlParameter(string name, object value) { return new SqlParameter(name, value ?? DBNull.Value); }
    }
    internal static class BaseSqlHelper
    {
        internal static DataTable ExecuteSqlDataTable(string connectionString, string sql) { return SqlHelper.ExecuteDataTable(connectionString, sql); }
        internal static DataSet ExecuteDataset(string connectionString, string sql) { return SqlHelper.ExecuteDataset(connectionString, sql); }
        internal static object ExecuteScalar(string connectionString, string sql) { return SqlHelper.ExecuteScalar(connectionString, sql); }
    }
    internal static class CloundHelper
    {
        internal static int RunJSON(string dbName, string sql) { return DbHelperSQL.ExecuteSql(PhoneDb.ConnectionString(dbName), sql); }
        internal static DataTable ExecDataTable(string dbName, string sql) { return DbHelperSQL.Query(PhoneDb.ConnectionString(dbName), sql).Tables[0]; }
    }
    internal static class SqlDb
    {
        internal static DataTable GetDataTable(string connectionString, CommandType type, string sql, params SqlParameter[] parameters) { return PhoneDb.Table(connectionString, type, sql, parameters); }
        internal static bool Exists(string connectionString, string sql, params SqlParameter[] parameters) { return DbHelperSQL.Exists(connectionString, sql, parameters); }
        internal static int ExecuteSql(string connectionString, CommandType type, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteNonQuery(connectionString, type, sql, parameters); }
        internal static int ExecuteSqlWithValidateTrans(string connectionString, CommandType type, string sql, params SqlParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                using (SqlCommand command = new SqlCommand(sql, connection, transaction) { CommandType = type })
                {
                    command.Parameters.AddRange(parameters);
                    int count = command.ExecuteNonQuery();
                    transaction.Commit();
                    return count;
                }
            }
        }
    }
    internal static class MsSqlExc
    {
        internal static DataSet GetDataSet(string connectionString, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteDataset(connectionString, sql, parameters); }
        internal static DataTable GetDataTable(string connectionString, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteDataTable(connectionString, sql, parameters); }
        internal static bool Exists(string connectionString, string sql) { return DbHelperSQL.Exists(connectionString, sql); }
    }
    internal static partial class SQLHelper
    {
        internal static DataSet TelreLorExecuteDataSet(string connectionString, string sql, params SqlParameter[] parameters) { return SqlHelper.ExecuteDataset(connectionString, sql, parameters); }
        /// <summary>On the program's configured connection.</summary>
        internal static DataSet TelreLorExecuteDataSet(string sql, SqlParameter[] parameters) { return SqlHelper.ExecuteDataset(DbHelperSQL.ConnectionString, sql, parameters); }
    }
    internal static class DataAccessObject
    {
        internal static DataTable Query(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        internal static int ExecuteNonQuery(DbContext db, string sql) { using (db) { return db.Execute(sql); } }
    }
    internal static class DbContextHelper
    {
        internal static DataTable ExecuteDataTable(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        /// <summary>A context on the database with its transaction begun.</summary>
        internal static DbContext db2CommitContext(IConnectionStringProvider server, string dbName) { DbContext db = new DbContext(server, dbName); db.BeginTransaction(); return db; }
        internal static void db2CommitSuccess(DbContext db) { db.Commit(); }
        internal static void db2CommitFailure(DbContext db) { db.Rollback(); }
        internal static void db2CommitClose(DbContext db) { db.Dispose(); }
    }
    internal static class IxtelinSqlHelper
    {
        internal static DataTable GetList(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; }
        internal static int ExecuteSql(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }
    internal static class Dblink { internal static DataTable OpenConnectSql(string connectionString, string sql, DataTable table) { return PhoneDb.Fill(connectionString, sql, table); } }
    internal static class DapperHelper
    {
        internal static DbContext Connection(string dbName) { return PhoneDb.Context(dbName); }
        internal static DbContext CreateCurrConnection(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); }
        internal static DataTable Query(DbContext db, string sql) { using (db) { return db.ExecuteDataTable(sql); } }
    }
    internal static class MyDB
    {
        internal static DataTable Select(DbContext db, string sql, IDataParameter[] parameters, DataTable table)
        {
            using (db) { table.Load(db.ExecuteReader(sql, PhoneDb.Parameters(parameters.ToDictionary(p => p.ParameterName, p => p.Value)))); }
            return table;
        }
        internal static int BaseSaveT(DbContext db, string sql) { using (db) { return db.Execute(sql); } }
        /// <summary>Runs the statements on the account set's database in one transaction.</summary>
        internal static int BaseSaveListT(object project, string dbName, List<string> sqls) { return SqlHelper.ExecuteSqlTran(PhoneDb.ConnectionString(dbName), sqls.ToArray()); }
    }

    internal static partial class DBHelper
    {
        internal static DbContext GetDBString(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); }
        internal static string GetConnStr(IConnectionStringProvider server, string dbName) { return server.GetConnectionString(dbName); }
        internal static DataTable FillDataTable(string connectionString, string sql, DataTable table) { return PhoneDb.Fill(connectionString, sql, table); }
        internal static SqlDbParameters CreateSqlDbParameters() { return new SqlDbParameters(); }
        /// <summary>No further condition: the statements already carry their own.</summary>
        internal static string DbQuerySecureConditionStr(object[] values) { return string.Empty; }
        internal static DataTable[] Exec(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTables(sql, param, transaction, commandTimeout, commandType); }
        /// <summary>Runs the batch on the context; the count of rows it touched.</summary>
        internal static int Command(DbContext db, string sql, DataUnit param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.Execute(sql, param, transaction, commandTimeout, commandType); }
        /// <summary>The posting of a delivery bill: the account set's procedure of the member's name.</summary>
        internal static DataTable CreateAloneCMPostingParam(string connectionString, CmFieldNum billKind, string billNum, string cmode, string ifUseFinalPrice, string editSrc, DataTable table)
        {
            using (DbContext db = new DbContext(connectionString))
            {
                table.Load(db.ExecuteReader("CreateAloneCMPostingParam", new { BillKind = billKind.ToString(), BillNum = billNum, Cmode = cmode, IfUseFinalPrice = ifUseFinalPrice, EditSrc = editSrc }, commandType: CommandType.StoredProcedure));
            }
            return table;
        }
        internal static class SqlHelper { internal static DataTable ExecuteDataTable(string connectionString, string sql, params SqlParameter[] parameters) { return DBUtility.SqlHelper.ExecuteDataTable(connectionString, sql, parameters); } }
    }
}

namespace DBUtility
{
    public partial class DataTableHelper
    {
        public static DataTable GetTableList() { return new DataTable(); }
        /// <summary>One page of the statement's rows; the options hold the count flag, page index and page size in that order.</summary>
        public static DataTable GetTableList(string connectionString, string sql, DataTable table, Dictionary<string, object> options)
        {
            return Singletons.PagedQuery.ReturnPagedTable(connectionString, sql, table, options);
        }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The statements' time limit: SQL Server's default command timeout (seconds).</summary>
    internal static class BaseData { internal const int CommandTimeout = 30; }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The goods list query's parts: the table of a kind (named by the kind) on the account set's database.</summary>
    internal static class CSharpCode
    {
        internal static string TableList(string kind, string dbName) { return kind; }
        internal static string FormattingTableList(string kind, string dbName) { return dbName; }
        internal static DataTable QueryTableData(string dbName, string sql) { using (DbContext db = PhoneDb.Context(dbName)) { return db.ExecuteDataTable(sql); } }
    }
    internal static class UtilitySql { internal static string Parse(string sql) { return sql; } }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>Writes the table into the phone's local SQLite file.</summary>
        public bool FillDataToSqlite(DataTable table, string tableName, string connectionString) { return SQLiteFill.SQLiteDataFill(table, tableName, connectionString); }
    }
}

namespace DBUtility.PhoneInterface
{
    internal static partial class DBCommon
    {
        internal static DataTable NewDataTable() { return new DataTable(); }
        internal static IConnectionStringProvider GetConnectionString() { return PhoneDb.Server; }
        /// <summary>A new bill number of the bill type for the operator: the type, then the time to the millisecond.</summary>
        internal static string createBillNoBuyType(string operatorID, string billType) { return billType + DateTime.Now.ToString("yyyyMMddHHmmssfff"); }
    }
}

namespace DBUtility
{
    public partial class PublicHelper
    {
        /// <summary>The stored name of a signed image: the sequence, the kind and the image's name.</summary>
        public string RightName(string imageName, string kind, string sequence) { return string.Concat(sequence, "_", kind, "_", imageName); }
        /// <summary>Whether the user's grade sees the sign-in totals: the account set's procedure GetGradeIn.</summary>
        public bool GetGradeIn(string dbName, string loginID) { return PhoneInterface.PhoneDb.ProcText(dbName, "GetGradeIn", new { LoginID = loginID }) == "1"; }
        /// <summary>Whether the user's orders are converted: the account set's procedure ifdeiConvert.</summary>
        public bool ifdeiConvert(string dbName, string loginID) { return PhoneInterface.PhoneDb.ProcText(dbName, "ifdeiConvert", new { LoginID = loginID }) == "1"; }
    }
    public partial class DispatchBillPubClass
    {
        public bool InVehicleSendGoodsNotice(Model.JsonClass.DispatchWriteGraspBillModel model) { return DispatchWriteGraspBill(model); }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>A statement's parameter object without values.</summary>
    internal sealed class DataUnit { }
    internal enum CmFieldNum { Dlybill }
    public enum DbIdType { Sqlserver }
    internal static class AutoCodeExtensions
    {
        /// <summary>The text before the first such character.</summary>
        internal static string CutOut(this string text, char c) { int i = (text ?? string.Empty).IndexOf(c); return i < 0 ? (text ?? string.Empty) : text.Substring(0, i); }
        /// <summary>The next number after the largest one, padded to the code's length with the character.</summary>
        internal static string MaxString(this string code, int max, char pad) { return (max + 1).ToString().PadLeft((code ?? string.Empty).Length, pad); }
    }
}

namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>The context's database kind (the configured server is SQL Server).</summary>
        public PhoneInterface.DbIdType DbId { get { return PhoneInterface.DbIdType.Sqlserver; } }
        /// <summary>Closes the pooled connections of the context's connection string.</summary>
        public void CloseSqlServerPool() { System.Data.SqlClient.SqlConnection.ClearPool(Connection); }
    }
}
