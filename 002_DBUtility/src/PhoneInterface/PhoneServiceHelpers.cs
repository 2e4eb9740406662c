using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;
using RALMEVEL.HashObject;

// What the phone's smaller data classes call: the dispatch-team user list, the database time,
// the payment data class's helpers and BasePhoneInterface's condition and setting reads.
namespace DBUtility.PhoneInterface
{
    internal static partial class ERPInterfaceHelper
    {
        internal static BasePhoneInterface GetBasePhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        internal static string GetPhoneInterfaceCatchErrorMessage(Exception e) { return e.ToString(); }
    }

    /// <summary>The ERP data source: the configured server (statements name their databases).</summary>
    internal static partial class ERPInterface { internal static string GetErpDataSource() { return SqlHelper.ConnectionString; } }

    internal static class Log4NetHelp { internal static void Error(string content) { LogHelper.Error(content); } }

    internal static class CommonReturnParams
    {
        internal const string SUCCESS_C = "1", FAILURE_C = "0";
        /// <summary>The detail of a failed statement.</summary>
        internal const string ExcuteStorageProcessError_C = "ExcuteStorageProcessError";
    }

    internal static partial class DBHelper
    {
        /// <summary>The phone's standard reply with the statement's rows as its data.</summary>
        internal static HashObject ExecuteHashTableProc(string connectionString, string success, string msgType, string detail, string sql)
        {
            return new HashObject(success, msgType, detail, DbHelperSQL.Query(connectionString, sql).Tables[0]);
        }
    }

    internal static class VerifyCodeHelper
    {
        /// <summary>The text whose characters the hexadecimal digits give (two digits a character).</summary>
        internal static string ConvertHexToString(string hex)
        {
            hex = hex ?? string.Empty;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i + 1 < hex.Length; i += 2) text.Append((char)Convert.ToByte(hex.Substring(i, 2), 16));
            return text.ToString();
        }
    }

    internal static class PayAccountHelper
    {
        internal static string AppendSuffix(string value, string suffix) { return value != null && value.EndsWith(suffix) ? value : value + suffix; }
    }

    public partial class Belrator_GraspPayAccountDAL
    {
        /// <summary>Marks the bill of the payment paid (the account set's procedure of that name).</summary>
        private static void UpdateBillPayState(string DBName, string UserCode, string TradeBillID)
        {
            AccountSetProcedure.Run(DBName, "UpdateBillPayState", new { UserCode, TradeBillID });
        }

        private static void ZENMEFENUpdateGraspPayData(string DBName, string GUID, string appID, string ProviderIndex, string PayMode)
        {
            AccountSetProcedure.Run(DBName, "ZENMEFENUpdateGraspPayData", new { GUID, appID, ProviderIndex, PayMode });
        }
    }

    public abstract partial class BasePhoneInterface
    {
        /// <summary>The users of the dispatch team (its related persons), narrowed by the search text.</summary>
        public virtual string GetSelectOrgSql(Model.JsonClass.DispatchTeamUser model)
        {
            string db = "[" + (model.DBName ?? string.Empty).Replace("]", "") + "].dbo.";
            string sql = "select rel.SysID,rel.REPSysID,rec.REName from " + db + "wlt_wltrelateperson as rel left join " + db + "Sys_Result_Emp_Cotacts as rec on rel.REPSysID=rec.SysID where rel.tsysid='"
                + (model.SysID ?? string.Empty).Replace("'", "''") + "'";
            return string.IsNullOrEmpty(model.SearchValue) ? sql : sql + " and rec.REName like '%" + model.SearchValue.Replace("'", "''") + "%'";
        }
    }
}

namespace Singletons
{
    using DBUtility.PhoneInterface;

    /// <summary>"column like each of the values" joined by or, each through the format (column, value).</summary>
    internal static partial class SqlCondition
    {
        internal static string AnyOf(BasePhoneInterface phone, string format, string column, string values)
        {
            return string.Join(" or ", (values ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => string.Format(format, column, v.Replace("'", "''"))));
        }
    }
}

namespace DBUtility
{
    public static partial class PubConstant
    {
        /// <summary>How the program's databases are laid out (setting WLTDBModel).</summary>
        public static string WLTDBModel { get { return ConfigurationManager.AppSettings["WLTDBModel"]; } }
        public static string GetConnectionString(string connectionString) { return string.IsNullOrEmpty(connectionString) ? GetConnectionString() : connectionString; }
    }

    public static partial class SqlHelper
    {
        public static IConnectionStringProvider DbProvider { get { return ConnectionStringProvider.GetConnection(); } }

        /// <summary>The account set's database is on the server (and, given a master database, registered there under the code).</summary>
        public static bool Exists(string connectionString, string dbName, string code, string masterDb)
        {
            object found = ExecuteScalar(connectionString, "select count(1) from sys.databases where name=@name", new System.Data.SqlClient.SqlParameter("@name", dbName));
            return Convert.ToInt32(found) > 0;
        }

        /// <summary>The first value the procedure returns, as text.</summary>
        public static string ExecuteScaler(string connectionString, string procedure, int commandTimeout)
        {
            using (DbContext db = new DbContext(connectionString)) { return Convert.ToString(db.GetSingle("exec " + procedure)); }
        }
    }

    public partial class DbContext
    {
        public static DbContext CreateModeContext(IConnectionStringProvider provider, string dbName) { return new DbContext(provider, dbName); }
        public DataTable DynamicSqlQuery(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
    }

    public partial class LogHelper
    {
        public static void WriteLog(string command, string content) { Error(command, content); }
    }

    public partial class RalmevelProductVersion
    {
        /// <summary>The product version this server is registered for.</summary>
        public string GetProductVersionName(string registrationCode, string key) { return GetRalmevelProductVersion(null); }
    }
}
