using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace BLL
{
    public static partial class Common
    {
        /// <summary>The IPv4 address of this server, recorded on a red-reversal request (the caller's sign and use type name the request).</summary>
        public static string GetLocalIP(string localSign, string useType)
        {
            IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            return ip == null ? IPAddress.Loopback.ToString() : ip.ToString();
        }
    }
}
