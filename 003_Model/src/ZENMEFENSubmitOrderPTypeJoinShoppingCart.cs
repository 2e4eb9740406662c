namespace Model
{
    /// <summary>
    /// The ordering platform's request to put an order's products back into the shopping cart: the order
    /// (BillID), the customer user (UserID) and the warehouse (KTypeID), on the account set (DBName) of the
    /// edition (EditionName).
    /// </summary>
    public class ZENMEFENSubmitOrderPTypeJoinShoppingCart : JsonClass.PubInterModel
    {
        public string BillID { get; set; }
        public string UserID { get; set; }
        public string KTypeID { get; set; }
    }
}
