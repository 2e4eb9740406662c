using System;

namespace BLL
{
    // The reply helpers of the web management pages.
    public static partial class Tools
    {
        /// <summary>The failure's message.</summary>
        public static string GetMsgFromException(Exception ex) { return ex.Message; }

        public static class JsonHelper
        {
            public static string ToJson(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
        }
    }
}
