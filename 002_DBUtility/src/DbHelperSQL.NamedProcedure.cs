using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Runs the stored procedure on the helper's database; its first result is named tableName.</summary>
        public DataSet RunProcedure(string procedure, SqlParameter[] parameters, string tableName)
        {
            DataSet ds = RunProcedure(boundConnectionString, procedure, parameters);
            if (ds.Tables.Count > 0) ds.Tables[0].TableName = tableName;
            return ds;
        }
    }
}
