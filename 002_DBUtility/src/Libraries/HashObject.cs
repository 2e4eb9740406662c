using System.Collections.Generic;

namespace RALMEVEL.HashObject
{
    /// <summary>A result object of named values, written out as one JSON object.</summary>
    public class HashObject : Dictionary<string, object>
    {
        /// <summary>Sets the value under key (a repeated key keeps the last value).</summary>
        public new void Add(string key, object value)
        {
            this[key] = value;
        }
    }

    /// <summary>A list of result objects, written out as one JSON array.</summary>
    public class HashObjectList : List<HashObject>
    {
    }
}
