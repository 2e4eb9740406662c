using System;
using System.Data;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    // Data-access and SQL-building helpers the editions call on the base.
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>The configured server's connection settings, for a database name to follow.</summary>
        protected IConnectionStringProvider GetDbLink() { return ConnectionStringProvider.GetConnection(); }

        protected DbContext GetDbContext(string DBName) { return new DbContext(GetDbLink(), DBName); }

        protected IConnectionStringProvider GetConnectString { get { return GetDbLink(); } }

        protected IConnectionStringProvider CreateOledbConnection() { return GetDbLink(); }

        protected DbContext GetDbName(string DBName) { return GetDbContext(DBName); }

        protected DbContext GetDBContext(string DBName) { return GetDbContext(DBName); }

        protected DataSet D_GetDataSet(DbContext db, string sql) { return db.ExecuteDataSet(sql); }

        protected DataTable D_GetData(DbContext db, string sql) { return db.ExecuteDataTable(sql); }

        protected DataTable[] D_GetDataTables(DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null)
        {
            return db.ExecuteDataSet(sql, param, transaction, commandTimeout).Tables.Cast<DataTable>().ToArray();
        }

        /// <summary>The first column of the first row, or null when there is none.</summary>
        protected object D_GetFistRowColumnValue(DbContext db, string sql) { return db.GetSingle(sql); }

        /// <summary>A comma-separated list as a quoted SQL list: "a,b" gives "'a','b'".</summary>
        protected string ToInList(string values) { return Uttily.ConvertCondition(values); }

        /// <summary>A command timeout in seconds from its setting; none when the setting is empty or not a number.</summary>
        protected int? ToCommandTimeout(string seconds) { int value; return int.TryParse(seconds, out value) ? value : (int?)null; }

        /// <summary>The result of a save as JSON: its message and, when given, its data.</summary>
        protected string JsonHandle(string msg, object data = null) { return Newtonsoft.Json.JsonConvert.SerializeObject(new { msg, data }); }

        private static string EscapeLiteral(string value) { return value == null ? string.Empty : value.Replace("'", "''"); }

        /// <summary>A new key of 20 characters.</summary>
        protected string GetGUID_20() { return Guid.NewGuid().ToString("N").Substring(0, 20); }

        /// <summary>A new bill number from the current time, to the millisecond.</summary>
        protected string CreateNumberOrder() { return DateTime.Now.ToString("yyyyMMddHHmmssfff"); }

        /// <summary>
        /// Stand-in for the table of SQL fragments by module code: its data is not in the first
        /// commit, so the code comes back unchanged. It decodes nothing.
        /// </summary>
        protected string GetSQLFromModuleCode(string moduleCode) { return moduleCode; }

        protected string GetSQLFromModuleCode(string moduleCode, params object[] args) { return string.Format(GetSQLFromModuleCode(moduleCode), args); }

        /// <summary>"field IN ('a','b')" for a comma-separated list, after " AND " when withAnd; empty for no value.</summary>
        protected string BuildConditionSql(bool withAnd, string field, string values)
        {
            string[] items = (values ?? "").Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToArray();
            if (items.Length == 0) return "";
            return (withAnd ? " AND " : " ") + field + " IN (" + string.Join(",", items.Select(v => "'" + v.Replace("'", "''") + "'")) + ")";
        }

        protected string GetInWhereSql(bool withAnd, string field, string values) { return BuildConditionSql(withAnd, field, values); }

        /// <summary>"(f1 LIKE '%v%' OR f2 LIKE '%v%')" over the comma-separated fields, after " AND " when withAnd.</summary>
        protected string GetLikeSql(bool withAnd, string fields, string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return "";
            string pattern = "'%" + value.Trim().Replace("'", "''") + "%'";
            return (withAnd ? " AND " : " ") + "(" + string.Join(" OR ", fields.Split(',').Select(f => f.Trim() + " LIKE " + pattern)) + ")";
        }

        protected string GetSql(bool withAnd, string field, string values) { return BuildConditionSql(withAnd, field, values); }

        protected string BasicSqlToSearchValueRangSql(bool withAnd, string field, string values) { return BuildConditionSql(withAnd, field, values); }

        /// <summary>A date filter: "begin,end" gives the days from begin through end, one date that day only.</summary>
        protected string BuildDateCondition(bool withAnd, string field, string dates)
        {
            string[] parts = (dates ?? "").Split(',').Select(v => v.Trim().Replace("'", "''")).Where(v => v.Length > 0).ToArray();
            if (parts.Length == 0) return "";
            string begin = parts[0], end = parts[parts.Length - 1];
            return (withAnd ? " AND " : " ") + "CONVERT(date, " + field + ") BETWEEN '" + begin + "' AND '" + end + "'";
        }
    }
}
