namespace DBUtility
{
    // The web editions' base names for the record-number lookup (GraspBaseDataID).
    public partial class GraspBaseData
    {
        public static GraspBaseData getModel() { return new GraspBaseData(); }
        public int getStartingNumber(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        public int GetNextID(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        public int GetGraspBaseMerchantsInfo_Nullity(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        public int ByBillIDCustomerSort(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
    }
}
