using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;

namespace DBUtility
{
    /// <summary>The statement calls under the names the phone edition classes use.</summary>
    public static partial class SqlHelper
    {
        public static int ExecuteNonquery(string connectionString, CommandType commandType, string sql, params SqlParameter[] parameters) { return ExecuteNonQuery(connectionString, commandType, sql, parameters); }
        public static DataSet ExecuteData(string connectionString, string sql, params SqlParameter[] parameters) { return ExecuteDataset(connectionString, sql, parameters); }
        public static DataSet ExecuteDataSet(string connectionString, string sql, params SqlParameter[] parameters) { return ExecuteDataset(connectionString, sql, parameters); }
        /// <summary>The first row of the statement's result, or null when it has none.</summary>
        public static DataRow ExecuteDataRow(string connectionString, string sql, params SqlParameter[] parameters)
        {
            DataTable table = ExecuteDataTable(connectionString, sql, parameters);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }
        public static DataTable GetDataTable(DbContext db, string sql, object param) { return db.ExecuteDataTable(sql, param); }
        /// <summary>One page of the statement's rows; the options hold the count flag, page index and page size in that order.</summary>
        public static DataTable ExecuteDataTable(string connectionString, string sql, DataTable table, Dictionary<string, object> options) { return Singletons.PagedQuery.ReturnPagedTable(connectionString, sql, table, options); }
        public static bool SqlExists(DbContext db, string sql, object param) { using (db) { return db.ExecuteDataTable(sql, param).Rows.Count > 0; } }
        /// <summary>Inserts one row of the column values into the table.</summary>
        public static bool Insert(string connectionString, string table, IDictionary<string, object> row)
        {
            string sql = string.Format("insert into {0} ({1}) values ({2})", table, string.Join(",", row.Keys), string.Join(",", row.Keys.Select(k => "@" + k)));
            return ExecuteNonQuery(connectionString, sql, row.Select(p => new SqlParameter("@" + p.Key, p.Value ?? System.DBNull.Value)).ToArray()) > 0;
        }
        /// <summary>Runs the statement with the image bytes as its @Imei parameter.</summary>
        public static int ExecuteSqlWithImage(string connectionString, string sql, byte[] image)
        {
            return ExecuteNonQuery(connectionString, sql, new SqlParameter("@Imei", SqlDbType.Image) { Value = (object)image ?? System.DBNull.Value });
        }
    }
}
