namespace DBUtility.WEBEditionName
{
    /// <summary>The ID of a base-data record from its type code (GraspBaseData.GraspBaseDataID).</summary>
    internal static class GraspBaseDataOperate
    {
        internal static int GetGraspBaseData(GraspBaseData data, string dbName, string editionName, GraspBaseDataEnum tableType, string typeid) { return data.GraspBaseDataID(dbName, editionName, tableType, typeid); }
    }
}
