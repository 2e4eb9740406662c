/*
 * Subclasses BTypeQuery unchanged and is internal, so it is visible only within this assembly.
 */
namespace DBUtility.WEBEditionName
{
    internal class ProjectModelV18Rev5 : BTypeQuery
    {
        public ProjectModelV18Rev5()
        {
        }
    }
}
