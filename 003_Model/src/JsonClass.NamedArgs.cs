using System.Collections.Generic;

namespace Model
{
    public partial class JsonClass
    {
        public partial class RootObject
        {
            /// <summary>The request's transfer arguments by name (the colligate-sale lookup reads its entry value here).</summary>
            public ArgTran argTran { get; set; }
            /// <summary>The request's run arguments by name (the day's product total).</summary>
            public ArgExec argExec { get; set; }
        }

        /// <summary>Named request arguments: Get reads one, "" when it is absent.</summary>
        public class NamedArgs : Dictionary<string, string>
        {
            public string Get(string key)
            {
                string value;
                return key != null && TryGetValue(key, out value) && value != null ? value : string.Empty;
            }
        }

        /// <summary>The transfer arguments: ToValue reads one.</summary>
        public class ArgTran : NamedArgs
        {
            public string ToValue(string key) { return Get(key); }
        }

        /// <summary>The run arguments: ToKV reads one.</summary>
        public class ArgExec : NamedArgs
        {
            public string ToKV(string key) { return Get(key); }
        }
    }
}
