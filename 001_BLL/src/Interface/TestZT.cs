using System.Data;
using System.Data.SqlClient;
using DBUtility;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    /// <summary>
    /// The account sets of the server (table Belrator_ZT on the server database), as the phone's
    /// account-set list and checks read them; a server key limits them to the account sets
    /// registered under that ConnectionKey.
    /// </summary>
    public partial class TestZT : BaseInterfaceBLL
    {
        public HashObjectList GetZTList()
        {
            return HashObject.NewByDataTable(ConnectSql.GetTab("select * from Belrator_ZT"));
        }

        public HashObjectList GetZTList(string connectionKey)
        {
            return HashObject.NewByDataTable(Query("select * from Belrator_ZT where ConnectionKey=@key", null, connectionKey));
        }

        public bool GetZTAEExit(string ztCode)
        {
            return Query("select ZTCode from Belrator_ZT where ZTCode=@zt", ztCode, null).Rows.Count > 0;
        }

        public bool GetZTAEExist(string ztCode, string connectionKey)
        {
            return Query("select ZTCode from Belrator_ZT where ZTCode=@zt and ConnectionKey=@key", ztCode, connectionKey).Rows.Count > 0;
        }

        private static DataTable Query(string sql, string ztCode, string connectionKey)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb)))
            using (SqlDataAdapter da = new SqlDataAdapter(sql, conn))
            {
                if (ztCode != null) da.SelectCommand.Parameters.AddWithValue("@zt", ztCode);
                if (connectionKey != null) da.SelectCommand.Parameters.AddWithValue("@key", connectionKey);
                da.Fill(dt);
            }
            return dt;
        }
    }

    /// <summary>The account-set checks under the name the web service creates them by.</summary>
    public class TestZTDal : TestZT
    {
    }
}
