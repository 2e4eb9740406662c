namespace WLT_PAY
{
    public partial class ResultMsg
    {
        /// <summary>The outcome flag the card-gate service writes ("True"/"False").</summary>
        public string rel { get; set; }
        /// <summary>The value the service hands back.</summary>
        public string value { get; set; }
    }
}
