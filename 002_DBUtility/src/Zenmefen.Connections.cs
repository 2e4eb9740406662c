namespace DBUtility
{
    // Connections of the customer-ordering platform's pages.
    public partial class DbHelperSQL
    {
        /// <summary>The servers the ordering platform's data lives on.</summary>
        public static class ConnDataBase
        {
            /// <summary>The master-data server: the configured server's connection.</summary>
            public static string MasterData_SqlString { get { return SqlHelper.ConnectionString; } }
        }
    }
}

namespace DBUtility
{
    /// <summary>A single value handed to a statement as its one positional parameter.</summary>
    public struct DbValue<T>
    {
        public T Value;
        public DbValue(T value) { Value = value; }
        public static explicit operator DbValue<T>(T value) { return new DbValue<T>(value); }
    }

    public partial class DbContext
    {
        /// <summary>The first table of the procedure (or statement); a DbValue goes in as the procedure's first parameter.</summary>
        public System.Data.DataTable RunProcDataTable<T>(string sql, DbValue<T> value, System.Data.IDbTransaction transaction = null, int? commandTimeout = null, System.Data.CommandType? commandType = null)
        {
            var param = new Dapper.DynamicParameters();
            param.Add("p0", value.Value);
            string text = commandType == System.Data.CommandType.StoredProcedure ? "exec " + sql + " @p0" : sql;
            return ExecuteDataTable(text, param, transaction, commandTimeout, System.Data.CommandType.Text);
        }
    }
}

namespace DBUtility
{
    public static partial class DbHelperMySQL
    {
        /// <summary>A context on the order system's database (connectionStrings "OMS", else the configured server's); the page asks for it.</summary>
        public static DbContext OpenOmsConnWithCache(object owner, object cache)
        {
            System.Configuration.ConnectionStringSettings setting = System.Configuration.ConfigurationManager.ConnectionStrings["OMS"];
            return new DbContext(setting != null ? setting.ConnectionString : SqlHelper.ConnectionString);
        }
    }
}
