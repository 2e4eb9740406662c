using System;
using System.Configuration;
using System.Net;
using Newtonsoft.Json.Linq;

namespace EVTAVIA
{
    /// <summary>
    /// Map position of a customer address (WLTManageController.SingleAddressResolution): the address goes to
    /// the map geocoder the "BaiDuGeocoderUrl" setting names; the position it answers is written on the
    /// account set's customers (btype) of that address. The result is their count.
    /// </summary>
    public class BaiDu
    {
        public string GetField(string connectionString, string fullAddress, string logName)
        {
            string url = ConfigurationManager.AppSettings["BaiDuGeocoderUrl"] + "?output=json&address=" + Uri.EscapeDataString(fullAddress);
            string answer;
            using (WebClient client = new WebClient { Encoding = System.Text.Encoding.UTF8 }) { answer = client.DownloadString(url); }
            JObject reply = JObject.Parse(answer);
            JToken location = reply.SelectToken("result.location");
            if ((int?)reply["status"] != 0 || location == null) return "0";
            using (DBUtility.DbContext db = new DBUtility.DbContext(connectionString))
            {
                return db.Execute("update btype set Longitude=@lng, Latitude=@lat where address=@address",
                    new { lng = (string)location["lng"], lat = (string)location["lat"], address = fullAddress }).ToString();
            }
        }
    }
}

namespace WCLibData.Basic
{
    /// <summary>Conversions of loose values (text, numbers, DBNull): what can't be read gives 0.</summary>
    public static class WCLConvert
    {
        public static double ToDouble(object value)
        {
            double result;
            return value != null && double.TryParse(value.ToString(), out result) ? result : 0;
        }
    }
}
