using System.Data;

namespace DBUtility.WEBEditionName
{
    internal static class EtypeStypeUtility
    {
        internal static DataTable GetEtypeInfoTable(string sql, string dbName) { using (DbContext db = WebDb.Context(dbName)) { return db.ExecuteDataTable(sql); } }
    }
}
