namespace DBUtility.WEBEditionName
{
    // Counts the web management pages check before choosing between update and insert.
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>How many deliver-days rows the customer has in the account set (CustomerDeliverDays).</summary>
        public virtual int GetCustomerDeliverDaysCount(string customerKeyId, string DBName)
        {
            using (DbContext db = new DbContext(ClsConnectionSQLServer.Instance.GetConnectionString(DBName)))
                return db.ExecuteSingle(0, "select count(1) from CustomerDeliverDays where CustomerKeyID=@id", new { id = customerKeyId });
        }

        /// <summary>How many month-visit rows (VisitOfMonth, the category's table) the item has in the account set.</summary>
        public virtual int CheckMonth(string typeId, string DBName)
        {
            using (DbContext db = new DbContext(ClsConnectionSQLServer.Instance.GetConnectionString(DBName)))
                return db.ExecuteSingle(0, "select count(1) from VisitOfMonth where typeid=@typeId", new { typeId });
        }
    }
}
