using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace BLL.Interface
{
    public partial class SubmitBill
    {
        /// <summary>
        /// The project of an entry value: the master database's procedure GetProjectNameAndCode, given the
        /// arguments, answers a row whose ProjectName, ProjectCode and EnterType come back; false when it
        /// answers no row.
        /// </summary>
        public bool GetProjectNameAndCode(string Key, string EnterValue, string Type, string TodayProductSum, Guid ProjectID, Guid EquipID,
            string SystemParam, out string ProjectName, out string ProjectCode, out string EnterType)
        {
            DataTable table = SqlHelper.ExecuteDataTable(new ConnectionStringProvider().GetWltMasterDbConnection(), CommandType.StoredProcedure, "GetProjectNameAndCode",
                new SqlParameter("@Key", (object)Key ?? DBNull.Value),
                new SqlParameter("@EnterValue", (object)EnterValue ?? DBNull.Value),
                new SqlParameter("@Type", (object)Type ?? DBNull.Value),
                new SqlParameter("@TodayProductSum", (object)TodayProductSum ?? DBNull.Value),
                new SqlParameter("@ProjectID", ProjectID),
                new SqlParameter("@EquipID", EquipID),
                new SqlParameter("@SystemParam", (object)SystemParam ?? DBNull.Value));
            bool found = table.Rows.Count > 0;
            ProjectName = found && table.Columns.Contains("ProjectName") ? Convert.ToString(table.Rows[0]["ProjectName"]) : string.Empty;
            ProjectCode = found && table.Columns.Contains("ProjectCode") ? Convert.ToString(table.Rows[0]["ProjectCode"]) : string.Empty;
            EnterType = found && table.Columns.Contains("EnterType") ? Convert.ToString(table.Rows[0]["EnterType"]) : string.Empty;
            return found;
        }
    }
}
