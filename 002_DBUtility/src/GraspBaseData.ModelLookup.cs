namespace DBUtility
{
    public partial class GraspBaseData
    {
        /// <summary>The record ID of the base-data entry, as the customer-area page asks for it (GraspBaseDataID).</summary>
        public int GetModel(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
    }
}
