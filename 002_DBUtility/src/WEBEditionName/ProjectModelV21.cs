/*
 * Inherits ProjectModelV19 as it is, adding no fields, methods or overrides.
 */
namespace DBUtility.WEBEditionName
{
    internal class ProjectModelV21 : ProjectModelV19
    {
        public ProjectModelV21()
        {
        }
    }
}
