namespace Model
{
    // The WeChat assistant's settings the web page sends with a user's WeChat record.
    public partial class Belrator_UserWeChatModel
    {
        public string WeChatSetId { get; set; }
        public string SessionLogo { get; set; }
        public string JoinCodeURL { get; set; }
        public string LeaveCodeURL { get; set; }
        public string RealText { get; set; }
        public string TranscriptText { get; set; }
        public string CityAccessText { get; set; }
        public string SellPriceText { get; set; }
        public string GroupName { get; set; }
        public string GroupId { get; set; }
        public string WeChatName { get; set; }
    }
}
