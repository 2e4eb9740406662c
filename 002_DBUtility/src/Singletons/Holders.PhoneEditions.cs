using System.Data;
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;
using System;

namespace DBUtility.PhoneInterface
{
    /// <summary>A bill's id and type handed to a statement as its @BillID and @BillType parameters.</summary>
    public class StringPair<TFirst, TSecond>
    {
        public StringPair(TFirst billID, TSecond billType) { BillID = billID; BillType = billType; }
        public TFirst BillID { get; private set; }
        public TSecond BillType { get; private set; }
    }
}

// More helper classes that the edition classes call (see Singletons.PhoneInterface.cs).
namespace Singletons
{
    internal static partial class EmptyBytes { internal static readonly byte[] Value = new byte[0]; }
    /// <summary>Runs the statement with the file's bytes as its @fs parameter.</summary>
    internal static partial class FileBytesStatement
    {
        internal static int Execute(string connectionString, string sql, byte[] data) { return SqlHelper.ExecuteNonQuery(connectionString, sql, new System.Data.SqlClient.SqlParameter("@fs", System.Data.SqlDbType.Image) { Value = data }); }
    }
}

namespace DBUtility.PhoneInterface
{
    internal static class pubFun
    {
        /// <summary>The base64 text as HTML-decoded UTF-8 text.</summary>
        internal static string GetBase64HtmlDecode(string base64, string dbName) { return System.Web.HttpUtility.HtmlDecode(System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(base64 ?? string.Empty))); }
        internal static string ConvertObject2String(object value) { return System.Convert.ToString(value); }
        internal static object MyDapperObjectPara(string table, string accountBillID, string codeList) { return new { AccountBillID = accountBillID, CodeList = codeList }; }
        internal static DataTable UserBillMaterialAndLogWork(BasePhoneInterface phone, string dbName, string userID, string accountBillID, string table, string codeList, string files) { return phone.GetImageList(dbName, phone.EditionName, accountBillID, table, userID, files); }
    }
}

namespace Singletons
{
    /// <summary>The first table of the statement's result.</summary>
    internal static partial class FirstResultTable { internal static DataTable Query(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; } }
    /// <summary>The MD5 hash of the text, as hex.</summary>
    internal static partial class SingletonHolder25
    {
        internal static string ComputeHash(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty))).Replace("-", "");
            }
        }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>A bill's id and its operator handed to a statement as its @BillID and @OperatorID parameters.</summary>
    public class StringDictionary<TFirst, TSecond>
    {
        public StringDictionary(TFirst billID, TSecond operatorID) { BillID = billID; OperatorID = operatorID; }
        public TFirst BillID { get; private set; }
        public TSecond OperatorID { get; private set; }
    }
    /// <summary>A customer id handed to a statement as its @BTypeID parameter.</summary>
    public class StringList2<T>
    {
        public StringList2(T bTypeID) { BTypeID = bTypeID; }
        public T BTypeID { get; private set; }
    }
    internal static class StringEx { internal const string NullDate = "1900-01-01"; }
    internal static class 插件名称枚举
    {
        internal enum dbo_relation_table_1cw { 否 = 0, 是 = 1 }
        internal enum dbo_relation_table_3 { 否 = 0, 是 = 1 }
    }
    internal static class AppLoadInfo { internal static string DBType { get { return SqlHelper.ConnectionString; } } }
    internal static class NetConn
    {
        /// <summary>The id of the base-data record with the type id.</summary>
        internal static int decodeCompanyId(GraspBaseData baseData, string dbName, string editionName, GraspBaseDataEnum type, string typeId) { return baseData.GraspBaseDataID(dbName, editionName, type, typeId); }
    }
    internal sealed class BaseService
    {
        internal static readonly BaseService Instance = new BaseService();
        internal DataTable ExecuteSelectSP(DbContext db, string procedure, System.Collections.Generic.IDictionary<string, object> values, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(procedure, PhoneDb.Parameters(values), transaction, commandTimeout, commandType); }
    }
    internal static class ClassLibrary
    {
        internal static class CommClass { internal static string Date_to_Standard(ref System.DateTime time, string format) { return time.ToString(format); } }
    }
    internal static class PelraVio
    {
        internal const string emptyString = "";
        internal const string EditionName = "EditionName";
    }
}

namespace Singletons
{
    internal static partial class SqlCondition
    {
        /// <summary>A condition on a table's field ("and table.field='value'").</summary>
        internal static string TableFieldEquals(BasePhoneInterface phone, string table, string field, string value) { return string.Format(" and {0}.{1}='{2}'", table, field, (value ?? "").Replace("'", "''")); }
        /// <summary>A condition on a field ("and field='value'").</summary>
        internal static string FieldEquals(BasePhoneInterface phone, string field, string value) { return string.Format(" and {0}='{1}'", field, (value ?? "").Replace("'", "''")); }
    }
    /// <summary>A context on the account set's database (the instance form of ContextFactory).</summary>
    internal static partial class ContextFactory { internal static readonly DbContextFactory Instance = new DbContextFactory(); }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        public static SendMessageDispatchModel NewSendMessageDispatchModel() { return new SendMessageDispatchModel(); }
        public void SendMessage(System.Data.DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
        /// <summary>Pushes the plan notice of a bill to the company's users.</summary>
        public void PutPlanMessage(string billID, string title, string content, string companyID, string operation, string state, string dbName, string json, string remark)
        {
            Model.Belrator_XGPushModel message = XGPush.CreateMessage();
            message.BillID = billID;
            message.Title = title;
            message.Content = content;
            message.Receiver = companyID;
            message.Operation = operation;
            message.DBName = dbName;
            message.Remark = remark;
            new XGPush().PushSingleAccount(message);
        }
        public partial class SendMessageDispatchModel
        {
            public string BillId { get; set; }
            public string BillCode { get; set; }
            public string BillStatus { get; set; }
            public string CompanyId { get; set; }
            public string MessageContent { get; set; }
            public int Messagestatus { get; set; }
            public string NotificationMsg { get; set; }
            public string isboechat { get; set; }
        }
    }
    internal static class JsonTextExtensions
    {
        internal static string ToJSON(this Model.JsonClass.PubInterModel model) { return Newtonsoft.Json.JsonConvert.SerializeObject(model); }
        internal static string ToJSON(this Model.JsonClass.GetMbImage_GetMbAuditDetail_SubmitRepealMb model) { return Newtonsoft.Json.JsonConvert.SerializeObject(model); }
        internal static bool ToBool(this object value, string description) { string text = System.Convert.ToString(value); return text == "1" || string.Equals(text, "true", System.StringComparison.OrdinalIgnoreCase); }
    }
}

namespace DBUtility
{
    public static partial class DBFactory
    {
        public static DbContext Context(string dbName) { return DbContext.Create(dbName); }
        public static void EntityBack(DbContext db) { db.Dispose(); }
        public static DbContext CreateGetDbContext(string server, string dbName) { return DbContext.Create(dbName); }
    }
    public partial class DbContext
    {
        public System.Data.DataTable SqlWithParams(string sql, object param = null, System.Data.IDbTransaction transaction = null, int? commandTimeout = null, System.Data.CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
    }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        public partial class SendMessageDispatchModel
        {
            public int SendMode { get; set; }
            public int Priority { get; set; }
            public int Category { get; set; }
            public string SysClient { get; set; }
            public string Receiver { get; set; }
            public string PhoneInterfaceProperty { get; set; }
            public string Enterprise { get; set; }
            public string TempPara { get; set; }
        }
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>The query's rows on the account set's database.</summary>
        public DataTable GetDataTableByQueryText(string sql, string dbName) { using (DbContext db = PhoneDb.Context(dbName)) { return db.ExecuteDataTable(sql); } }
    }
}

namespace Singletons
{
    internal static partial class SqlCondition
    {
        /// <summary>A condition on a table's field; a text value is quoted.</summary>
        internal static string TableFieldValue(BasePhoneInterface phone, bool isText, string table, string field, string value)
        {
            return isText ? TableFieldEquals(phone, table, field, value) : string.Format(" and {0}.{1}={2}", table, field, (value ?? "").Replace("'", "''"));
        }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>A query on an account set's database: a table's rows by condition or a full statement.</summary>
    internal static class db
    {
        internal static DbQuery Factory(string dbName, string table) { return new DbQuery(dbName); }
        internal static DbContext CreateIDbConnection(string dbName, string table) { return PhoneDb.Context(dbName); }
    }
    internal sealed class DbQuery
    {
        private readonly string dbName;
        private DbContext context;
        internal DbQuery(string dbName) { this.dbName = dbName; }
        internal DbQuery WithConnection(DbContext connection) { context = connection; return this; }
        internal DataTable FillDataTable(string sql) { using (DbContext c = context ?? PhoneDb.Context(dbName)) { return c.ExecuteDataTable(sql); } }
        internal int ExecuteNonQuery(string sql) { using (DbContext c = context ?? PhoneDb.Context(dbName)) { return c.Execute(sql); } }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The base data of the account set (the same lookups as GraspBaseData).</summary>
    public class CalmebexBaseData : GraspBaseData { }
    internal static class SqlBuild { internal static DataTable GetDataTable(string connectionString, string sql, DataTable table) { return PhoneDb.Fill(connectionString, sql, table); } }
    internal static class Erp_4YouEntities { internal static DbContext GetDbContext(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); } }
    internal static class Server { internal static IConnectionStringProvider ERPserver { get { return PhoneDb.Server; } } }
}

namespace Singletons
{
    internal static partial class PagedQuery
    {
        internal static DataTable ReturnPagedTable(DbContext db, string sql, DataTable table, System.Collections.Generic.Dictionary<string, object> options) { return ReturnPagedTable(db.ConnectionString, sql, table, options); }
    }
}

namespace Singletons
{
    internal static partial class CarLoadParameters
    {
        internal static ParameterSet5<string, string, string, string, string> Create(string latitude, string longitude, string phoneLongitude, string phoneLatitude, string inventoryTime)
        {
            return new ParameterSet5<string, string, string, string, string> { Latitude = latitude, Longitude = longitude, PhoneLongitude = phoneLongitude, PhoneLatitude = phoneLatitude, InventoryTime = inventoryTime };
        }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The positions and time handed to the car-load statement as its parameters.</summary>
    public class ParameterSet5<T1, T2, T3, T4, T5>
    {
        public T1 Latitude { get; set; }
        public T2 Longitude { get; set; }
        public T3 PhoneLongitude { get; set; }
        public T4 PhoneLatitude { get; set; }
        public T5 InventoryTime { get; set; }
    }
}

namespace Singletons
{
    /// <summary>Saves an accessory image the request carries; the result holds the saved file first.</summary>
    internal static partial class AccessoryImage { internal static object[] Save(PublicHelper helper, string image, string name, string dbName, int kind) { return helper.SaveImage(image, name, dbName); } }
}

namespace DBUtility.PhoneInterface
{
    internal static class BillIdTextExtensions
    {
        /// <summary>The comma-separated bill ids as a quoted SQL list.</summary>
        internal static string ToReplaceToString(this string ids, string companyId) { return ChSqlText.ConvertToSQLIn(ids, ",", "'"); }
    }
}

namespace Singletons
{
    internal static partial class UserOrgCodes
    {
        /// <summary>The user's branch (org) codes: the account set's procedure GetOrgCodes.</summary>
        internal static string GetOrgCodes(BasePhoneInterface phone, string dbName, string loginId) { return PhoneDb.ProcText(dbName, "GetOrgCodes", new { LoginID = loginId }); }
        /// <summary>The user's branch (org) codes after the given prefix.</summary>
        internal static string GetOrgCodes(BasePhoneInterface phone, string dbName, string loginId, string prefix) { return prefix + GetOrgCodes(phone, dbName, loginId); }
    }
    internal static partial class BillTypeAccount
    {
        /// <summary>The bill type's accessory account: the account set's procedure GetAccount.</summary>
        internal static string GetAccount(string dbName, string billType) { return PhoneDb.ProcText(dbName, "GetAccount", new { BillType = billType }); }
    }
    internal static partial class BranchNumberFormat
    {
        /// <summary>The branch's number format (the account set's procedure GetNumFormatSql).</summary>
        internal static string GetNumFormatSql(string sTypeID, string dbName) { return PhoneDb.ProcText(dbName, "GetNumFormatSql", new { STypeID = sTypeID }); }
    }
    /// <summary>The customer's price list of the goods: the account set's procedure GetPriceList.</summary>
    internal static partial class CustomerPriceList
    {
        internal static DataTable Load(BasePhoneInterface phone, string detailType, string dbName, string clientId, DataTable priceList, string priceType, string filter)
        {
            return PhoneDb.Proc(dbName, "GetPriceList", new { DetailType = detailType, ClientID = clientId, PriceType = priceType, Filter = filter });
        }
    }
}

namespace DBUtility.PhoneInterface
{
    // The statements' parameter objects of a fixed number of values (an object the obfuscator renamed
    // from an anonymous type); each value is the parameter @ItemN.
    public class gr<T1, T2, T3, T4, T5, T6>
    {
        public gr(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
    }
    public class gt<T1, T2, T3, T4, T5, T6, T7, T8>
    {
        public gt(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
    }
    public class gs<T1, T2, T3, T4, T5, T6, T7, T8, T9>
    {
        public gs(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
        public T9 Item9 { get; private set; }
    }
    public class ParameterTuple15<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>
    {
        public ParameterTuple15(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9, T10 item10, T11 item11, T12 item12, T13 item13, T14 item14, T15 item15) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9; Item10 = item10; Item11 = item11; Item12 = item12; Item13 = item13; Item14 = item14; Item15 = item15; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
        public T9 Item9 { get; private set; }
        public T10 Item10 { get; private set; }
        public T11 Item11 { get; private set; }
        public T12 Item12 { get; private set; }
        public T13 Item13 { get; private set; }
        public T14 Item14 { get; private set; }
        public T15 Item15 { get; private set; }
    }
    public class ParameterTuple16<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16>
    {
        public ParameterTuple16(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9, T10 item10, T11 item11, T12 item12, T13 item13, T14 item14, T15 item15, T16 item16) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9; Item10 = item10; Item11 = item11; Item12 = item12; Item13 = item13; Item14 = item14; Item15 = item15; Item16 = item16; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
        public T9 Item9 { get; private set; }
        public T10 Item10 { get; private set; }
        public T11 Item11 { get; private set; }
        public T12 Item12 { get; private set; }
        public T13 Item13 { get; private set; }
        public T14 Item14 { get; private set; }
        public T15 Item15 { get; private set; }
        public T16 Item16 { get; private set; }
    }
}
