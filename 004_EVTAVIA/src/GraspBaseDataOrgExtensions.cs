using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The organisation filters of the user's queries: the SQL in-list of the organisations the user belongs to.</summary>
    public static class GraspBaseDataOrgExtensions
    {
        /// <summary>The in-list of the user's organisation IDs.</summary>
        public static string GetOrgcodeWhere2(this GraspBaseData data, WebUser user, GraspBaseDataEnum kind)
        {
            return "('" + (user == null ? "" : (user.SaleOrganizeID ?? "").Replace("'", "''")) + "')";
        }

        /// <summary>The in-list of the user's organisation codes.</summary>
        public static string GetOrgcodeWhere3(this GraspBaseData data, WebUser user, GraspBaseDataEnum kind)
        {
            return GetOrgcodeWhere2(data, user, kind);
        }
    }
}
