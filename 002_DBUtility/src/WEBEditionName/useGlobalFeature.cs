namespace DBUtility.WEBEditionName
{
    /// <summary>The data-access mode: the core's DbContext.</summary>
    internal static class useGlobalFeature { internal const bool UseNewDBUtililtyMode = true; }
}
