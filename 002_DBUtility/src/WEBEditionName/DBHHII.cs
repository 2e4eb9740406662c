namespace DBUtility.WEBEditionName
{
    internal static class DBHHII
    {
        /// <summary>The ID of a base-data record from its type code (GraspBaseData.GraspBaseDataID).</summary>
        internal static int GetIDFromRemarkFieldToBaseData(GraspBaseData data, string dbName, string editionName, GraspBaseDataEnum tableType, string typeid) { return data.GraspBaseDataID(dbName, editionName, tableType, typeid); }
    }
}
