using DBUtility;
using DBUtility.WEBEditionName;

// The customer batch savers' steps (BatchSave), as the readable CustomerBatchSaver3 calls them.
namespace Singletons
{
    internal static partial class DbTableCleaner
    {
        internal static void Invoke(string dbName, string typeId) { PubClass.ClearBtypeCache(dbName, typeId); }
    }
}
