/*
 * Builds a query from an agreement bill ID, runs it against the named database and returns the
 * resulting rows as a DataTable.
 */
using Singletons;
using System;
using System.Data;
using System.Text;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        public override DataTable ExportImages(string agreementBillID, string dBName)
        {
            DataTable images = new DataTable();
            string cmdText = string.Empty;
            DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), dBName);
            int? cmdTimeOut = null;
            try
            {
                // The ID is spliced into the command text after one substring in it is replaced
                // with another. The text then goes through string.Format with an argument array
                // whose length comes from a constant.
                cmdText = string.Format(string.Concat(StringResources.GetString(5296907), agreementBillID.Replace(StringResources.GetString(102729), StringResources.GetString(102732)), StringResources.GetString(168304)), new object[IntConstants.GetInt(161644)]);
                cmdTimeOut = null;
                images = DapperExtensions.ExecuteDataTable(db, cmdText, null, null, cmdTimeOut, (CommandType)IntConstants.GetInt(161648));
            }
            finally
            {
                // Disposing in finally releases the context even when the query throws; the
                // exception then propagates to the caller.
                if (db != null)
                {
                    db.Dispose();
                }
            }
            return images;
        }
    }
}
