/*
 * Derives from ProjectModelV21 with no additions, so its instances behave exactly like that type.
 */
namespace DBUtility.WEBEditionName
{
    internal class ProjectModelV21Rev5 : ProjectModelV21
    {
        public ProjectModelV21Rev5()
        {
        }
    }
}
