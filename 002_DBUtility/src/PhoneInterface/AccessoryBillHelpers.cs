using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

// What AccessoryBillPhoneInterface calls: bill-audit logging and procedures, the company and
// product-category scope conditions of its reports, and the table/model conversions.
namespace DBUtility.PhoneInterface
{
    public enum AllBillClass { 发票审核 = 1 }

    internal static class TraceLog { internal static void WriteLog(string content) { LogHelper.Error(content); } }

    internal static class DateTimeHelper
    {
        internal static string DateD10ToD8(ref DateTime value, string format) { return value.ToString(format); }
    }

    /// <summary>The account set's database connection string.</summary>
    internal static class CMBO_196 { internal static string CommandSqlProvider(string dbName) { return PublicHelper.sConn(dbName); } }

    internal static class DBOperation
    {
        internal static bool ExecNoQuery(string connectionString, string procedure, IDataParameter[] parameters)
        {
            SqlHelper.ExecuteNonQuery(connectionString, CommandType.StoredProcedure, procedure, parameters.Cast<SqlParameter>().ToArray());
            return true;
        }
    }

    /// <summary>A context on a database of the server the connection settings name.</summary>
    internal sealed class MsSqlContext : DbContext
    {
        internal MsSqlContext(IConnectionStringProvider provider, string dbName) : base(provider, dbName) { }
    }

    internal static class ConfigHelper { internal static IConnectionStringProvider GetConnectionString() { return ConnectionStringProvider.GetConnection(); } }

    public partial class SubmitBill
    {
        /// <summary>Why the bill may not be reversed (empty when it may), from the account set's check.</summary>
        public string BillCheckMessage(string DbName, string LoginID, AllBillClass billClass, string nBillID, string EditionName)
        {
            return AccountSetProcedure.FirstCell(AccountSetProcedure.Run(DbName, "BillCheckMessage", new { LoginID, BillClass = (int)billClass, nBillID, EditionName }));
        }
    }

    public abstract partial class BasePhoneInterface
    {
        /// <summary>The table's rows as models: each public settable property takes the column of its name.</summary>
        public static IEnumerable<T> GetModelFromDB<T>(DataTable table) where T : new()
        {
            var properties = typeof(T).GetProperties().Where(p => p.CanWrite && table.Columns.Contains(p.Name)).ToList();
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (var p in properties)
                {
                    object value = row[p.Name];
                    if (value == DBNull.Value) continue;
                    Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(item, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
                }
                yield return item;
            }
        }
    }

    internal partial class AccessoryBillPhoneInterface
    {
        private static string Sql(string value) { return (value ?? string.Empty).Replace("'", "''"); }
        private static DataTable CompanyQuery(string companyGuid, string sql, object param)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), companyGuid)) { return db.ExecuteDataTable(sql, param); }
        }

        /// <summary>The report's show fields of the bill kind: the request's main condition on bills of that kind.</summary>
        private static string GetSaleTotalShowField(BasePhoneInterface phone, string billKind, string mainWhere)
        {
            return string.IsNullOrEmpty(mainWhere) ? string.Empty : " and " + mainWhere;
        }

        /// <summary>"column in (values)" joined by the conjunction; quoted values when asked.</summary>
        private static string GetInStr(bool quoted, string column, string conjunction, string values)
        {
            IEnumerable<string> items = (values ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => quoted ? "'" + Sql(v.Trim()) + "'" : v.Trim());
            return string.Format(" {0} {1} in ({2})", conjunction, column, string.Join(",", items));
        }

        /// <summary>The company scope of the stock reports: all (1=1) without a company, none (1=2) for an unknown one, else its condition.</summary>
        private static string KcywheresToWhere(string companyGuid)
        {
            if (string.IsNullOrEmpty(companyGuid)) return "1=1";
            return CompanyQuery(companyGuid, "select 1 from Company where CompanyGUID=@companyGuid", new { companyGuid }).Rows.Count == 0 ? "1=2" : "c.CompanyGUID='" + Sql(companyGuid) + "'";
        }

        /// <summary>The company group scope: the groups the company belongs to.</summary>
        private static string KcywheresToWhere4(string companyGuid)
        {
            return string.IsNullOrEmpty(companyGuid) ? string.Empty : "cp.CGroupGUID in (select CGroupGUID from CompanyGroupDetail where CompanyGUID='" + Sql(companyGuid) + "')";
        }

        /// <summary>The product categories the user may see, quoted and separated by commas.</summary>
        private static string GetStoreProcPTypeCatIds(string companyGuid, string userGuid)
        {
            DataTable dt = CompanyQuery(companyGuid, "select PTypeCat from UserPTypeCat where UserGUID=@userGuid", new { userGuid });
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => "'" + Sql(Convert.ToString(r[0])) + "'"));
        }

        /// <summary>The stores of the user: its company, or the company groups it manages.</summary>
        private static string GetStoreWhere(string companyGuid, string companyColumn, string groupColumn, string userGuid)
        {
            return string.Format(" and ({0}='{1}' or {2} in (select CGroupGUID from UserCompanyGroup where UserGUID='{3}'))", companyColumn, Sql(companyGuid), groupColumn, Sql(userGuid));
        }
    }
}

namespace DBUtility
{
    public static partial class SqlHelper
    {
        /// <summary>Fills the table with the statement's rows and hands it back.</summary>
        public static DataTable Query(string connectionString, string sql, DataTable table)
        {
            using (SqlDataAdapter adapter = new SqlDataAdapter(sql, connectionString)) { adapter.Fill(table); }
            return table;
        }
    }

    public partial class DbContext
    {
        public DataTable[] GetProcToDataTableArr(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataSet(sql, param, transaction, commandTimeout, commandType).Tables.Cast<DataTable>().ToArray();
        }
        public DataTable GetProcToDataTable(string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType);
        }
    }
}
