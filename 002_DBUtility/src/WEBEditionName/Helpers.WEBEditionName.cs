using System;
using System.Data;
using System.Linq;

namespace DBUtility.WEBEditionName
{
    // Small string, list and statement helpers this folder's code calls by these names.
    internal static class Uttily
    {
        /// <summary>A list separated by ';' or ',' as a quoted SQL list: "a;b" gives "'a','b'".</summary>
        internal static string ConvertCondition(string values)
        {
            return string.Join(",", (values ?? "").Split(';', ',').Select(v => v.Trim().Trim('\'')).Where(v => v.Length > 0).Distinct()
                .Select(v => "'" + v.Replace("'", "''") + "'"));
        }

        /// <summary>prefix + list + suffix, or nothing for an empty list.</summary>
        internal static string ConvertCondition(string prefix, string values, string suffix)
        {
            return string.IsNullOrWhiteSpace(values) ? "" : prefix + values + suffix;
        }

        internal static string ConvertJoin(string value, string quote) { return quote + value + quote; }

        internal static string removeDuplicate(string[] values) { return string.Join(",", values.Where(v => !string.IsNullOrWhiteSpace(v)).Distinct()); }

        /// <summary>Today's date followed by a space, for a time of day to follow.</summary>
        internal static string GetToDateTime() { return DateTime.Now.ToString("yyyy-MM-dd "); }

        internal static string ConvertData(object value) { return Convert.ToDateTime(value).ToString("yyyy-MM-dd"); }
    }

    internal static class CommonFun
    {
        internal static T Converto<T>(object value) { return (T)Convert.ChangeType(value, typeof(T)); }
        internal static bool ExecSql(string dbName, string sql) { return DbHelperSQL.ExecuteSql(WebDb.ConnectionString(dbName), sql) > 0; }
    }

    internal static class CSysparm
    {
        internal static bool ISNULL(string value) { return string.IsNullOrEmpty(value); }

        /// <summary>The name of a statement variable.</summary>
        internal static string p(string name) { return "@" + name; }
    }

    internal static class CMy
    {
        /// <summary>
        /// The statement (first item) after declarations of its variables: each variable name is followed
        /// by its value; a last name without a value returns the identity the statement made.
        /// </summary>
        internal static string JO(string[] parts)
        {
            var sql = new System.Text.StringBuilder();
            int i = 1;
            for (; i + 1 < parts.Length; i += 2)
            {
                sql.Append("DECLARE ").Append(parts[i]).Append(" NVARCHAR(MAX) = N'").Append(parts[i + 1]).Append("';\n");
            }
            sql.Append(parts[0]);
            if (i < parts.Length) sql.Append("\nSELECT SCOPE_IDENTITY() AS [").Append(parts[i].TrimStart('@')).Append("];");
            return sql.ToString();
        }
    }

    internal static class ModelExpansion
    {
        internal static bool EqualsStr(string a, string b) { return string.Equals(a, b); }
        internal static bool ChecksEmpty(string value) { return string.IsNullOrWhiteSpace(value); }
    }

    internal static class SysCache { internal static DbContext CreateContext(string dbName) { return WebDb.Context(dbName); } }

    internal static class CommandDbContext
    {
        internal static DataTable CommandDataTable(DbContext db, string sql, object param = null, IDbTransaction transaction = null, int? commandTimeout = null, CommandType? commandType = null)
        {
            return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType);
        }
    }

    internal static class BasicSocket
    {
        /// <summary>The key of the configured server's connection settings.</summary>
        internal static string GetKeyString() { return ConnectionStringProvider.ConnectionStringPrefix(); }
        internal static string GetConnectionString(string key, string dbName) { return WebDb.ConnectionString(dbName); }
    }

    internal static class CommonCallMethods
    {
        internal static int CommonCallUpdateNotCheckUserCallById(string connectionString, string sql) { return DbHelperSQL.ExecuteSql(connectionString, sql); }
    }

    internal static class StringSqlExtensions
    {
        internal static bool IsNullOrEmpty(this string value) { return string.IsNullOrEmpty(value); }
        internal static bool IsNullOrWhiteSpace(this string value) { return string.IsNullOrWhiteSpace(value); }
        internal static bool IsNotNullOrEmpty(this string value) { return !string.IsNullOrEmpty(value); }
        internal static bool IfEmpty(this string value) { return string.IsNullOrEmpty(value); }
        internal static bool IfNoEmpty(this string value) { return !string.IsNullOrEmpty(value); }
        internal static string AppendToString(this string value, string more) { return value + more; }
        internal static string FormatArg(this string format, params object[] args) { return string.Format(format, args); }
        internal static object NullToDBNull(this string value) { return (object)value ?? DBNull.Value; }
        internal static int ToInt(this string value) { return WebDb.ToInt(value); }

        /// <summary>The value with its quotes doubled, cut to maxLength characters.</summary>
        internal static string PreventSQLInject(this string value, int maxLength = int.MaxValue, string fieldName = null)
        {
            if (value == null) return null;
            if (value.Length > maxLength) value = value.Substring(0, maxLength);
            return value.Replace("'", "''");
        }

        /// <summary>The statements run one after the other.</summary>
        internal static string AddMoreSQLByNext(this string sql, string next) { return string.IsNullOrEmpty(sql) ? next : sql + ";" + next; }

        /// <summary>One page of the query's rows in orderField order (page counts from 1).</summary>
        internal static string GetPagingString(this string sql, string orderField, int pageSize, int page)
        {
            return "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY " + orderField + ") AS RowNum, t.* FROM (" + sql + ") t) p WHERE p.RowNum BETWEEN "
                + ((page - 1) * pageSize + 1) + " AND " + (page * pageSize);
        }

        /// <summary>The query's rows, one column, for counting them.</summary>
        internal static string GetAllRecordCountSql(this string sql, string field) { return "SELECT t." + field + " FROM (" + sql + ") t"; }
    }

    internal static class ObjHelper
    {
        internal static bool IsEmpty(object value) { return value == null || value is DBNull || Convert.ToString(value).Trim().Length == 0; }
        internal static bool Eq(object a, object b) { return string.Equals(Convert.ToString(a), Convert.ToString(b)); }
    }

    internal static class DataFactory { internal static DbContext CreateDataAccess(string dbName) { return WebDb.Context(dbName); } }

    // The program's local SQLite files, one per account set, under App_Data, given the tables the editions read there
    // (order-zone entries, their customers and styles, the home page's table choice) where they lack them.
    internal static class Utils
    {
        internal static string GetDbPath(string dbName)
        {
            string file = System.IO.Path.Combine(SQLiteHelper.DataDirectory, dbName + ".db");
            SQLiteHelper.ExecuteNonQuery(file, LocalSchema);
            return file;
        }

        private const string LocalSchema =
            "create table if not exists topicDetails (cusID text, proID text, billType text, typeID text, sty_hookUp text, createTime text);" +
            "create table if not exists customer (cusID text, cusName text);" +
            "create table if not exists sellStyle (sty_id text, sty_orderNub text, sty_insideNub text, sty_hookUp text, sty_descrip text);" +
            "create table if not exists tableSet (sort integer, is_Show integer);";
    }

    internal static class _ObbebexByDBName
    {
        internal static string GetSQLite3MallForDB(string dbName) { return "Data Source=" + System.IO.Path.Combine(SQLiteHelper.DataDirectory, dbName + "_Mall.db"); }
    }

    /// <summary>
    /// Stand-in for the table of SQL text by number: its data is not in the first commit, so each
    /// entry's text is its number. It decodes nothing.
    /// </summary>
    internal sealed class WEBSqlNameFactory
    {
        internal sealed class SqlEntry { internal string SqlContent; }
        internal static WEBSqlNameFactory GetInstance() { return new WEBSqlNameFactory(); }
        internal SqlEntry V5GetAgent(int key) { return new SqlEntry { SqlContent = key.ToString() }; }
    }

    internal static class Com
    {
        /// <summary>Stand-in for the table of status messages by key: the key comes back unchanged.</summary>
        internal static string GetStatu_String(string key) { return key; }
        internal static string GetCNLForDTFI() { return "yyyy-MM-dd HH:mm:ss"; }
    }

    internal static class ConvertUtil
    {
        internal static bool ObjectToBoolean(object value) { bool result; string text = Convert.ToString(value); return bool.TryParse(text, out result) ? result : text == "1"; }
    }

    internal static class StringUtils { internal static string GetDbString(object value) { return value == null || value is DBNull ? "" : Convert.ToString(value); } }
    internal static class ConvertFactory { internal static object ToDbNull(string value) { return string.IsNullOrEmpty(value) ? (object)DBNull.Value : value; } }
    internal static class DataTableToUpDate { internal static int ToInt32(object value) { return Convert.ToInt32(value); } }
    internal static class EmptyEntity { internal static DataTable DataTable() { return new DataTable(); } }
    internal static class EnumHelper { internal static string GetDescription(string value) { return value; } }
    internal static class DateTimeHelper { internal const string formatDateTime = "yyyy-MM-dd HH:mm:ss"; }

    internal static class CommonMethod
    {
        /// <summary>"[table.]field IN ('a','b')" for a comma-separated value, after " AND " when withAnd; empty for no value.</summary>
        internal static string GetWhere(BaseWEBEditionName edition, bool withAnd, string table, string field, string values)
        {
            string list = Uttily.ConvertCondition((values ?? "").Replace(';', ','));
            if (list.Length == 0) return "";
            return (withAnd ? " AND " : " ") + (string.IsNullOrEmpty(table) ? "" : table + ".") + field + " IN (" + list + ")";
        }
    }

    internal static partial class DBUtilityHelper
    {
        /// <summary>Runs a statement (it names its database itself) on the configured server.</summary>
        internal static DataTable QueryDataBySql(string sql, CommandType commandType)
        {
            using (DbContext db = WebDb.Context(ConnectionStringProvider.MasterDb)) { return db.ExecuteDataTable(sql, null, null, null, commandType); }
        }
    }

    internal static partial class PubClass
    {
        /// <summary>The configured server's connection string, for a DbHelperSQL bound to one of its databases.</summary>
        internal static string ConnectionString { get { return WebDb.ConnectionString(ConnectionStringProvider.MasterDb); } }

        private static readonly int[] starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>The first letters of the pinyin of Chinese text (GB2312 code ranges); other characters stay.</summary>
        internal static string GetSpellCode(string text)
        {
            var sb = new System.Text.StringBuilder();
            var gb = System.Text.Encoding.GetEncoding("GB2312");
            foreach (char c in text ?? "")
            {
                byte[] b = gb.GetBytes(c.ToString());
                int code = b.Length == 2 ? b[0] * 256 + b[1] : 0;
                int i = starts.Length - 1;
                while (i >= 0 && code < starts[i]) i--;
                sb.Append(code >= starts[0] && code < 55290 && i < letters.Length ? letters[i] : c);
            }
            return sb.ToString();
        }
    }

    internal static partial class SystemCommon { internal static string GetNameSpell(string text) { return PubClass.GetSpellCode(text); } }
}
