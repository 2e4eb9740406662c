using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace DBUtility.PhoneInterface
{
    /// <summary>A procedure's parameters given by name: each entry binds to @name.</summary>
    internal sealed class ParameterList<T> : Dapper.DynamicParameters
    {
        internal ParameterList(IDictionary<string, T> values)
        {
            foreach (KeyValuePair<string, T> v in values) Add("@" + v.Key, v.Value);
        }
    }

    internal static class ClsPubStoredPublication
    {
        /// <summary>The order procedure's parameters: the fields of the order JSON object, by name.</summary>
        internal static Dictionary<string, string> BeginOrderModelParameter(string orderinfo)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrWhiteSpace(orderinfo)) return result;
            foreach (JProperty p in JObject.Parse(orderinfo).Properties())
                result[p.Name] = p.Value.Type == JTokenType.Null ? null : p.Value.ToString();
            return result;
        }
    }
}
