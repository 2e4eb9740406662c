using Newtonsoft.Json;

namespace EVTAVIA
{
    public static partial class JsonExtensions
    {
        /// <summary>The object as JSON text (the print-format actions' replies).</summary>
        public static string Json(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
