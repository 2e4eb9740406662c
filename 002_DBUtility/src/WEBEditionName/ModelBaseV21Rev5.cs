/*
 * Adds nothing over CustomerBatchSaver2; its empty constructor implicitly calls the base
 * parameterless one.
 */
namespace DBUtility.WEBEditionName
{
    internal class ModelBaseV21Rev5 : CustomerBatchSaver2
    {
        public ModelBaseV21Rev5()
        {
        }
    }
}
