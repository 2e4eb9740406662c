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

        /// <summary>Named request arguments: ToValue reads one, "" when it is absent.</summary>
        public class ArgTran : Dictionary<string, string>
        {
            public string ToValue(string key)
            {
                string value;
                return key != null && TryGetValue(key, out value) && value != null ? value : string.Empty;
            }
        }

        /// <summary>Named request arguments: ToKV reads one, "" when it is absent.</summary>
        public class ArgExec : Dictionary<string, string>
        {
            public string ToKV(string key)
            {
                string value;
                return key != null && TryGetValue(key, out value) && value != null ? value : string.Empty;
            }
        }
    }
}
