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
