using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    /// <summary>The program's data helper that the phone data classes hold (connections, queries, messages).</summary>
    public class PublicHelper
    {
        public static PublicHelper getInstance()
        {
            return new PublicHelper();
        }

        /// <summary>The connection string of the account set's database.</summary>
        public static string sConn(string DbName)
        {
            return ConnectionStringProvider.GetConnection().GetConnectionString(DbName);
        }

        public static DataSet ExecuteDataSet(string connectionString, string sql)
        {
            return SqlHelper.ExecuteDataset(connectionString, sql);
        }

        /// <summary>Runs the text or procedure on the account set's database.</summary>
        public static DataSet ExecuteDataSet(string DbName, CommandType commandType, string sql, IDataParameter[] parameters)
        {
            return SqlHelper.ExecuteDataset(sConn(DbName), commandType, sql, parameters.Cast<SqlParameter>().ToArray());
        }

        public static int ExecuteNonQuery(string connectionString, string sql)
        {
            return SqlHelper.ExecuteNonQuery(connectionString, sql);
        }

        public static string GetExceptionMsg(Exception ex)
        {
            return ex.Message;
        }

        public static string ConvertTo_String(object value)
        {
            return Convert.ToString(value);
        }
    }
}
