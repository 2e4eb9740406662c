using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using EVTAVIA.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVTAVIA
{
    /// <summary>The cloud-print service's addresses (appSettings of the same names; on this machine they point at 127.0.0.1).</summary>
    public static class WLTServiceUrl
    {
        public static string YunDaYinURL { get { return ConfigurationManager.AppSettings["YunDaYinURL"]; } }
        public static string PrintListByTeamID { get { return ConfigurationManager.AppSettings["PrintListByTeamID"]; } }
        public static string QueryUserListByTeamID { get { return ConfigurationManager.AppSettings["QueryUserListByTeamID"]; } }
    }

    /// <summary>One printer of the cloud-print service's printer list.</summary>
    public class CloudPrinter
    {
        public string id { get; set; }
        public string name { get; set; }
        public string place { get; set; }
    }

    public static class A_Helper
    {
        /// <summary>True when the request carries no signed-in user (its callers then send it to the login page).</summary>
        public static bool CheckUserHadLogin(BaseController controller) { return !controller.IsSignedIn; }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController
    {
        /// <summary>The caller's cloud-print identity goes with the request as headers.</summary>
        private static void addParam(HttpWebRequest request, string openid, string access_token)
        {
            request.Headers["openid"] = openid;
            request.Headers["access_token"] = access_token;
        }

        /// <summary>The signed parameters of a cloud-print request, in key order.</summary>
        private static SortedDictionary<string, string> ToDictionary(string openid, string access_token)
        {
            return new SortedDictionary<string, string>(StringComparer.Ordinal) { { "access_token", access_token }, { "openid", openid } };
        }

        /// <summary>
        /// The form body of the parameters: key=value pairs in key order joined by '&amp;', followed by sign, the MD5
        /// (lower-case hex) of the same pairs unencoded.
        /// </summary>
        private static string CalcSign(IDictionary<string, string> dic)
        {
            string plain = string.Join("&", dic.Select(p => p.Key + "=" + p.Value));
            string form = string.Join("&", dic.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value ?? "")));
            return form + "&sign=" + MD5Tools.MD5(plain, "");
        }

        /// <summary>Posts the team's signed query (the page's cloud-print identity from its cookies) and returns the reply.</summary>
        private string PostTeamQuery(string url, string teamID, string pageSize)
        {
            HttpCookie openid = Request.Cookies["openid"], token = Request.Cookies["access_token"];
            var dic = ToDictionary(openid == null ? "" : openid.Value, token == null ? "" : token.Value);
            dic["teamId"] = teamID;
            dic["pageSize"] = pageSize;
            byte[] formData = Encoding.UTF8.GetBytes(CalcSign(dic));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = formData.Length;
            request.ServicePoint.Expect100Continue = false;
            addParam(request, dic["openid"], dic["access_token"]);
            using (Stream post = request.GetRequestStream())
            {
                post.Write(formData, 0, formData.Length);
            }
            using (WebResponse resp = request.GetResponse())
            using (StreamReader reader = new StreamReader(resp.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        private string GetAllCloudPrinterWithTeamID(string url, string teamID, string pageSize) { return PostTeamQuery(url, teamID, pageSize); }

        private string GetCloudPrintTeamUserWithTeamID(string url, string teamID, string pageSize) { return PostTeamQuery(url, teamID, pageSize); }

        /// <summary>The printers of the reply (id, name, place).</summary>
        private static DataTable ToPrinterTable(string reply)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id");
            dt.Columns.Add("name");
            dt.Columns.Add("place");
            RALMEVELManageController.ResultModel result = JsonConvert.DeserializeObject<RALMEVELManageController.ResultModel>(reply);
            foreach (CloudPrinter printer in result.printerList ?? new List<CloudPrinter>())
            {
                dt.Rows.Add(printer.id, printer.name, printer.place);
            }
            return dt;
        }

        /// <summary>The users of the reply (its userList, one column per field).</summary>
        private static DataTable ToCloudPrintTeamUserTable(string reply)
        {
            JToken users = JObject.Parse(reply)["userList"];
            return users == null || users.Type != JTokenType.Array ? new DataTable() : users.ToObject<DataTable>();
        }
    }
}
