using System.Data;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController
    {
        /// <summary>Statements on the signed-in user's account set, one connection per call.</summary>
        private DbOperator dbOpt => new DbOperator(ConnectionString);

        private class DbOperator
        {
            private readonly string connectionString;
            public DbOperator(string connectionString) { this.connectionString = connectionString; }

            public int ExecuteSql(string sql) { using (DbContext db = new DbContext(connectionString)) return db.ExecuteSql(sql); }
            public DataSet Query(string sql) { using (DbContext db = new DbContext(connectionString)) return db.Query(sql); }
            public object GetValue(string sql) { using (DbContext db = new DbContext(connectionString)) return db.GetSingle(sql); }
        }
    }
}
