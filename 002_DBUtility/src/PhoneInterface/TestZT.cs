using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Model.RalmevelSystemData;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Server-side checks of the web login: server rights, the app account, the user's token and
    /// the account sets bound to a WeChat OpenID; all read from the server database.
    /// </summary>
    public class TestZT
    {
        /// <summary>The server's rights rows (DBName, Permissions).</summary>
        public DataTable ResPWdDate()
        {
            return ConnectSql.GetTab("select DBName, Permissions from RALMEVEL_ServerZhLimit");
        }

        /// <summary>The calling client's key: its host address.</summary>
        public string ResClient(HttpRequestBase request)
        {
            return request.UserHostAddress ?? "";
        }

        /// <summary>Checks the app account; empty when it is refused, else its user name.</summary>
        public string AppPwdDate(string userName, string password)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb)))
            using (SqlCommand cmd = new SqlCommand("select yhdm from RALMEVEL_USERTOKEN where yhdm=@yhdm and MobilePWD=@pwd", conn))
            {
                cmd.Parameters.AddWithValue("@yhdm", userName ?? "");
                cmd.Parameters.AddWithValue("@pwd", password ?? "");
                conn.Open();
                object o = cmd.ExecuteScalar();
                return o == null ? "" : o.ToString();
            }
        }

        /// <summary>The user rows that hold the token.</summary>
        public DataTable ResUserCheckDate(string token)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb)))
            using (SqlDataAdapter da = new SqlDataAdapter("select * from RALMEVEL_USERTOKEN where Token=@token", conn))
            {
                da.SelectCommand.Parameters.AddWithValue("@token", token ?? "");
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>The account sets bound to the WeChat OpenID.</summary>
        public List<Belrator_ZT> ResZt(string openId)
        {
            List<Belrator_ZT> list = new List<Belrator_ZT>();
            using (SqlConnection conn = new SqlConnection(ConnectionStringProvider.GetConnection().GetConnectionString(ConnectionStringProvider.WltMasterDb)))
            using (SqlCommand cmd = new SqlCommand("select z.* from RALMEVEL_WXTOKENS t join Belrator_ZT z on z.ZTCode=t.ZTCode where t.openid=@openid", conn))
            {
                cmd.Parameters.AddWithValue("@openid", openId ?? "");
                conn.Open();
                using (SqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        list.Add(new Belrator_ZT { ConnectionKey = r["ConnectionKey"].ToString(), ZTCode = r["ZTCode"].ToString(), ZTname = r["ZTname"].ToString(), EditionName = r["EditionName"].ToString() });
                    }
                }
            }
            return list;
        }
    }
}
