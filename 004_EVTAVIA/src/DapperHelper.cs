using System.Data;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    public static partial class DapperHelper
    {
        /// <summary>The rows the query returns on the given connection.</summary>
        public static DataTable Query(string connectionString, string sql, BaseController controller)
        {
            using (DbContext db = new DbContext(connectionString))
                return db.ExecuteDataTable(sql, null, null, null, CommandType.Text);
        }
    }
}
