using System.Data;
using System.Data.SqlClient;

namespace DBUtility
{
    /// <summary>
    /// Queries on the server's own database (the account-set list, tokens and server rights:
    /// appSettings "WltMasterDb"), or on a named account-set database.
    /// </summary>
    public static class ConnectSql
    {
        public static DataTable GetTab(string sql)
        {
            return GetTab(sql, ConnectionStringProvider.WltMasterDb);
        }

        /// <summary>Runs the query on the database dbName (the server database when empty).</summary>
        public static DataTable GetTab(string sql, string dbName)
        {
            if (string.IsNullOrEmpty(dbName)) dbName = ConnectionStringProvider.WltMasterDb;
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(dbName)))
            using (SqlDataAdapter da = new SqlDataAdapter(sql, conn))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>Whether the client (machine or user key) holds the permit in the server's rights table.</summary>
        public static bool IsUserHasPermit(string client, string permit)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb)))
            using (SqlCommand cmd = new SqlCommand("select count(*) from RALMEVEL_ServerZhLimit where Username=@client and Permissions=@permit", conn))
            {
                cmd.Parameters.AddWithValue("@client", client ?? "");
                cmd.Parameters.AddWithValue("@permit", permit ?? "");
                conn.Open();
                return System.Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }
    }
}
