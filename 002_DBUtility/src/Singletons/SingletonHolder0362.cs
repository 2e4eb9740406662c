using DBUtility;
using DBUtility.WEBEditionName;

// The customer batch savers' steps (BatchSave), as the readable CustomerBatchSaver3 calls them.
namespace Singletons
{
    internal static partial class SingletonHolder0362
    {
        internal static string Invoke(BTypeQuery edition, string dbName, string table, string field, string code, string kind, ref bool exists) { return edition.CheckUserCode(dbName, table, field, code, kind, ref exists); }
    }
}
