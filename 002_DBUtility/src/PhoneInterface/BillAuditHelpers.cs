using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using Dapper;

// What the bill-audit classes (BillAuditService, BillAuditService2, BillAuditService3) call: the
// account set's un-audit and attachment procedures, their parameters and commands, and the
// connection and value helpers around them. A call "proc|@a=1|@b=2" is the procedure with those
// parameters.
namespace DBUtility.PhoneInterface
{
    internal enum AuditOpt { UnAuditing }

    internal static class AppUtil { internal static SqlParameter CreateParam(string name, object value) { return new SqlParameter(name, value ?? DBNull.Value); } }
    internal static class DapperConnection { internal static DbContext CreateContext(string dbName) { return new DbContext(ConnectionStringProvider.GetConnection(), dbName); } }
    internal static class DbConvert { internal static int ToInt32(object value) { int result; return int.TryParse(Convert.ToString(value), out result) ? result : 0; } }
    internal static class DefaultNum { internal const int ZeroValue = 0; }
    internal static class DateTimeFormat { internal const string Default = "yyyy-MM-dd HH:mm:ss"; }
    internal static class FormatUtils { internal static string DateTimeToString(DateTime value, string format) { return value.ToString(format); } }
    internal static class ASPUtility3 { internal static string DateTimeToStrUS(ref DateTime value, string format) { return value.ToString(format, CultureInfo.GetCultureInfo("en-US")); } }

    /// <summary>Bill type codes of the purchase plugins (each the code itself).</summary>
    internal static class UPSystemPluginsConstant
    {
        internal const string S_BillType_CGBJ = "CGBJ", S_BillType_CGJHD = "CGJHD", S_BillType_CGCJ = "CGCJ", S_BillType_CGDD = "CGDD";
    }

    /// <summary>The attachment procedures (each named by its member).</summary>
    internal static class CoreGlobalDapperSqlUspApi
    {
        internal const string uspApi_void_AppendInsertAttachmentByAccountingNumberID = "uspApi_void_AppendInsertAttachmentByAccountingNumberID";
        internal const string uspApi_ds_GetAttachmentByAccountingNumberID = "uspApi_ds_GetAttachmentByAccountingNumberID";
    }

    /// <summary>A text, or the default when it is empty.</summary>
    internal static class DapperConsoleMigration_1 { internal static class CmConvert { internal static string ToString(string value, string defaultValue) { return string.IsNullOrEmpty(value) ? defaultValue : value; } } }
    internal static class KWDbCommon { internal static class CmConvert { internal static string ToString(string value) { return value ?? string.Empty; } } }

    internal static class Mapper
    {
        internal static class AutoMapper
        {
            internal static object ToDbParameters(string BillType, string AccountingNumberID, string AttachmentLocation) { return new { BillType, AccountingNumberID, AttachmentLocation }; }
        }
    }

    /// <summary>The connection string of a database of the edition's server.</summary>
    internal static class SQLDbHandle { internal static string DbConn(string dbName) { return PublicHelper.sConn(dbName); } }
    internal static class SQlDbStringHander { internal static string C_String(string editionName, string connectionString) { return connectionString; } }

    internal static class CMInterfaceClass
    {
        internal static class TSQLStringPlugin
        {
            /// <summary>"EXEC proc" and its "@name=value" parts joined by commas (parts without a value left out).</summary>
            internal static string GetConstracyBillDetailExcuteCommand(string[] parts, bool withOutput)
            {
                return parts[0] + " " + string.Join(",", parts.Skip(1).Where(p => withOutput || !p.EndsWith("=")));
            }
        }
    }

    internal static class CMWS
    {
        /// <summary>Why the ERP refuses the un-audit (empty when it accepts), from its CMOtherUnAuditing.</summary>
        internal static string OtherUnAuditReturnMessage(SubmitBill submit, string DbName, string LoginID, string UserGuid, string nBillID, string EditionName)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "CMOtherUnAuditing", new { LoginID, UserGuid, nBillID, EditionName }));
        }
    }

    internal static class CMParam
    {
        internal sealed class EditionParameters { internal string ZTCode; }
        internal static EditionParameters EditionParameter() { return new EditionParameters { ZTCode = System.Configuration.ConfigurationManager.AppSettings["ZTCode"] }; }
    }

    internal static class CmUn
    {
        /// <summary>Why the ERP refuses the un-audit (empty when it accepts), from its CMUnAuditing.</summary>
        internal static string CMUnAuditing(CMParam.EditionParameters edition, string DbName, string LoginID, string option, string nBillID, string EditionName)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "CMUnAuditing", new { edition.ZTCode, LoginID, Option = option, nBillID, EditionName }));
        }
    }

    internal sealed class AuditConstants
    {
        internal string spSuperAD = "spSuperAD";
        internal int ZeroValue = 0;
    }
    internal static class Constants { internal static readonly AuditConstants Default = new AuditConstants(); }

    internal static class CMCommandExtensions
    {
        /// <summary>"proc|@a=1|@b=2" as "exec proc @a=1,@b=2".</summary>
        internal static string ToCMCommand(this string command)
        {
            string[] parts = command.Split('|');
            return "exec " + parts[0] + " " + string.Join(",", parts.Skip(1).Where(p => p.Length > 0));
        }
    }

    public partial class SubmitBill
    {
        /// <summary>The ERP's approval of the bill is still pending (its message; empty when approved).</summary>
        public string CheckIsPushU9(string DbName, string LoginID, string BillType, string nBillID, string EditionName)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "CheckIsPushU9", new { LoginID, BillType, nBillID, EditionName }));
        }
    }

    internal partial class AccessoryBillPhoneInterface
    {
        public partial class AuditDetail
        {
            /// <summary>A row of the audit-right query: the right's name and its value.</summary>
            public string ParameterName { get; set; }
            public string ParameterValue { get; set; }
        }
    }

    internal partial class BillAuditService
    {
        /// <summary>The bill type the source's attachments are stored under.</summary>
        private static string GetUpdateBillType(string cSource, string DbName)
        {
            string type = AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "GetUpdateBillType", new { cSource }));
            return string.IsNullOrEmpty(type) ? cSource : type;
        }

        /// <summary>The fallback node name: the source type itself.</summary>
        private static string GetWorkFlowNoteExpLog(string DbName, string cSource) { return cSource; }

        private static DataTable GetAccessoryResult(string DbName, string AuditResult, string OperatorId, string cSource, string nBillID, string fileNames)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(DbName, "GetAccessoryResult", new { AuditResult, OperatorId, cSource, nBillID, fileNames }));
        }
    }

    internal partial class BillAuditService2
    {
        private static SubmitBill GetSubmitBill() { return new SubmitBill(); }
        private static string GetACK_OK() { return "操作成功"; }

        private static DataTable P_GetSubmittedBillMenu_Request(string Module, string LoginID, string Id, string BillType, string AttachmentLocation, string MenuId)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(Module, "P_GetSubmittedBillMenu_Request", new { LoginID, Id, BillType, AttachmentLocation, MenuId }));
        }
    }

    internal partial class BillAuditService3
    {
        /// <summary>The attachment kind of the bill type (image or video).</summary>
        private static string GetEditBillAccessoryOperation(string BillType, string DbName)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "GetEditBillAccessoryOperation", new { BillType }));
        }

        private static string GetEditBillAccessoryCommand(string operation, string BillNumberId, string OperatorId)
        {
            return ("cmd15730|@Operation=" + operation + "|@nBillID=" + BillNumberId + "|@OperatorId=" + OperatorId).ToCMCommand();
        }

        /// <summary>The file-name prefix of the bill type's attachments.</summary>
        private static string GetEditBillAccessoryCommand(string DbName, string BillType)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "GetEditBillAccessoryCommand", new { BillType }));
        }

        private static DataTable EditionAccessoryDemos(string DbName, string OtherNumberId, string BillNumberId, string operation, string OperatorId, string fileNames)
        {
            return AccountSetProcedure.First(AccountSetProcedure.Run(DbName, "EditionAccessoryDemos", new { OtherNumberId, BillNumberId, operation, OperatorId, fileNames }));
        }
    }
}


namespace DBUtility
{
    public static partial class CMAPIHelper
    {
        /// <summary>The program's user of the ERP calls (setting UserGuid).</summary>
        public static class SysUtil { public static string UserGuid { get { return System.Configuration.ConfigurationManager.AppSettings["UserGuid"]; } } }
    }

    public static partial class SqlHelper
    {
        /// <summary>Parameters given as name, value, name, value ...</summary>
        public static IDataParameter[] CreateParams(params object[] pairs)
        {
            List<IDataParameter> parameters = new List<IDataParameter>();
            for (int i = 0; i + 1 < pairs.Length; i += 2) parameters.Add(new SqlParameter((string)pairs[i], pairs[i + 1] ?? DBNull.Value));
            return parameters.ToArray();
        }

        public static int ExecuteProcedure(string connectionString, string procedure, IDataParameter[] parameters)
        {
            return ExecuteNonQuery(connectionString, CommandType.StoredProcedure, procedure, parameters.Cast<SqlParameter>().ToArray());
        }

        /// <summary>Runs the procedure; false when the server refuses it (no right to run it).</summary>
        public static bool HasAuthExecuteNonQuery(string connectionString, string procedure, IDataParameter[] parameters)
        {
            try { ExecuteProcedure(connectionString, procedure, parameters); return true; }
            catch (SqlException ex) { LogHelper.Error(procedure, ex.Message); return false; }
        }

        public static string LocalConnectionString(string dbName) { return PublicHelper.sConn(dbName); }
        public static DataTable FillDataTable(string dbName, string sql) { return ExecuteDataTable(PublicHelper.sConn(dbName), sql); }

        private static SqlParameter[] RowParameters(IDictionary<string, object> row) { return row.Select(kv => new SqlParameter("@" + kv.Key, kv.Value ?? DBNull.Value)).ToArray(); }

        public static bool InsertData(string connectionString, string table, IDictionary<string, object> row)
        {
            string sql = "insert into [" + table + "] ([" + string.Join("],[", row.Keys) + "]) values (@" + string.Join(",@", row.Keys) + ")";
            return ExecuteNonQuery(connectionString, sql, RowParameters(row)) > 0;
        }
        public static bool ModifyWithReturn(string connectionString, string table, IDictionary<string, object> row) { return InsertData(connectionString, table, row); }

        public static int UpdateImage(string connectionString, string sql, byte[] image)
        {
            return ExecuteNonQuery(connectionString, sql, new SqlParameter("@Picture", SqlDbType.Image) { Value = image });
        }

        /// <summary>The call ("proc|@a=1|...") with the image as its @fs parameter.</summary>
        public static int ExecuteSqlInsertImg(string connectionString, string command, byte[] image)
        {
            return ExecuteNonQuery(connectionString, PhoneInterface.CMCommandExtensions.ToCMCommand(command) + ",@fs=@fs", new SqlParameter("@fs", SqlDbType.Image) { Value = image });
        }

        /// <summary>The statement's rows as models on the configured server; an error is logged under the message and gives none.</summary>
        public static IEnumerable<T> ExecuteSqlCallResult<T>(string sql, string errorMessage, object constants, bool buffered)
        {
            try
            {
                using (DbContext db = new DbContext(ConnectionString)) { return db.Query<T>(sql, null, null, buffered).ToList(); }
            }
            catch (SqlException ex) { LogHelper.Error(errorMessage, ex.Message); return new List<T>(); }
        }
    }

    public partial class DbContext
    {
        /// <summary>The default of a single value read.</summary>
        public const int Entity = 0;
        public DataTable FillDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
    }
}
