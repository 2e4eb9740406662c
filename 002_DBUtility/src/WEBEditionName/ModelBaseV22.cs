/*
 * Extends ModelBaseV21Rev5 without changes, so it also inherits everything from
 * CustomerBatchSaver2.
 */
namespace DBUtility.WEBEditionName
{
    internal class ModelBaseV22 : ModelBaseV21Rev5
    {
        public ModelBaseV22()
        {
        }
    }
}
