using System.Data;

namespace DBUtility.WEBEditionName
{
    internal static class GraspBaseManagePage
    {
        /// <summary>One row, one value: the highest record number of the account set's table, or "" when it is empty.</summary>
        internal static DataTable CheckIsInterUsernameIsNull(BaseWEBEditionName edition, string tableName, string dbName)
        {
            string sql = "SELECT ISNULL(CONVERT(nvarchar(50), MAX(BTypeID)), '') FROM [" + tableName.Replace("]", "]]") + "]";
            using (DbContext db = WebDb.Context(dbName)) { return db.ExecuteDataTable(sql); }
        }
    }
}
