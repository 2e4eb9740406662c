using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Web;
using System.Xml;

namespace DBUtility
{
    /// <summary>This server's identity and the addresses of the program's outside services.</summary>
    public class WLTPubClass
    {
        /// <summary>This machine's hardware identity: its name and the addresses of its network cards.</summary>
        public static string PCHardWareInfo
        {
            get
            {
                IEnumerable<string> macs = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString())
                    .Where(m => m.Length > 0)
                    .OrderBy(m => m);
                return Environment.MachineName + "|" + string.Join(",", macs);
            }
        }

        /// <summary>The registration server's address, in two parts (appSettings "wltzcurl1", "wltzcurl2").</summary>
        public static string wltzcurl1 { get { return ConfigurationManager.AppSettings["wltzcurl1"]; } }
        public static string wltzcurl2 { get { return ConfigurationManager.AppSettings["wltzcurl2"]; } }

        /// <summary>The map/LBS service's address, in two parts (appSettings "wltlbszcurl1", "wltlbszcurl2").</summary>
        public static string wltlbszcurl1 { get { return ConfigurationManager.AppSettings["wltlbszcurl1"]; } }
        public static string wltlbszcurl2 { get { return ConfigurationManager.AppSettings["wltlbszcurl2"]; } }

        /// <summary>An address given in two parts, joined.</summary>
        public static string GetUrl(string part1, string part2) { return part1 + part2; }
        public static string getWebConfigKey(string part1, string part2) { return GetUrl(part1, part2); }

        /// <summary>This machine's first network-card address (the customer-ordering platform's machine key).</summary>
        public static string PCMACaddressZENMEFEN
        {
            get
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                    .Select(n => n.GetPhysicalAddress().ToString())
                    .Where(m => m.Length > 0)
                    .OrderBy(m => m)
                    .FirstOrDefault() ?? "";
            }
        }

        /// <summary>The caller's address: the forwarding header when a proxy set it, else the connection's.</summary>
        public static string getClientIP(object caller, string header)
        {
            HttpRequest request = HttpContext.Current.Request;
            string ip = string.IsNullOrEmpty(header) ? null : request.Headers[header];
            return string.IsNullOrEmpty(ip) ? request.UserHostAddress : ip;
        }

        /// <summary>Appends a condition "prefix value suffix" to a WHERE text.</summary>
        public static string AddWhere(string where, string prefix, string value, string suffix) { return where + prefix + value + suffix; }

        public static void WriteLog(string text) { LogHelper.Error(text); }

        /// <summary>The customer-ordering platform's address, in two parts (appSettings "wltkhtzcurl1", "wltkhtzcurl2").</summary>
        public static string wltkhtzcurl1 { get { return ConfigurationManager.AppSettings["wltkhtzcurl1"]; } }
        public static string wltkhtzcurl2 { get { return ConfigurationManager.AppSettings["wltkhtzcurl2"]; } }

        /// <summary>Posts the values, form-encoded, to the web service method and reads its XML reply.</summary>
        public static XmlDocument QueryPostWebService(string url, string methodName, Dictionary<string, object> pars)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "/" + methodName);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            string body = string.Join("&", pars.Select(p => HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(Convert.ToString(p.Value))));
            byte[] data = Encoding.UTF8.GetBytes(body);
            request.ContentLength = data.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            XmlDocument document = new XmlDocument();
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                document.LoadXml(reader.ReadToEnd());
            }
            return document;
        }
    }

    /// <summary>The same members under the name some callers use.</summary>
    public class RALMEVELPubClass : WLTPubClass { }

    /// <summary>Parameter and field names of the registration calls.</summary>
    public static class ParameterConstant
    {
        public const string P_Input = "@P_Input";
        public const string P_Input_ = "@P_Input_";
        public const string DATA = "DATA";
        public const string InsertDBConfig = "InsertDBConfig";
    }
}
