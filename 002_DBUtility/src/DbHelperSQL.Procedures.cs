using System.Linq;
namespace DBUtility
{
    /// <summary>The statement call under the name the phone edition classes use.</summary>
    public partial class DbHelperSQL
    {
        public static int ExecuteNonQuery(string connectionString, string sql) { return ExecuteSql(connectionString, sql); }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Runs the procedure on the context; true when it ran.</summary>
        public static bool RunProcedure(DbContext db, string procedure, System.Data.SqlClient.SqlParameter[] parameters)
        {
            using (db) { db.Execute(procedure, new Dapper.DynamicParameters(parameters.ToDictionary(p => p.ParameterName, p => p.Value)), commandType: System.Data.CommandType.StoredProcedure); }
            return true;
        }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Fills the table with the procedure's rows; the values are its parameters.</summary>
        public static System.Data.DataTable RunProcedure(string connectionString, string procedure, System.Data.DataTable table, System.Collections.Generic.IDictionary<string, object> values)
        {
            Dapper.DynamicParameters parameters = new Dapper.DynamicParameters();
            foreach (System.Collections.Generic.KeyValuePair<string, object> pair in values) parameters.Add(pair.Key, pair.Value);
            using (DbContext db = new DbContext(connectionString)) { table.Load(db.ExecuteReader(procedure, parameters, commandType: System.Data.CommandType.StoredProcedure)); }
            return table;
        }
    }
}

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Runs the statements in one transaction; the error's message, or "" when all ran.</summary>
        public static string ExecuteList(string connectionString, System.Collections.Generic.List<string> sqls)
        {
            try { SqlHelper.ExecuteSqlTran(connectionString, sqls.ToArray()); return string.Empty; }
            catch (System.Exception ex) { return ex.Message; }
        }
        /// <summary>Fills the table with the procedure's rows.</summary>
        public static System.Data.DataTable RunProceduresDt(string connectionString, string procedure, System.Data.IDataParameter[] parameters, System.Data.DataTable table)
        {
            using (DbContext db = new DbContext(connectionString))
            {
                table.Load(db.ExecuteReader(procedure, new Dapper.DynamicParameters(parameters.ToDictionary(p => p.ParameterName, p => p.Value)), commandType: System.Data.CommandType.StoredProcedure));
            }
            return table;
        }
    }
}
