using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using Newtonsoft.Json;

namespace DBUtility.Common
{
    /// <summary>JSON text to and from objects, tables and lists (Newtonsoft.Json).</summary>
    public class JsonHelper
    {
        public static readonly JsonHelper Instance = new JsonHelper();

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
        public static string toJson(object obj) => ToJson(obj);
        public static string SerializeObject(object obj) => ToJson(obj);
        public static string ObjectToJSON(object obj) => ToJson(obj);
        public static string GetJson(object obj) => ToJson(obj);
        public static string JsonClassFormat(object obj) => ToJson(obj);
        public static string JsonSerializer(object obj) => ToJson(obj);
        public static string JsonSerilizer<T>(T obj) => ToJson(obj);
        public static string ConvertToJson(object obj) => ToJson(obj);
        public static string ConvertToJson(int code, string msg) => ToJson(new { code, msg });
        public string Serializer(object obj) => ToJson(obj);
        public static T ConvertToObject<T>(string json) => JsonConvert.DeserializeObject<T>(json);

        public static string DataContractJsonSerializerObject(object obj)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                ser.WriteObject(ms, obj);
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>The reply {code, msg, data}, data given as a table or as JSON/text.</summary>
        public static string CreateJsonParameters(int code, string msg, object data) => ToJson(SerializeInvokeMsg(code, msg, data));

        public static Dictionary<string, object> SerializeInvokeMsg(int code, string msg, object data)
        {
            return new Dictionary<string, object> { { "code", code }, { "msg", msg }, { "data", data } };
        }

        public static Dictionary<string, object> SerializePageMsg(int code, string msg, DataTable data, int total)
        {
            Dictionary<string, object> d = SerializeInvokeMsg(code, msg, data);
            d["total"] = total;
            return d;
        }

        /// <summary>Drops line breaks and tabs from JSON text.</summary>
        public static string JsonClear(string json)
        {
            return json == null ? null : json.Replace("\r", "").Replace("\n", "").Replace("\t", "");
        }

        public static DataTable JsonToDataTable(string json) => JsonConvert.DeserializeObject<DataTable>(json);

        public static DataTable JsonToDataTable(string json, string tableName)
        {
            DataTable dt = JsonToDataTable(json);
            dt.TableName = tableName;
            return dt;
        }

        public static DataTable ToDataTable<T>(List<T> list) => new DispatchBillPubClass().ListToDataTable(list);

        public static IList<T> DataTableConverterList<T>(DataTable dt) => Instance.DataTableToList<T>(dt);

        public List<T> DataTableToList<T>(DataTable dt) => JsonConvert.DeserializeObject<List<T>>(ToJson(dt));

        public string DataTableToJson(DataTable dt) => ToJson(dt);
        public string DataTableToJson(DataSet ds) => ToJson(ds);
        public string DataTableToJsonList(DataTable dt) => ToJson(dt);
        public string DataToJson(DataTable dt) => ToJson(dt);
        public string ObjectToJson(object obj) => ToJson(obj);
        public string ModelToJson(object obj) => ToJson(obj);
        public string ReadDataTableToJson(DataTable dt) => ToJson(dt);
        public string Serialize(object obj) => ToJson(obj);
        public string ToJson(DataTable dt) => JsonConvert.SerializeObject(dt);
        public string BulidRows(DataTable dt) => ToJson(dt);

        /// <summary>The rows as {"total": n, "rows": [...]}, the form of EasyUI grids.</summary>
        public string Dataset2Json(DataTable dt, int total) => ToJson(new { total, rows = dt });
        public string DataRowToJsonEasyUI(DataTable dt) => Dataset2Json(dt, dt.Rows.Count);

        /// <summary>The rows as an array of arrays of cell values.</summary>
        public string DataTableToArrayStr(DataTable dt) => ToJson(dt.Rows.Cast<DataRow>().Select(r => r.ItemArray));
    }
}
