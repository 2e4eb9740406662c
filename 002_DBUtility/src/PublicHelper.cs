using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DBUtility
{
    /// <summary>The program's data helper that the phone data classes hold (connections, queries, messages).</summary>
    public partial class PublicHelper
    {
        /// <summary>The services the data classes look up (their database contexts).</summary>
        internal static class IocManage
        {
            internal static T Get<T>() where T : class { return new PhoneInterface.DataDBService() as T; }
        }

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

        /// <summary>Saves a base64 image of the account set as App_Data/Images/&lt;database&gt;/&lt;name&gt;.jpg; the result holds the file's name first.</summary>
        public object[] SaveImage(string base64Image, string name, string DbName)
        {
            string folder = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Images", DbName ?? "");
            System.IO.Directory.CreateDirectory(folder);
            string fileName = name + ".jpg";
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(folder, fileName), Convert.FromBase64String(base64Image));
            return new object[] { fileName };
        }
    }
}
