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
