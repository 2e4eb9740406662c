namespace DBUtility
{
    // The record-number lookup the customer deliver-days page calls under its own name.
    public partial class GraspBaseData
    {
        public int WLTManage_SetCustomerDeliverDays(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
    }
}
