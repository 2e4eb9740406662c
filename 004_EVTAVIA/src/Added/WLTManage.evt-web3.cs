using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Calls of the web management pages (WLTManageController) on library types under the forms they use.
    public static class WLTManageWeb3Extensions
    {
        /// <summary>Adds each row of the table to a grid's rows as a column-name/value record.</summary>
        public static void AddRange(this List<object> rows, DataTable table)
        {
            foreach (DataRow row in table.Rows)
                rows.Add(table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => row[c]));
        }

        /// <summary>The record-number lookup in the user's account set and edition.</summary>
        public static int GraspBaseDatas(this GraspBaseData data, WebUser user, string companyId, GraspBaseDataEnum tableType, string typeid)
        {
            return data.GraspBaseDataID(user.DBName, user.EditionName, tableType, typeid);
        }
    }
}
