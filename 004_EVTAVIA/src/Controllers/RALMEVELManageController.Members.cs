using DBUtility;

namespace EVTAVIA.Controllers
{
    // Members of RALMEVELManageController that its part files use and none declares.
    public partial class RALMEVELManageController
    {
        /// <summary>A context on the signed-in user's account set (the business call that takes it disposes it).</summary>
        protected DbContext DbContext { get { return new DbContext(ConnectionString); } }
        protected DbContext DataBaseConfigsingleton { get { return new DbContext(ConnectionString); } }

        /// <summary>Writes the failure to the log.</summary>
        protected void WriteLogQue(string title, string detail) { LogHelper.Error(title, detail); }

        /// <summary>A page of rows with the count of all rows.</summary>
        private static System.Collections.Generic.KeyValuePair<System.Data.DataTable, int> DataTableToDataTableWithRecordCount(System.Data.DataTable rows, int recordCount)
        {
            return new System.Collections.Generic.KeyValuePair<System.Data.DataTable, int>(rows, recordCount);
        }

        /// <summary>The page as the grid reads it: total and rows.</summary>
        private static object ToPageData(System.Collections.Generic.KeyValuePair<System.Data.DataTable, int> page)
        {
            return new { total = page.Value, rows = page.Key };
        }
    }
}
