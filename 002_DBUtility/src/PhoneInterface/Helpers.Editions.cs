using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using static Model.JsonClass;

// Small value, text and table helpers that the edition classes call under these names. Each forwards to
// the framework call its name and call sites show.
namespace DBUtility.PhoneInterface
{
    internal static class CommonUtil
    {
        internal static DateTime GetNowTime { get { return DateTime.Now; } }
        internal static string ToString(object value) { return Convert.ToString(value); }
        internal static double ToDouble(object value) { double result; return double.TryParse(Convert.ToString(value), out result) ? result : 0; }
        internal static long ToLong(object value) { long result; return long.TryParse(Convert.ToString(value), out result) ? result : 0; }
        internal static DateTime GetDate(string value) { DateTime result; return DateTime.TryParse(value, out result) ? result : DateTime.MinValue; }
    }
    internal static class CommonType { internal static int StringToInt32(string value) { int result; return int.TryParse(value, out result) ? result : 0; } }
    internal static class DataParsing { internal static string ObjectToString(object value) { return Convert.ToString(value); } }
    internal static class DataModule
    {
        internal enum SqlExceptionType { SQL_SERVER_WARNING, SQL_SERVER_ERROR, OTHER }
        internal static string ToStr(object value) { return Convert.ToString(value); }
        internal static string EncodeBase64(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty)); }
        /// <summary>A SQL Server message of severity 10 or lower is a warning.</summary>
        internal static SqlExceptionType getSqlExceptionType(Exception ex)
        {
            SqlException sql = ex as SqlException;
            if (sql == null) return SqlExceptionType.OTHER;
            return sql.Class <= 10 ? SqlExceptionType.SQL_SERVER_WARNING : SqlExceptionType.SQL_SERVER_ERROR;
        }
        internal static class Json { internal static class JsonHelper { internal static string JsonSerilizer<T>(T value) { return JsonConvert.SerializeObject(value); } } }
    }
    internal static class ModelHandler<T> { internal static string ToJson(T model) { return JsonConvert.SerializeObject(model); } }
    internal static class StringHelper
    {
        internal static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
        internal static string StringFormat(string format, params object[] args) { return string.Format(format, args); }
    }
    internal static class CommonUtility
    {
        internal static bool IsEmptyOrNull(object value) { return string.IsNullOrEmpty(Convert.ToString(value)); }
        /// <summary>Empty, or the given value that stands for none.</summary>
        internal static bool IsEmptyOrNull(object value, string noneValue) { return IsEmptyOrNull(value) || Convert.ToString(value) == noneValue; }
    }
    internal static class RegularHelper { internal static bool IsNumber(string value) { return !string.IsNullOrEmpty(value) && Regex.IsMatch(value, @"^\d+$"); } }
    internal static class Check
    {
        internal static bool isContains(string text, string value) { return (text ?? string.Empty).Contains(value ?? string.Empty); }
        internal static bool IsNumberic(string value) { double result; return double.TryParse(value, out result); }
        internal static string toSqlLike(string value) { return "%" + (value ?? string.Empty).Replace("'", "''") + "%"; }
        /// <summary>No SQL condition.</summary>
        internal static string NoSql() { return string.Empty; }
    }
    internal static class AppCommon
    {
        internal const string DateFormat_yyyyMMdd = "yyyyMMdd";
        /// <summary>The month of today and of yesterday, as the monthly order tables name them.</summary>
        internal static string GetTodayOfMonth() { return DateTime.Today.ToString("yyyyMM"); }
        internal static string GetYesterdayOfMonth() { return DateTime.Today.AddDays(-1).ToString("yyyyMM"); }
        /// <summary>The database of an area: its code.</summary>
        internal static string GetRegionalHostForCode(object areaCode) { return Convert.ToString(areaCode); }
    }
    /// <summary>The message text of a help code (hidden text: the key's digits).</summary>
    internal static class MessageHelper { internal static string GetHelpCode(int code) { return code.ToString(); } }
    internal static class Comm { internal static string DESEncrypt(string text) { return DBUtility.DESEncrypt.Encrypt(text); } }
    internal static class JSONhelper { internal static Dictionary<string, object> GetDicTable() { return new Dictionary<string, object>(); } }
    internal static class CommonFun
    {
        internal static void AddColumn(DataTable table, string name, string defaultValue) { table.Columns.Add(name, typeof(string)).DefaultValue = defaultValue; }
    }
    internal static class ProjecttConfig { internal static string GetTableName(string name) { return name; } }
    internal static class ConfigSettings { internal static class Instance { internal static IConnectionStringProvider CommandTimeOut { get { return PhoneDb.Server; } } } }
    internal enum Isdb { 停用 = 0, 启用 = 1 }
    internal enum EnumReportType { 日报 = 0, 月报 = 1, 年报 = 2 }
    internal static class ASModel
    {
        internal static class Success { internal const string True = "1"; internal const string False = "0"; }
        internal static class MsgType { internal const string true_const = "true"; internal const string false_const = "false"; internal const string error_const = "error"; }
    }
    internal static class Const
    {
        internal const string STR_REPEAL = "STR_REPEAL";
        internal const string S_INSTRUCTION_ERROR = "S_INSTRUCTION_ERROR";
        internal const string S_SRTING_Reset = "S_SRTING_Reset";
        internal const string S_SRTING_Set = "S_SRTING_Set";
        internal static string GetSqlServerHelper(string dbName) { return PhoneDb.ConnectionString(dbName); }
    }
}

namespace Basic.Framework.Configuration
{
    internal static class AppConfigHelper { internal static string GetAppSetting(string name) { return ConfigurationManager.AppSettings[name]; } }
}

namespace DBUtility.PhoneInterface
{
    internal static class Log4NetHelper { internal static void Error(string content) { LogHelper.Error(content); } }
    internal static class LogWriterHelper { internal static void WriteErrorLog(string content) { LogHelper.Error(content); } }
    internal static class CatchClass { internal static void WriteLog(string title, string content) { LogHelper.Error(title, content); } }
    internal static class FileLog { internal static void Log(string content) { LogHelper.Error(content); } }
    internal static class WConsole { internal static void WriteLine(string content) { Console.WriteLine(content); } }
    internal static class ExceptionExtensions
    {
        /// <summary>The messages of the exception and its inner exceptions, one per line.</summary>
        internal static string AggregateMessages(Exception ex)
        {
            StringBuilder text = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException) text.AppendLine(e.Message);
            return text.ToString().TrimEnd();
        }
    }
    internal static class DESCode { internal static string UniEncryPt(string text) { return DBUtility.DESEncrypt.Encrypt(text); } }
    internal static class ZipUtil { internal static byte[] CompressImg(byte[] data) { return data; } }
    internal static class ValueChecker
    {
        internal static bool IsNull(string value) { return string.IsNullOrEmpty(value); }
        internal static bool IsZeroAsNull(string value) { return string.IsNullOrEmpty(value) || value == "0"; }
    }
    internal static class ResultFormatModel { internal static Dictionary<string, object> GetModel() { return new Dictionary<string, object>(); } }
    internal static class ConnectionStringHelper { internal static IConnectionStringProvider ConnectionString() { return PhoneDb.Server; } }
    internal static class DbConnectionFactory { internal static string CreateDbConnection(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    internal static class BaseDbContextFactory { internal static DbContext CreateBaseDbContext(string connectionString) { return new DbContext(connectionString); } }
    internal sealed class SqlSugarHelper
    {
        internal static SqlSugarHelper GetInstance() { return new SqlSugarHelper(); }
        internal DbContext GetDbContext(string dbName) { return PhoneDb.Context(dbName); }
    }
    internal enum SysType { Grasp }
    internal static partial class Function
    {
        /// <summary>The database of the account set (its name) for the system.</summary>
        internal static string GetDBName(SysType system, string dbName) { return dbName; }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>Builds the sales-journal condition text: each value given adds "connector column op 'value'".</summary>
    internal static class Agent
    {
        internal static string GetJsonToken(string value) { return value ?? string.Empty; }
        /// <summary>The condition of a request starts empty.</summary>
        internal static string GetJsonToken(PubInterModel model) { return string.Empty; }
        internal static int ResultTryToInt32(string value) { int result; return int.TryParse(value, out result) ? result : 0; }
        internal static string SalesJournalByDay(string condition, string connector, string op, string column, string value)
        {
            return string.IsNullOrEmpty(value) ? condition : string.Concat(condition, connector, column, op, "'", value.Replace("'", "''"), "'");
        }
    }
    internal static class DBFunction
    {
        internal static string DBFunc(string condition) { return condition; }
        internal static string DBORDERBY(string condition, string[] columns)
        {
            string[] given = Array.FindAll(columns, c => !string.IsNullOrEmpty(c));
            return given.Length == 0 ? condition : condition + " order by " + string.Join(",", given);
        }
    }
    internal static class DataTypeExtensions { internal static object Convert(object value) { return value ?? DBNull.Value; } }
    internal static class CMApi
    {
        internal static class BizOp2 { internal static DbContext ClientDB(string dbName) { return PhoneDb.Context(dbName); } }
    }
}

namespace DBUtility
{
    public partial class DbContext
    {
        public int ExecuteNonQueryStoreProcedure(string procedure, object param) { return Execute(procedure, param, commandType: CommandType.StoredProcedure); }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The dispatch give-back report's statement parts: the store, the user, the procedure call text.</summary>
    internal static class StaticMethod
    {
        internal static string GetStoreId(GetDispatchGiveBackGoodsReportModel model) { return model.STypeID; }
        internal static string GetUserId(GetDispatchGiveBackGoodsReportModel model) { return model.DispatchUserID; }
        internal static string GetProvText(string softVersion) { return softVersion ?? string.Empty; }
        /// <summary>The procedure the request's query mode names.</summary>
        internal static string GetSqlProcName(GetDispatchGiveBackGoodsReportModel model) { return model.QueryMode; }
        /// <summary>The call of the procedure with the values as its quoted input parameters.</summary>
        internal static string GetInParams(string procedure, string[] values)
        {
            return "exec " + procedure + " " + string.Join(",", Array.ConvertAll(values, v => "'" + (v ?? string.Empty).Replace("'", "''") + "'"));
        }
        internal static object GetProcParamData(GetDispatchGiveBackPTypeBodyModel model) { return new { model.BillID, model.DispatchID, model.GraspUserID }; }
    }
}

namespace Singletons
{
    /// <summary>A table's field as a statement expression ("table.field").</summary>
    internal static partial class QualifiedField
    {
        internal static string Build(DBUtility.PublicHelper helper, string editionName, string table, string field) { return table + "." + field; }
    }
}

namespace DBUtility.PhoneInterface
{
    public enum PriceTypeIdList { PStatus }
    /// <summary>The organisation kinds the fee records name (hidden text: each returns its own name).</summary>
    internal static class OrgType { internal const string Collection = "Collection"; }
    internal static class EnumHelper { internal static T GetEnumText<T>(object value) { return (T)Enum.Parse(typeof(T), Convert.ToString(value), true); } }
    /// <summary>A new order number: the time to the millisecond.</summary>
    internal static class CommonFunc { internal static string GetOrderString() { return DateTime.Now.ToString("yyyyMMddHHmmssfff"); } }
    internal static class IxtelinDataTableHelper { internal static string ToJson(object model) { return JsonConvert.SerializeObject(model); } }
    internal static class ValuesHolder { internal static Dictionary<string, object> Values { get { return new Dictionary<string, object>(); } } }
    internal static class DbConnectionHandle { internal static string Open(string dbName) { return PhoneDb.ConnectionString(dbName); } }
    /// <summary>The request model as an XML parameter.</summary>
    internal static class GwFilePath
    {
        internal static SqlParameter GetSqlParm(string name, object model)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(model.GetType());
            using (System.IO.StringWriter writer = new System.IO.StringWriter())
            {
                serializer.Serialize(writer, model);
                return new SqlParameter(name, SqlDbType.Xml) { Value = writer.ToString() };
            }
        }
    }
    /// <summary>The object's public properties as name/value pairs.</summary>
    internal static class GlobalInstance
    {
        internal static Dictionary<string, object> PostFormat(object model)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (System.Reflection.PropertyInfo p in model.GetType().GetProperties()) values[p.Name] = p.GetValue(model, null);
            return values;
        }
    }
    internal static class BaseInfoData
    {
        internal static bool CheckBusiAroundShopPermssion(BasePhoneInterface phone, string dbName, string busiCode) { return phone.GetConfigValue(dbName, "BusiAroundShop" + busiCode) == "1"; }
    }
    /// <summary>Whether the account set's database holds the table (and, when given, its columns).</summary>
    internal static class dataUtility
    {
        internal static bool QuIsTableExist(BasePhoneInterface phone, string dbName, string table, string schema)
        {
            using (DbContext db = PhoneDb.Context(dbName)) { return db.ExecuteScalar<int>("select count(1) from sys.tables where name=@table", new { table }) > 0; }
        }
        internal static bool QuIsTableExist(BasePhoneInterface phone, string dbName, string table, string schema, string columns, string other)
        {
            if (!QuIsTableExist(phone, dbName, table, schema)) return false;
            using (DbContext db = PhoneDb.Context(dbName))
            {
                foreach (string column in (columns ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    if (db.ExecuteScalar<int>("select count(1) from sys.columns where object_id=object_id(@table) and name=@column", new { table, column }) == 0) return false;
            }
            return true;
        }
    }
    /// <summary>Statements on the configured connection with name/value parameters.</summary>
    internal static class SqlMySqlHelper
    {
        internal static string ConnectionName { get { return DbHelperSQL.ConnectionString; } }
        internal static Dapper.DynamicParameters GetCommandParams(object values)
        {
            IDictionary<string, object> pairs = values as IDictionary<string, object>;
            return pairs != null ? PhoneDb.Parameters(pairs) : new Dapper.DynamicParameters(values);
        }
        internal static DataTable QueryDataTableBySqlText(string connectionString, string sql, object param) { using (DbContext db = new DbContext(connectionString)) { return db.ExecuteDataTable(sql, param); } }
    }
}

namespace DBUtility.PhoneInterface
{
    internal static class Common { internal static string ObjectToString(object value) { return Convert.ToString(value); } }
    internal static class ModelDictionaryExtensions
    {
        /// <summary>The request's public properties as name/value pairs (the procedure's parameters).</summary>
        internal static Dictionary<string, object> ToDictionary(this PubInterModel model) { return GlobalInstance.PostFormat(model); }
    }
}

namespace Singletons
{
    internal static partial class RowValueReader { internal static object GetValue(object row, string columnName) { return ((DataRow)row)[columnName]; } }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// The account set's (GuidId's) business settings the goods unit-price list reads: each runs the
    /// account set's procedure of its name.
    /// </summary>
    internal static class BizFactory
    {
        internal static readonly BizUser User = new BizUser();
        internal static readonly BizUser UserBill = new BizUser();
        internal static readonly BizFirmConfig FirmConfig = new BizFirmConfig();
        internal static readonly BizPromotions Promotions = new BizPromotions();
    }
    internal sealed class BizUser { internal string GetUserCode(string dbName) { return PhoneDb.ProcText(dbName, "GetUserCode", null); } }
    internal sealed class BizFirmConfig { internal bool GetJmData(string dbName) { return PhoneDb.ProcText(dbName, "GetJmData", null) == "1"; } }
    internal sealed class BizPromotions
    {
        internal string CreatePhonePromotionFilter(BasePhoneInterface phone, string dbName, string branchCode, string userCode) { return PhoneDb.ProcText(dbName, "CreatePhonePromotionFilter", new { BranchCode = branchCode, UserCode = userCode }); }
    }
    internal interface IBaseSystemViewComponent { string GetIsCompulsory(GetDaySalePTypeUnitPriceDetailInputDto model); }
    internal interface IBaseLimitShowComponent
    {
        bool IsHaveConcreteConfig(string userCode, string branchCode);
        string LimitShowSql(string userCode, string branchCode, bool isLimitShow, string alias);
    }
    /// <summary>The account set's view and limit-show settings (its procedures of those names).</summary>
    internal sealed class AccountSetComponent : IBaseSystemViewComponent, IBaseLimitShowComponent
    {
        private readonly string dbName;
        internal AccountSetComponent(string dbName) { this.dbName = dbName; }
        public string GetIsCompulsory(GetDaySalePTypeUnitPriceDetailInputDto model) { return PhoneDb.ProcText(dbName, "GetIsCompulsory", null); }
        public bool IsHaveConcreteConfig(string userCode, string branchCode) { return PhoneDb.ProcText(dbName, "IsHaveConcreteConfig", new { UserCode = userCode, BranchCode = branchCode }) == "1"; }
        public string LimitShowSql(string userCode, string branchCode, bool isLimitShow, string alias) { return PhoneDb.ProcText(dbName, "LimitShowSql", new { UserCode = userCode, BranchCode = branchCode, IsLimitShow = isLimitShow, Alias = alias }); }
    }
    internal static class SlaveStackFactory
    {
        internal static IBaseSystemViewComponent CreateBaseSystemViewComponent(string dbName) { return new AccountSetComponent(dbName); }
        internal static IBaseLimitShowComponent CreateBaseLimitShowComponent(string dbName) { return new AccountSetComponent(dbName); }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The area column of the report language (m_V_AreaEN after PubGetArea).</summary>
    internal static class DBHelperSQLP
    {
        internal static string m_V_AreaEN = "Area";
        internal static void PubGetArea(string language) { m_V_AreaEN = string.Equals(language, "en", StringComparison.OrdinalIgnoreCase) ? "AreaEN" : "Area"; }
    }
    internal static class PackCommonMethod
    {
        /// <summary>The user's display columns of a grid: the account set's procedure GetDefaultColumns.</summary>
        internal static string GetDefaultColumns(BasePhoneInterface phone, string dbName, string formKey, string gridKey, string userID) { return PhoneDb.ProcText(dbName, "GetDefaultColumns", new { FormKey = formKey, GridKey = gridKey, UserID = userID }); }
    }
    internal enum SetDefaultValue { New_dou }
    internal static class DefaultValueExtensions
    {
        /// <summary>Gives the request's unset text fields an empty value.</summary>
        internal static void SetDefalutValue(this PubInterModel model, SetDefaultValue kind)
        {
            foreach (System.Reflection.PropertyInfo p in model.GetType().GetProperties())
                if (p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(model, null) == null) p.SetValue(model, string.Empty, null);
        }
    }
}

namespace Basic.Framework.Common
{
    /// <summary>The key of the encrypted connection setting (the SecurityKeys setting).</summary>
    internal static class CommonHelper { internal static string SecurityKeys { get { return System.Configuration.ConfigurationManager.AppSettings["SecurityKeys"]; } } }
}

namespace DBUtility
{
    public partial class GraspBaseData
    {
        public static int GetMyMakeCommissionUnitCusApp(string memberID, string dbName, int loginType, string centerVenderID)
        {
            int result;
            return int.TryParse(PhoneInterface.PhoneDb.ProcText(dbName, "GetMyMakeCommissionUnitCusApp", new { MemberID = memberID, LoginType = loginType, CenterVenderID = centerVenderID }), out result) ? result : 0;
        }
    }
}

namespace DBUtility.PhoneInterface
{
    internal static class EntityOperate { internal static string GetTheEnterpriseID(GetDispatchBillListModel model) { return model.Enterprise; } }
    internal static class UNIMethodV2 { internal static string GetSecondKey(string billType, string dbName) { return PhoneDb.ProcText(dbName, "GetSecondKey", new { BillType = billType }); } }
    public enum DbProviderType { SqlServer }
}

namespace DBUtility
{
    /// <summary>The call of the procedure (first value) with the values at the odd places as its quoted parameters.</summary>
    internal static class CommonDBOperation
    {
        internal static string SetBatchSQL(string[] values)
        {
            System.Collections.Generic.List<string> args = new System.Collections.Generic.List<string>();
            for (int i = 1; i < values.Length; i += 2) args.Add("'" + (values[i] ?? string.Empty).Replace("'", "''") + "'");
            return "exec " + values[0] + " " + string.Join(",", args);
        }
    }
    public partial class DbContext
    {
        /// <summary>The program's configured connection string.</summary>
        public static string HDDBConnection { get { return DbHelperSQL.ConnectionString; } }
        public DbContext(string connectionString, PhoneInterface.DbProviderType provider) : this(connectionString) { }
    }
}

namespace DBUtility.PhoneInterface
{
    internal static class T_SubjectSortDo
    {
        /// <summary>Whether the bill already has its identity record: the account set's procedure IsHaveIdentity.</summary>
        internal static bool IsHaveIdentity(DispatchBillPubClass dispatch, string dbName, string editionName, string billID, string companyID) { return PhoneDb.ProcText(dbName, "IsHaveIdentity", new { BillID = billID, CompanyID = companyID }) == "1"; }
    }
    internal static class CMP { internal static string GetQuestionMarks(string billType, string dbName) { return PhoneDb.ProcText(dbName, "GetQuestionMarks", new { BillType = billType }); } }
    /// <summary>The WeChat bill state check: the procedure it names, run on the configured connection; its first value.</summary>
    internal static class CommanWeChatApi
    {
        internal static class FreeGrid_BillStateCheck
        {
            internal static string ExecuteCheckMethod(string connectionString, string procedure, string vchcode, string cmode, string relationID, string billTypeID)
            {
                using (DbContext db = new DbContext(connectionString))
                {
                    return Convert.ToString(db.ExecuteScalar<object>(procedure, new { vchcode, Cmode = cmode, RelationID = relationID, BilltypeID = billTypeID }, commandType: CommandType.StoredProcedure));
                }
            }
        }
    }
    /// <summary>The account set's registry (T_SYS_PARAMETER): a field of the row the condition picks.</summary>
    internal static class BLL
    {
        internal static class CMBaseFunBLL
        {
            internal static string FunGetDataFromRegeditExt(BasePhoneInterface phone, string dbName, string condition, string field, string loginID)
            {
                using (DbContext db = PhoneDb.Context(dbName)) { return Convert.ToString(db.ExecuteScalar<object>("select top 1 " + field + " from T_SYS_PARAMETER where " + condition)); }
            }
        }
    }
}

namespace DBUtility
{
    public partial class DbContext
    {
        /// <summary>A context on the configured server's database (the settings table holds no other server).</summary>
        public DbContext(System.Collections.Hashtable settings, string dbName) : this(ConnectionStringProvider.GetConnection(), dbName) { }
    }
    public partial class GraspBaseData
    {
        /// <summary>The office join of the terminal report: the account set's procedure GetSqlJStrOffice.</summary>
        public string GetSqlJStrOffice(string dbName, string editionName, GraspBaseDataEnum type, string bTypeID) { return PhoneInterface.PhoneDb.ProcText(dbName, "GetSqlJStrOffice", new { BTypeID = bTypeID }); }
        /// <summary>The id of the product's record (GraspBaseDataID).</summary>
        public int Getpid(string dbName, string editionName, GraspBaseDataEnum type, string typeID) { return GraspBaseDataID(dbName, editionName, type, typeID); }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The account set's (agency's) database gateway of the collection report.</summary>
    internal sealed class ApplicationContext
    {
        internal static readonly ApplicationContext Current = new ApplicationContext();
        internal AgencyGateway GetAgencyGateway(bool readOnly, string dbName) { return new AgencyGateway(dbName); }
    }
    internal sealed class AgencyGateway : IDisposable
    {
        private readonly DbContext db;
        internal AgencyGateway(string dbName) { db = PhoneDb.Context(dbName); }
        internal DataTable[] ExecuteDataSet(string sql, CommandType commandType, int? commandTimeoutSenconds) { return db.ExecuteDataTables(sql, null, null, commandTimeoutSenconds, commandType); }
        public void Dispose() { db.Dispose(); }
    }
    /// <summary>The soft-authorization (registration) database connection: the configured server.</summary>
    internal static class SoftAuthorization { internal static IConnectionStringProvider GetConnstring() { return PhoneDb.Server; } }
    internal static class DbContextProvider { internal static DbContext GetInstance(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); } }
    internal static class SqlInterfaceXmlBLL
    {
        /// <summary>The group-by statement of a report: the program's procedure GetGroupString.</summary>
        internal static string GetGroupString(string report, string groupContent, string typeIDs) { return PhoneDb.ProcText(ConnectionStringProvider.WltMasterDb, "GetGroupString", new { Report = report, GroupContent = groupContent, TypeIDs = typeIDs }); }
    }
    internal static class REPair { internal static string Format(string value, string pattern) { return value; } }
    internal static class UPSql
    {
        /// <summary>The sales journal statement: the hidden statement text, the unit price column and the condition.</summary>
        internal static string SalesJournalByDay(string condition, string statement, string unitPrice) { return string.Concat(statement, unitPrice, condition); }
    }
    internal static class BaseInfo { internal static DataTable DBQuery(string sql, string dbName) { using (DbContext db = PhoneDb.Context(dbName)) { return db.ExecuteDataTable(sql); } } }
    internal static partial class ERPInterfaceHelper { internal static DbContext GetDbContext(string dbName) { return PhoneDb.Context(dbName); } }
    internal static partial class ERPInterface
    {
        /// <summary>The ERP database of the session: the request's database.</summary>
        internal static string GetErpDataSource(string dbID, string sessionID) { return dbID; }
        /// <summary>Updates the account bill in the ERP database (its procedure of the member's name); the bill code.</summary>
        internal static string SubmitEditBillSummaryByAccountBillUpdate(object accountBill, string dbName, string sysID, string userID)
        {
            return PhoneDb.ProcText(dbName, "SubmitEditBillSummaryByAccountBillUpdate", new { AccountBill = JsonConvert.SerializeObject(accountBill), SysID = sysID, UserID = userID });
        }
    }
}

namespace DBUtility
{
    public partial class RalmevelProductVersion
    {
        /// <summary>The payment method name's format: the product version, then the hash ({0}) and the action ({1}).</summary>
        public string PayMethodFormat() { return (GetRalmevelProductVersion(null) ?? "").Replace("{", "{{").Replace("}", "}}") + ".{0}.{1}"; }
    }

    public partial class ZenmefenPublicMethod
    {
        /// <summary>The binding of user RecID in the account set to this phone: NoUser, Bound (same device) or the status given.</summary>
        public string GetBindZENMEFENUserStatus(string recID, string dbName, string device, ref string result)
        {
            using (DbContext db = DBUtility.PhoneInterface.PhoneDb.Context(dbName))
            {
                DataTable dt = db.ExecuteDataTable("select PhoneDevice from LoginUserInfo with(nolock) where RecID=@RecID", new { RecID = recID }, null, null, CommandType.Text);
                if (dt.Rows.Count == 0) return "NoUser";
                return Convert.ToString(dt.Rows[0]["PhoneDevice"]) == device ? "Bound" : result;
            }
        }
    }
}
