using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Newtonsoft.Json;

namespace EVTAVIA
{
    // The web part's other names for JSON text; all of them write through Newtonsoft.Json
    // (JsonHelper.ToJson), apart from the DataContract forms.

    public static class JSONHelper
    {
        public static string ToJson(object obj) => JsonHelper.ToJson(obj);
        public static string ToJSON(object obj) => JsonHelper.ToJson(obj);
        public static string ObjectToJson(object obj) => JsonHelper.ToJson(obj);
        public static string Serialize(object obj) => JsonHelper.ToJson(obj);
        public static string DataTableToJSON(DataSet ds) => JsonHelper.ToJson(ds);
        public static string DataContractJsonSerialize(object obj) => JsonHelper.DataContractJsonSerializerObject(obj);

        /// <summary>Reads JSON text into plain objects (JObject/JArray/values).</summary>
        public static object DataContractJsonDeserializeByJson(string json) => JsonConvert.DeserializeObject(json);
    }

    public static class JSONhelper
    {
        public static string ObjectToJSON(object obj) => JsonHelper.ToJson(obj);
        public static string ObjectToJson(object obj) => JsonHelper.ToJson(obj);
        public static string ClientModelJson(object obj) => JsonHelper.ToJson(obj);
    }

    public static class JsonUtils
    {
        public static string ObjectToJson(object obj) => JsonHelper.ToJson(obj);
    }

    public static class CoreJson
    {
        public static string JsonToString(object obj) => JsonHelper.ToJson(obj);
    }

    public static class SerializeHelper
    {
        public static string Serialize(object obj) => JsonHelper.ToJson(obj);
    }

    public static class JsonHelp
    {
        public static string GetJsonString(object obj) => JsonHelper.ToJson(obj);
        public static string WebResResultToJson(object res) => JsonHelper.ToJson(res);
        public static string DataTableToJSON(DataTable dt) => JsonHelper.ToJson(dt);

        /// <summary>The grid reply {"total": n, "rows": [...]}.</summary>
        public static string GetDataTableToJson(DataTable dt, int total) => JsonHelper.ToJson(new { total, rows = dt });

        /// <summary>The grid reply with a status: rows given as JSON text, {"status", "total", "rows"}.</summary>
        public static string RecordToJson(string status, string rowsJson, int total)
        {
            return "{\"status\":" + JsonConvert.ToString(status) + ",\"total\":" + total + ",\"rows\":" + (string.IsNullOrEmpty(rowsJson) ? "[]" : rowsJson) + "}";
        }

        /// <summary>A status and its message, {"status", "msg"}.</summary>
        public static string RecordToJson(string status, string msg) => JsonHelper.ToJson(new { status, msg });
    }

    public static class CommUtility
    {
        /// <summary>UTF-8 text of a base64 string.</summary>
        public static string base64Decode(string data) => Encoding.UTF8.GetString(Convert.FromBase64String(data));

        /// <summary>The signed-in unit's code (its account set), whose first letters tell its kind ("LP": one-time registration).</summary>
        public static string GetPreWords(Controllers.BaseController controller) => controller.CurOrgID ?? "";
    }
}
