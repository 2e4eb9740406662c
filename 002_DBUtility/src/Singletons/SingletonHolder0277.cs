using DBUtility;
using DBUtility.WEBEditionName;

// The customer batch savers' steps (BatchSave), as the readable CustomerBatchSaver3 calls them.
namespace Singletons
{
    internal static partial class SingletonHolder0277
    {
        internal static int Invoke(DispatchBillPubClass bills, string dbName, string editionName, string loginId, string btypeId) { return bills.SyncBtypeRight(dbName, editionName, loginId, btypeId); }
    }
}
