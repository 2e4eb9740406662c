using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace BLL.Data
{
    /// <summary>Lookups of the program's master database (setting WltMasterDb) that no account set names.</summary>
    public static class SqlBasis
    {
        /// <summary>The project name of an entry value: the first cell of the master database's procedure GetProjectName, or "".</summary>
        public static string GetProjectName(string EnterValue)
        {
            object name = SqlHelper.ExecuteScalar(new ConnectionStringProvider().GetWltMasterDbConnection(), CommandType.StoredProcedure, "GetProjectName",
                new SqlParameter("@EnterValue", (object)EnterValue ?? DBNull.Value));
            return Convert.ToString(name);
        }
    }
}
