using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    // Calls of a helper bound to one database, in the forms the web edition classes use.
    public partial class DbHelperSQL
    {
        /// <summary>The bound database's connection string.</summary>
        public string HelperConnectionString { get { return boundConnectionString; } }

        /// <summary>The first column of the first row on the bound database; null when there is none.</summary>
        public object GetSingle(string sql) { return GetSingle(boundConnectionString, sql); }

        /// <summary>The same with a command timeout in seconds.</summary>
        public object GetSingle(string sql, int commandTimeout)
        {
            using (DbContext db = new DbContext(boundConnectionString)) { return db.ExecuteSingle<object>(null, sql, null, null, commandTimeout); }
        }

        /// <summary>Runs the stored procedure on the bound database with the named values as its parameters; its result sets.</summary>
        public DataSet RunProcedure(string procedure, DataTable table, IDictionary<string, object> parameters)
        {
            SqlParameter[] list = (parameters ?? new Dictionary<string, object>()).Select(p => new SqlParameter(p.Key.StartsWith("@") ? p.Key : "@" + p.Key, p.Value ?? System.DBNull.Value)).ToArray();
            return RunProcedure(boundConnectionString, procedure, list);
        }
    }
}
