namespace Model
{
    public partial class RalmevelZenmefenModel
    {
        /// <summary>The limit fields the ordering platform's limit page posts.</summary>
        public partial class HandleZENMEFENUserLimitModel
        {
            /// <summary>The operation (add, update, delete).</summary>
            public string OpeType { get; set; }
            public string LimitValue { get; set; }
            public string LimitType { get; set; }
        }
    }
}
