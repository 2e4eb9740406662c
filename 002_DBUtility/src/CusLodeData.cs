namespace DBUtility
{
    // The customer-prompt pages (STTCMM, STTMAINTAIN, STTCUSLODE, STTLOCKSET, STTLOCKLOG of the account set).
    public partial class GraspBaseData
    {
        /// <summary>The length the category keeps for the code (GraspBaseDataID's lookup).</summary>
        public int GraspBaseDataLength(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
    }

    public static class DbSqlDataBase
    {
        /// <summary>A helper on the database (dbName) of the server the connection string names.</summary>
        public static DbHelperSQL CreateDb(string connectionString, string dbName) { return new DbHelperSQL(connectionString, dbName); }
    }

    public static class DbHelp
    {
        /// <summary>The server of the customer-prompt tables: the configured server.</summary>
        public static string strSTTDBStr() { return SqlHelper.ConnectionString; }
    }

    public static class PageHelper
    {
        /// <summary>The statement of one page of the table of the account set (dbName), in the first column's order; count gets the number of rows.</summary>
        public static string GetPageSql(string table, string fields, string where, int page, int pageSize, ref int count, string dbName, string editionName)
        {
            string from = "[" + (dbName ?? "").Replace("]", "]]") + "].dbo." + table + (string.IsNullOrEmpty(where) ? "" : " where " + where);
            count = System.Convert.ToInt32(SqlHelper.ExecuteScalar(DbHelp.strSTTDBStr(), "select count(1) from " + from));
            return "select * from (select " + fields + ", row_number() over(order by (select 1)) RowNo from " + from + ") t where RowNo between "
                + ((page - 1) * pageSize + 1) + " and " + (page * pageSize);
        }
    }

    public static partial class SqlHelper
    {
        /// <summary>The rows of the statement on the connection string.</summary>
        public static System.Data.DataTable ExecuteQuery(string sql, string connectionString) { return ExecuteDataTable(connectionString, sql); }
    }
}
