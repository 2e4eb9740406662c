namespace Model
{
    /// <summary>
    /// A customer update the phone data layer records (BasePhoneInterface.insertdata): the web's customer
    /// update row (Web_Query.UpdateCustomerModel) with the account set it belongs to.
    /// </summary>
    public partial class BelratorUpdateCustomerObject : Web_Query.UpdateCustomerModel
    {
        public string DBName { get; set; }
        public string EditionName { get; set; }
    }
}
