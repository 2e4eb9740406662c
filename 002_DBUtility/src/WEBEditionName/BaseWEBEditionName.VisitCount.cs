namespace DBUtility.WEBEditionName
{
    // Counts the web management pages check before choosing between update and insert.
    public abstract partial class BaseWEBEditionName
    {
        /// <summary>How many visit-day rows the customer has in the account set (CustomerVisitDay).</summary>
        public virtual int GetCustomerVisitCount(string customerKeyId, string DBName)
        {
            using (DbContext db = new DbContext(ClsConnectionSQLServer.Instance.GetConnectionString(DBName)))
                return db.ExecuteSingle(0, "select count(1) from CustomerVisitDay where CustomerKeyID=@id", new { id = customerKeyId });
        }
    }
}
