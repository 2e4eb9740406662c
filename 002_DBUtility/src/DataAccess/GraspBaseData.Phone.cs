namespace DBUtility
{
    /// <summary>The base-data tables and views under the names the phone edition classes use.</summary>
    public partial class GraspBaseData
    {
        /// <summary>The table of the category (named by the category).</summary>
        public string GetTableName(string dbName, GraspBaseDataEnum type) { return type.ToString(); }
        /// <summary>The view of the category (named by the category).</summary>
        public string GetViewName(string dbName, GraspBaseDataEnum type) { return type.ToString(); }
    }
}
