namespace Model
{
    // Members of the customer-ordering (Zenmefen) user models that the business layer reads and sets.
    // An internal member is another spelling of a request field and holds its value: JSON and form binding see one name.
    public partial class Belrator_ZENMEFEN_User
    {
        public string sourcecode { get; set; }
        public string usercode { get; set; }
        public string UserCode { get; set; }
        public string device { get; set; }
        public string Gender { get; set; }
        public string CustomerCode { get; set; }
        public string Cuserid { get; set; }
        public string PetName { get; set; }
        public string OpenId { get; set; }
        public string BType { get; set; }
        public string BTypeCode { get; set; }
        public string Channel_ID { get; set; }
        public string Channel_code { get; set; }
        public string Channel_openid { get; set; }
        public string Phone { get; set; }
        public string WXUnionID { get; set; }
        public int BdType { get; set; }
        public int LoginSysType { get; set; }
    }

    public partial class ZENMEFENGetSysConfigModel
    {
        public string sourcecode { get; set; }
        public string usercode { get; set; }
        public string cuserid { get; set; }
        public string device { get; set; }
    }

    public partial class RalmevelZenmefenModel
    {
        public partial class ZENMEFENModifyPasswordReqData { public string sourcecode { get; set; } }
    }

    public partial class GetUserAddressModel
    {
        public partial class ZENMEFENGetUserAddressAddressList { public string sourcecode { get; set; } }
        public partial class ZENMEFENMaintainUserAddressAddress { public string sourcecode { get; set; } }
        public partial class ZENMEFENDeleteUserAddressAddress { public string sourcecode { get; set; } }
    }

    public partial class JsonClass
    {
        public partial class AddNewBtypeRootObject
        {
            public string sourcecode { get; set; }
            internal string usercode { get { return UserCode; } set { UserCode = value; } }
            public string UserCode { get; set; }
            public string RequestID { get; set; }
            public string Type { get; set; }
            public string FullName { get; set; }
            public string Contact { get; set; }
            public string Phone { get; set; }
            public string Email { get; set; }
            public string Fax { get; set; }
            public string PostCode { get; set; }
            public string AreaCode { get; set; }
            public string Gender { get; set; }
            public string Sex { get; set; }
            public string OpenId { get; set; }
            public string ChannelOpenId { get; set; }
            public string UnionId { get; set; }
            public string Password { get; set; }
            public string IsStop { get; set; }
            public string IsDelete { get; set; }
            public string Memo { get; set; }
            public string Remark { get; set; }
        }
    }
}

namespace Model.UserMgtClassModel
{
    /// <summary>A customer (BType) the ordering user's phone number is bound to.</summary>
    public class BTypeArray
    {
        public string BTypeCode { get; set; }
    }

    /// <summary>The sign-in reply of the ordering user.</summary>
    public class ZENMEFENLoginGetInfoResData
    {
        public string rettype { get; set; }
        public string sourcecode { get; set; }
        public string usercode { get; set; }
        public string device { get; set; }
        public string name { get; set; }
        public string sex { get; set; }
        public string phone { get; set; }
        public string btype { get; set; }
        public string btypeid { get; set; }
        public string CustomerCode { get; set; }
        public string ProvinceCode { get; set; }
        public string WTypeID { get; set; }
        public string ImageName { get; set; }
        public string ImagePath { get; set; }
        public string basideInfoid { get; set; }
        public string businesscardid { get; set; }
        public string carinfoid { get; set; }
        public string personinfoid { get; set; }
        public string pictureinfoid { get; set; }
        public string travelid { get; set; }
    }

    /// <summary>Request for the customers a phone number may still be bound to.</summary>
    public class ZENMEFENGetUnBoundBTypeModel
    {
        public string sourcecode { get; set; }
        public string usercode { get; set; }
        public string device { get; set; }
        public string phone { get; set; }
        public string btypeid { get; set; }
    }

    /// <summary>Request to bind the ordering user to a customer.</summary>
    public class BindBTypeModel
    {
        public string sourcecode { get; set; }
        public string usercode { get; set; }
        public string device { get; set; }
        public string cuserid { get; set; }
        public string name { get; set; }
        public string sex { get; set; }
        public string Phone { get; set; }
        public string UnionId { get; set; }
        public string BTypeCode { get; set; }
        public string BindType { get; set; }
        public string CusMessage { get; set; }
        public string CustomerCode { get; set; }
    }
}
