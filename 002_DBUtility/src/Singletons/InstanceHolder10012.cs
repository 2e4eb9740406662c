using DBUtility;
using DBUtility.WEBEditionName;

// The customer batch savers' steps (BatchSave), as the readable CustomerBatchSaver3 calls them.
namespace Singletons
{
    internal static partial class InstanceHolder10012
    {
        internal static void Invoke(BTypeQuery edition, string dbName, string kind, string etypeId, string areaFullName, string typeId) { edition.SaveBtypeEtype(dbName, kind, etypeId, areaFullName, typeId); }
    }
}
