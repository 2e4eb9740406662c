using System.Data;

namespace DBUtility
{
    // A helper on one SQLite file given by its path (the web editions' instance calls).
    public partial class SQLiteHelper
    {
        private readonly string dbFile;
        public SQLiteHelper(string dbFile) { this.dbFile = dbFile; }

        public DataTable ExecuteDataTable(string sql, object unused) { return ExecuteDataSet(dbFile, sql).Tables[0]; }
        public object ExecuteScalar(string sql, object unused) { return ExecuteScalar("Data Source=" + dbFile, CommandType.Text, sql); }
        public int ExecuteNonQuery(string sql, object unused) { return ExecuteNonQuery(dbFile, sql); }
    }
}
