namespace DBUtility.WEBEditionName
{
    internal static partial class AppSet
    {
        internal static class P3_3_3
        {
            /// <summary>The vehicle-property condition: "[ AND ]field IN ('a','b')" for a comma-separated list; empty for none.</summary>
            internal static string PG_AddProp_InCar(BaseWEBEditionName edition, bool withAnd, string field, string propTypes) { return CommonMethod.GetWhere(edition, withAnd, "", field, propTypes); }
        }
    }
}
