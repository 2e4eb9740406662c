using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    public partial class DbHelperSQL
    {
        /// <summary>Query(sql, params) called through an instance: runs on the instance's connection.</summary>
        public DataSet Query(string sql, SqlParameter parameter, params SqlParameter[] parameters)
        {
            return Query(boundConnectionString, sql, new[] { parameter }.Concat(parameters).ToArray());
        }
    }
}
