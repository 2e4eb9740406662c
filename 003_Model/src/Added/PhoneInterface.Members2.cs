namespace Model
{
    public partial class JsonClass
    {
        public partial class BillPayList
        {
            /// <summary>The payment's price (Belrator_BillIndex compares it with the bill's).</summary>
            public string Price { get; set; }
        }
    }
}

namespace Model
{
    public static partial class Constant
    {
        /// <summary>Bill type codes of the contract bills (each the code itself).</summary>
        public const string S_BillType_YQST = "YQST", S_BillType_BGST = "BGST";
    }
}
