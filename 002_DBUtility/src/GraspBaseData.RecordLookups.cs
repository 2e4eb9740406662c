namespace DBUtility
{
    // The record-number lookups the web management pages call under their own names.
    public partial class GraspBaseData
    {
        public int Get职位Num(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        public int GetSysNo(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return GraspBaseDataID(DbName, EditionName, TableType, typeid); }
        /// <summary>The key a statement of the given kind (INSERT, UPDATE) writes for the record: its own key.</summary>
        public string GetFieldValue(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid) { return typeid; }
        /// <summary>The category's field (of the given value kind) in the edition's database, for a page's statement.</summary>
        public static string getSqlStrGetDataSet(GraspBaseData data, string EditionName, GraspBaseDataEnum TableType) { return data.GraspBaseDataFieldID(EditionName, TableType); }
        public static string getSqlStrGetDataSet(GraspBaseData data, string EditionName, GraspBaseDataEnum TableType, GraspBaseDataValeEnum DataTypeValue) { return data.GraspBaseDataFieldTypeID(EditionName, TableType, DataTypeValue); }
    }
}
