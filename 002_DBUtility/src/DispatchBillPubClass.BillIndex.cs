namespace DBUtility
{
    public partial class DispatchBillPubClass
    {
        /// <summary>
        /// Writes the dispatch (car, kind, dispatcher, date) onto the customer-ordering bill's index row;
        /// true when a row changed.
        /// </summary>
        public bool UpdateBelratorZENMEFENBillIndex(UpdateBelratorZENMEFENBillIndexModel model)
        {
            using (DbContext db = new DbContext(ConnectionStringProvider.GetConnection(), model.DbName))
            {
                return db.Execute("update BelratorZENMEFENBillIndex set CarID=@CarID, DispatchType=@DispatchType, DispatchUserID=@DispatchUserID, DispatchDate=@DispatchDate where id=@BillID and BillType=@BillType",
                    new { model.CarID, model.DispatchType, model.DispatchUserID, model.DispatchDate, model.BillID, model.BillType }) > 0;
            }
        }
    }
}
