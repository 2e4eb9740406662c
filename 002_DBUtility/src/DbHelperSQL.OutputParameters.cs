using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Runs the batch with its parameters; outputs receives the parameters that carry a value back.</summary>
        public int ExecuteSql(string sql, List<SqlParameter> parameters, ref List<SqlParameter> outputs)
        {
            using (SqlConnection connection = new SqlConnection(boundConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                if (parameters != null) command.Parameters.AddRange(parameters.ToArray());
                connection.Open();
                int rows = command.ExecuteNonQuery();
                outputs = (parameters ?? new List<SqlParameter>()).Where(p => p.Direction != ParameterDirection.Input).ToList();
                command.Parameters.Clear();
                return rows;
            }
        }
    }
}
