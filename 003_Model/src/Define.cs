namespace Model
{
    /// <summary>
    /// Shared definitions of the model layer.
    /// </summary>
    public static partial class Define
    {
        /// <summary>
        /// Outcome of a write: the data layers compare it against NONE, the row count of nothing done.
        /// </summary>
        public enum RESULT
        {
            ERROR = -1,
            NONE = 0,
            SUCCESS = 1,
        }

        public static class Defaults
        {
            /// <summary>
            /// The separator between a server key and a database name.
            /// </summary>
            public static string ServerKeySeparator()
            {
                return "_";
            }

            /// <summary>
            /// The product-class level a stock report starts at: 0, the top.
            /// </summary>
            public static string PTypeClassLinear()
            {
                return "0";
            }
        }
    }

    public static partial class Constant
    {
        public const string StringEmpty = "";

        public const string ZeroDecimal = "0";
    }

    /// <summary>
    /// 推送名称
    /// </summary>
    public enum PushNameEnum
    {
        推送消息提醒,
    }
}
