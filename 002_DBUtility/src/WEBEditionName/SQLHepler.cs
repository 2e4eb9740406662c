namespace DBUtility.WEBEditionName
{
    /// <summary>A statement written as its pieces, one after another.</summary>
    internal static class SQLHepler
    {
        internal static string MakeSqlTextwn(string[] parts) { return string.Concat(parts); }
    }
}
