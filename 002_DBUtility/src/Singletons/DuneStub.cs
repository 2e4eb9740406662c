using DBUtility;
using DBUtility.WEBEditionName;

// The customer batch savers' steps (BatchSave), as the readable CustomerBatchSaver3 calls them.
namespace Singletons
{
    internal static partial class DuneStub
    {
        internal static void Invoke(BTypeQuery edition, string dbName, string typeId, string areaFullName) { edition.SaveBtypeArea(dbName, typeId, areaFullName); }
    }
}
