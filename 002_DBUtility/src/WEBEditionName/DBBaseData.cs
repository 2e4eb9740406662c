namespace DBUtility.WEBEditionName
{
    internal static partial class DBBaseData
    {
        internal static GraspBaseData NewDB() { return new GraspBaseData(); }
    }
}
