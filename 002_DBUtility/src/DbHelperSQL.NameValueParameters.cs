using System;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    // The web controllers' calls that give the parameters as names and values.
    public partial class DbHelperSQL
    {
        private static SqlParameter[] ToParameters(string[] names, object[] values)
        {
            SqlParameter[] parameters = new SqlParameter[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                parameters[i] = new SqlParameter(names[i], values[i] ?? DBNull.Value);
            }
            return parameters;
        }

        /// <summary>The query's tables; the parameters are given as names and values.</summary>
        public DataSet Query(string sql, string[] names, object[] values) { return Query(boundConnectionString, sql, ToParameters(names, values)); }

        /// <summary>Runs the statement; the parameters are given as names and values.</summary>
        public int ExecuteSql(string sql, string[] names, object[] values) { return ExecuteSql(boundConnectionString, sql, ToParameters(names, values)); }

        /// <summary>Runs the statement with its one parameter of the given type.</summary>
        public int ExecuteSql(string sql, string name, object value, SqlDbType type)
        {
            return ExecuteSql(boundConnectionString, sql, new SqlParameter(name, type) { Value = value ?? DBNull.Value });
        }
    }
}
