using System.Data;

namespace DBUtility.WEBEditionName
{
    /// <summary>Queries on one account-set database.</summary>
    internal sealed class DataCommon
    {
        private readonly string dbName;

        private DataCommon(string dbName) { this.dbName = dbName; }

        internal static DataCommon CreateInstance(bool newMode, string dbName) { return new DataCommon(dbName); }

        /// <summary>The statement's rows; timeout in seconds (text; none when it is not a number).</summary>
        internal DataTable GetSDZQDCCodeForNetNo(string sql, string timeout)
        {
            int seconds;
            using (DbContext db = WebDb.Context(dbName)) { return db.ExecuteDataTable(sql, null, null, int.TryParse(timeout, out seconds) ? seconds : (int?)null); }
        }
    }
}
