using System;
using Newtonsoft.Json;

namespace Model.ZalbelioServer.Tool
{
    /// <summary>JSON reading and writing of the phone web service's requests and replies.</summary>
    public static class Common
    {
        /// <summary>The reply to a request that lacks a required value.</summary>
        public const string HTTP_status = "400";

        public static object DeserializeObject(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }

        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static object CreateReturnTip(string status, string message, string detail, object data = null)
        {
            return new { status, message, detail, data };
        }
    }
}
