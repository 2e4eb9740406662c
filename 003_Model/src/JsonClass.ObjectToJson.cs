using Newtonsoft.Json;

namespace Model
{
    public partial class JsonClass
    {
        /// <summary>The object as JSON text.</summary>
        public static string ObjectToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
