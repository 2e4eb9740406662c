/*
 * Builds a text query from a list of type IDs, runs it against the named database on the target
 * host, and returns the resulting table.
 */
namespace DBUtility.WEBEditionName
{
    using Model;
    using static Model.Web_Query;
    using Singletons;
    using System;
    using System.Data;
    using System.Text;

    internal partial class BTypeQuery : BaseWEBEditionName
    {
        public override DataTable SortBtypeList(string BTypeIDs, string DBName)
        {
            DataTable dataTable = new DataTable();
            DbContext dbContext = new DbContext(SystemInfoHelper.TargetIp, DBName);
            try
            {
                // Single quotes in the IDs are doubled to keep them inside the query's string
                // literal before the list is spliced between two stored fragments.
                string sql = string.Format(StringResources.GetString(3746428) + BTypeIDs.Replace("'", "''").Replace(StringResources.GetString(102729), StringResources.GetString(102732)) + StringResources.GetString(3747372), new object[IntConstants.GetInt(111216)]);
                dataTable = dbContext.GetDataSet(sql, null, null, null, CommandType.Text);
            }
            finally
            {
                // Runs in finally, so the context is released even when the query throws.
                if (dbContext != null)
                {
                    dbContext.Dispose();
                }
            }
            return dataTable;
        }
    }
}
