namespace DBUtility
{
    // The web edition classes' names for the ID lookup of a base-data record (GraspBaseDataID).
    public partial class GraspBaseData
    {
        public static GraspBaseData Instance() { return new GraspBaseData(); }

        public int GetNewID(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        public int GetRecId(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        public int GetUseridbase(GraspBaseData data, string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return data.GraspBaseDataID(DbName, EditionName, TableType, typeid); }
    }
}
