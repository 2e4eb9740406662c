namespace DBUtility
{
    /// <summary>The base-data tables and views under the names the phone edition classes use.</summary>
    public partial class GraspBaseData
    {
        /// <summary>The table of the category (named by the category).</summary>
        public string GetTableName(string dbName, GraspBaseDataEnum type) { return type.ToString(); }
        /// <summary>The view of the category (named by the category).</summary>
        public string GetViewName(string dbName, GraspBaseDataEnum type) { return type.ToString(); }
        /// <summary>The total of the category's column (named by the category).</summary>
        public string HeJi1(string rangSort, GraspBaseDataEnum type) { return "sum(" + type + ")"; }
        public string HeJi2(string rangSort, GraspBaseDataEnum type) { return "sum(" + type + ")"; }
        /// <summary>The field of the category for the edition (GraspBaseDataFieldID).</summary>
        public string GetQuestionMarks(string editionName, GraspBaseDataEnum type) { return GraspBaseDataFieldID(editionName, type); }
        /// <summary>The id of the customer's record of the category (GraspBaseDataID).</summary>
        public int GetCreateCustomerBillId(string dbName, string editionName, GraspBaseDataEnum type, string typeId) { return GraspBaseDataID(dbName, editionName, type, typeId); }
    }
}
