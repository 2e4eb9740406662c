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

namespace Model.RalmevelSystemData
{
    /// <summary>The phone registration record's columns the phone data class reads (table Belrator_Data).</summary>
    public partial class Belrator_Data
    {
        public string MachingString { get; set; }
        public string MaxCount { get; set; }
        public string CurrentCount { get; set; }
        public string AddUser { get; set; }
        public string AddTime { get; set; }
        public string RegTime { get; set; }
        public string NetParameter { get; set; }
    }
}
