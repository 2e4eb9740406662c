/*
 * Extends ProjectModelV21Rev5, and through it ProjectModelV19 and BTypeQuery, without adding any
 * behavior.
 */
namespace DBUtility.WEBEditionName
{
    internal class ProjectModelV22 : ProjectModelV21Rev5
    {
        public ProjectModelV22()
        {
        }
    }
}
