namespace Model
{
    /// <summary>The customer-ordering user's fields that its sign-up writes (auth_user / Belrator_ZENMEFEN_User).</summary>
    public partial class Belrator_ZENMEFEN_User
    {
        public string CompanyCode { get; set; }
        public string ZENMEFENOpenID { get; set; }
        public string Name { get; set; }
        public string Nick { get; set; }
        public string Headimgurl { get; set; }
        public string OpenTime { get; set; }
        public string MngType { get; set; }
        public string ShopCode { get; set; }
        public string FjlCode { get; set; }
        public int SycnBoundFlage { get; set; }
    }
}
