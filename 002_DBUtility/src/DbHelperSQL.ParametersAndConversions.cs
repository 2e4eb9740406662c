using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    // The web editions' base names: a helper on the configured server, statements with parameters, small conversions.
    public partial class DbHelperSQL
    {
        public DbHelperSQL(IConnectionStringProvider provider, string dbName) : this(provider.GetConnectionString(dbName), dbName) { }

        public int ExecuteSql(string sql, IEnumerable<SqlParameter> parameters) { return ExecuteSql(boundConnectionString, sql, parameters.ToArray()); }
        public DataSet Query(string sql, IEnumerable<SqlParameter> parameters) { return Query(boundConnectionString, sql, parameters.ToArray()); }

        public static DbContext CreateContext(string dbName) { return DbContext.Create(dbName); }

        /// <summary>1 when the text names something (a virtual directory), else 0.</summary>
        public static int getNumber(string value) { return string.IsNullOrWhiteSpace(value) ? 0 : 1; }

        public static int ToInt32(object value) { int result; return int.TryParse(System.Convert.ToString(value), out result) ? result : 0; }

        /// <summary>The named value: the column of the row at index, or the key's part of "key=value;..." text.</summary>
        public static string DataToString(DataTable table, string column, int index) { return table.Rows.Count > index ? System.Convert.ToString(table.Rows[index][column]) : ""; }
        public static string DataToString(string text, string key)
        {
            foreach (string part in (text ?? "").Split(';'))
            {
                int at = part.IndexOf('=');
                if (at > 0 && part.Substring(0, at).Trim() == key) return part.Substring(at + 1).Trim();
            }
            return "";
        }
    }

    public partial class DbHelperSQLP
    {
        public static DbContext GetConnection(string linkName, string dbName) { return DbContext.DbManager(linkName, dbName); }
        public static DataTable[] ExecuteDataset(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataset(sql, param, transaction, commandTimeout, commandType); }
        public static DataTable ExecuteDataTable(DbContext db, string sql, object param, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
        public static DataTable ExecuteDataTable(DbContext db, string sql, object param, IDbTransaction transaction, CommandType? commandType) { return db.ExecuteDataTable(sql, param, transaction, null, commandType); }
        public static object ExecuteScalar(DbContext db, string sql) { return db.GetSingle(sql); }
    }
}
