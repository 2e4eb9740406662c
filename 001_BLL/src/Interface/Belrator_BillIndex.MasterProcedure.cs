using System;
using System.Data;
using System.Data.SqlClient;
using DBUtility;

namespace BLL.Interface
{
    public partial class Belrator_BillIndex
    {
        /// <summary>
        /// Runs the master database's procedure that the key names with the entry value and the type,
        /// and answers its first cell as text ("" when it has none).
        /// </summary>
        public string ExecuteScalarString(string Key, string EnterValue, string Type)
        {
            object value = SqlHelper.ExecuteScalar(new ConnectionStringProvider().GetWltMasterDbConnection(), CommandType.StoredProcedure, Key,
                new SqlParameter("@EnterValue", (object)EnterValue ?? DBNull.Value),
                new SqlParameter("@Type", (object)Type ?? DBNull.Value));
            return Convert.ToString(value);
        }
    }
}
