/*
 * An empty BTypeQuery subclass that serves as the base of ProjectModelV21 and ProjectModelV22.
 */
namespace DBUtility.WEBEditionName
{
    internal class ProjectModelV19 : BTypeQuery
    {
        public ProjectModelV19()
        {
        }
    }
}
