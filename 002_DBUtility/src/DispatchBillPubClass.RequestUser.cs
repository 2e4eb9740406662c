namespace DBUtility
{
    public partial class DispatchBillPubClass
    {
        /// <summary>The request's token and signed-in user, handed on by the web pages (DealBillPubClass).</summary>
        public string Token { get; set; }
        public string UserID { get; set; }
    }
}
