using DBUtility;
using DBUtility.WEBEditionName;

// The customer batch savers' steps (BatchSave), as the readable CustomerBatchSaver3 calls them.
namespace Singletons
{
    internal static partial class SingletonHolder0728
    {
        internal static void Invoke(BTypeQuery edition, Model.JsonClass.SubmitAddOrEditBtype btype) { edition.SaveBtypeTag(btype); }
    }
}
