using System.Data;
using DBUtility.WEBEditionName;

namespace Singletons
{
    // Holders of the web management controllers that forward to the account set's web edition.
    internal static class InstanceHolder1332
    {
        internal static DataTable Invoke(BaseWEBEditionName edition, string sql, string dbName) => edition.GetDataTable(sql, dbName);
    }

    internal static class ValueHolder134
    {
        internal static int Invoke(BaseWEBEditionName edition, string loginID, int num, string dbName) => edition.DeleteUserRights(loginID, num, dbName);
    }

    internal static class EmptyHolder48
    {
        internal static DataTable Call(BaseWEBEditionName edition, string stypeID, string dbName) => edition.GetStockListByStype(stypeID, dbName);
    }
}
