namespace Model.UserMgtClassModel
{
    /// <summary>A customer-ordering user's sign-in request: who signs in, from where, into which account set.</summary>
    public class ZENMEFENLoginGetInfoReqData
    {
        public string CompanyCode { get; set; }
        public string EditionName { get; set; }
        public string ZENMEFENOpenID { get; set; }
        public string Name { get; set; }
        public string PassWord { get; set; }
        public string PhoneCome { get; set; }
        public string usercode { get; set; }
        public string sourcecode { get; set; }
        public string device { get; set; }
        public string sex { get; set; }
        public string CustomerCode { get; set; }
        public string name { get; set; }
        public string btypeid { get; set; }
        public string phone { get; set; }
        public string cuserid { get; set; }
        public bool istest { get; set; }
        public string activityID { get; set; }
        public string Imei { get; set; }
    }
}
