using System.Data;
using Singletons;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>Base members the edition classes call under these names.</summary>
    public abstract partial class BasePhoneInterface
    {
        /// <summary>The account set's database the request names.</summary>
        public string GetPhoneInterfaceProperty(PubInterModel model) { return model.DbName; }
        public IConnectionStringProvider GetConnectionString() { return ConnectionStringProvider.GetConnection(); }

        // The user's view of a table (the data-permission condition), under the names the editions use.
        public string GetProcPartitionTime(string dbName, string table, string field, string loginId) { return EmptyHolder138.GetViewSql(this, dbName, table, field, loginId); }
        public string BannerMoney(string dbName, string table, string field, string loginId) { return EmptyHolder138.GetViewSql(this, dbName, table, field, loginId); }
        public string convertersql(string dbName, string table, string field, string loginId) { return EmptyHolder138.GetViewSql(this, dbName, table, field, loginId); }
        public string GetKCYeChangeSql(string dbName, string table, string field, string loginId) { return EmptyHolder138.GetViewSql(this, dbName, table, field, loginId); }
        public static string GetCalculateItemCodeFormula(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return EmptyHolder138.GetViewSql(phone, dbName, table, field, loginId); }

        // Statements on a context the caller opens; the context is closed after the statement.
        public DataSet ExecuteDataSet(DbContext db, string sql) { using (db) { return db.ExecuteDataSet(sql); } }
        public DataTable ExecuteProcedure(DbContext db, string procedure, IDataParameter[] parameters, DataTable table)
        {
            System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();
            foreach (IDataParameter parameter in parameters) values[parameter.ParameterName] = parameter.Value;
            using (db) { table.Load(db.ExecuteReader(procedure, PhoneDb.Parameters(values), commandType: CommandType.StoredProcedure)); }
            return table;
        }
        /// <summary>The report procedure the request names, run on its account set for its user.</summary>
        public static DataTable GetDblistSQLite_(BasePhoneInterface phone, GetStockReportRootObject model, ref string text, ref string key)
        {
            using (DbContext db = PhoneDb.Context(model.DbName)) { return db.ExecuteDataTable(model.Sql.Trim(), new { LoginID = model.LoginID }, commandType: CommandType.StoredProcedure); }
        }
        public decimal FormatMoey(string value) { decimal result; return decimal.TryParse(value, out result) ? result : 0; }
        public string FornatResult(ref decimal value) { return value.ToString("0.00"); }

        // Contexts and settings of the account set.
        public string GetVisitTimeSpace(string dbName, string name) { return AccountSetting.Get(dbName, name); }
        public IConnectionStringProvider GetConnectString(string name) { return ConnectionStringProvider.GetConnection(); }
        public DbContext CreateContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public DbContext PubLogicConnection(PubInterModel model) { return PhoneDb.Context(model.DbName); }
        public DbContext NewMsqlHelp(string dbName) { return PhoneDb.Context(dbName); }
        public string GetDBConnParam(string dbName) { return PhoneDb.ConnectionString(dbName); }
        /// <summary>The statement for SQL Server: the dialect marks and placeholders of other databases removed.</summary>
        public string ConvertSql(string sql) { return sql.Replace("/*dialect*/", "").Replace("{=Table}", " ").Replace("{=PLSQL}", "").Replace("{=Server}.", ""); }

        // Small text and value helpers of the editions.
        public string Appender(string[] parts) { return string.Concat(parts); }
        public string ISNull(string value, string fallback) { return string.IsNullOrEmpty(value) ? fallback : value; }
        public bool strEqual(string a, string b) { return string.Equals(a, b); }
        public DbContext sqlContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public string AgentID(PubInterModel model) { return model.DbName; }
        public string GetSystemSetting(string dbName, string name) { return AccountSetting.Get(dbName, name); }

        // The channel's (account set's) database, connection and settings.
        public string _GetErpDB(string dbName) { return dbName; }
        public string _GetErpConnString(string dbName) { return PhoneDb.ConnectionString(dbName); }
        public string GetConfigValue(string dbName, string name) { return AccountSetting.Get(dbName, name); }
        public string GetFileDbName(string dbName) { return dbName; }
        /// <summary>"and column in ('a','b')" for the comma-separated values; nothing when there are none.</summary>
        public string GetInWhere(string column, string values)
        {
            if (string.IsNullOrEmpty(values)) return string.Empty;
            return " and " + column + " in (" + ChSqlText.ConvertToSQLIn(values, ",", "'") + ")";
        }

        /// <summary>The approved-bill check of the other machines: the account set's procedure of the member's name.</summary>
        public virtual DataTable GetApproved(GetApprovedRootObject model) { return FirstTable(RunProcedure(model.DbName, "GetApproved", model)); }

        // The goods/customer tag statements of the barcode members (hidden SQL text: each returns its own name).
        protected const string reductupdate = "reductupdate";
        protected const string reduceaddsInfo = "reduceaddsInfo";
        protected const string reductionpType = "reductionpType";
        protected const string addpType = "addpType";
        protected const string updatepTypeTag = "updatepTypeTag";
        protected const string updatebTypeTag = "updatebTypeTag";
        public System.Collections.Generic.List<string> CreateTemplist() { return new System.Collections.Generic.List<string>(); }
        /// <summary>The project (edition) the batch is saved for.</summary>
        public string SetCallingProject() { return EditionName; }
    }
}

namespace Singletons
{
    internal static partial class EmptyHolder138
    {
        internal static string GetWhereByRecCodes(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return GetViewSql(phone, dbName, table, field, loginId); }
        internal static string GetTableSql(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return GetViewSql(phone, dbName, table, field, loginId); }
        internal static string BuildCondition(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return GetViewSql(phone, dbName, table, field, loginId); }
        internal static string BuildWhere(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return GetViewSql(phone, dbName, table, field, loginId); }
        internal static string GetDataAuthSQL(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return GetViewSql(phone, dbName, table, field, loginId); }
        internal static string Build(BasePhoneInterface phone, string dbName, string table, string field, string loginId) { return GetViewSql(phone, dbName, table, field, loginId); }
    }
}
