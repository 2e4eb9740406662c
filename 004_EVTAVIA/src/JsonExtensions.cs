using Newtonsoft.Json;

namespace EVTAVIA
{
    /// <summary>JSON text to and from objects, as extension methods (Newtonsoft.Json).</summary>
    public static partial class JsonExtensions
    {
        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T FromJson<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static T JsonToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
