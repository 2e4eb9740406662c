using System.Collections.Generic;

// Request models of the phone data layer (DBUtility.PhoneInterface) that no file declares:
// each holds the members the data layer reads.
namespace Model
{
    public class ZENMEFENGetPTypeDetailInfoByIDModel : JsonClass.PubInterModel
    {
        public string Type { get; set; }
        public string cChannel { get; set; }
        public string searchKey { get; set; }
        public string searchKeyType { get; set; }
        public string whcode { get; set; }
        public string detailType { get; set; }
        public string priceSource { get; set; }
        public string priceType { get; set; }
        public string stockType { get; set; }
        public string pid { get; set; }
        /// <summary>The customer's user type (the stock and image rows of that type and of type 0).</summary>
        public string UserTypeID { get; set; }
        public string PType { get; set; }
        public string funlist { get; set; }
        public string pname { get; set; }
        public string GetPtypeDetailInfoByID { get; set; }
        public ZENMEFENAccountSetting AccountSetting { get; set; }
        public ZENMEFENBuyMemPriceSetting BuyMemPriceSetting { get; set; }
    }

    public class ZENMEFENAccountSetting
    {
        public string GUID { get; set; }
    }

    public class ZENMEFENBuyMemPriceSetting
    {
        public string Fmtclientid { get; set; }
    }

    public partial class ZENMEFENGetSysConfigModel : JsonClass.PubInterModel
    {
        public string ReqMark { get; set; }
    }

    public class ZENMEFENGetPTypeImageListModel : JsonClass.PubInterModel
    {
        public string RecID { get; set; }
        public string ITEM001 { get; set; }
    }

    /// <summary>A right the ordering user holds (rows of the user's limit list).</summary>
    public class UserLimitList
    {
    }

    public class ZENMEFENSubmitPTypeJoinShoppingCart : JsonClass.PubInterModel
    {
        public string UserID { get; set; }
        public string KTypeID { get; set; }
        public string PTypeID { get; set; }
        public string Qty { get; set; }
        public string ShoppingCartPTypeQty { get; set; }
    }

    public class ZENMEFENShoppingCartPTypeEdit : ZENMEFENSubmitPTypeJoinShoppingCart
    {
        public string ControlAllowedSubmit { get; set; }
    }

    public class ZENMEFENShoppingCartPTypeDelete : JsonClass.PubInterModel
    {
        public string UserID { get; set; }
        public List<DelDataList> DelDataListArr { get; set; }
    }

    /// <summary>One shopping-cart row to delete.</summary>
    public class DelDataList
    {
        public string ID { get; set; }
    }

    public class ZENMEFENBtypeInfoModel
    {
        public string DecryptDbName { get; set; }
    }

    public class ZENMEFENGetBrandOrLableInfoListModel : JsonClass.PubInterModel
    {
        public ZENMEFENBtypeInfoModel ZENMEFENBtypeInfo { get; set; }
    }

    public class ZENMEFENCleanShoppingCart : JsonClass.PubInterModel
    {
        public ZENMEFENBtypeInfoModel ZENMEFENBtypeInfo { get; set; }
        public string ZENMEFENUserId { get; set; }
        public string GUIDlist { get; set; }
    }

    /// <summary>The amounts of an AR/AP print (receipts, returns, write-offs, prepayments).</summary>
    public class PrintARAP
    {
        public string theType { get; set; }
        public string BillID { get; set; }
        public string FMCID { get; set; }
        public string SKAmt { get; set; }
        public string THAmt { get; set; }
        public string HXAmt { get; set; }
        public string PreAmt { get; set; }
        public string YSAmt { get; set; }
        public string FKAmt { get; set; }
        public string YFAmt { get; set; }
    }

    /// <summary>A membership card to open (the phone's InsertVipCard).</summary>
    public class InsertVip
    {
        public string SEND_BILL_CODE { get; set; }
        public string CARD { get; set; }
        public string CARD_TYPE_CODE { get; set; }
        public string CARD_VALID_TIME { get; set; }
        public string SEX_CODE { get; set; }
        public string BIRTH_DATE { get; set; }
        public string START_TIME { get; set; }
        public string END_TIME { get; set; }
        public string REGDATE { get; set; }
        public string BUSI_NAME { get; set; }
    }
}
