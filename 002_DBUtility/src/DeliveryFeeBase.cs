using System.Data;

namespace DBUtility
{
    /// <summary>The delivery people of the delivery-fee setup (DeliveryUser).</summary>
    public class DeliveryFeeBase
    {
        /// <summary>One page of the delivery people whose code (selType "1") or name holds the text; total is their number.</summary>
        public DataTable QueryDeliveryUser(DbContext db, string selType, string nameOrCode, int pagesize, int page, out int total, string entCode)
        {
            using (db)
            {
                string where = " from DeliveryUser where " + (selType == "1" ? "Code" : "Name") + " like '%' + @text + '%'";
                object param = new { text = nameOrCode ?? "", first = (page - 1) * pagesize + 1, last = page * pagesize };
                total = db.ExecuteSingle(0, "select count(1)" + where, param);
                return db.ExecuteDataTable("select * from (select row_number() over(order by Code) RowNo, *" + where + ") t where RowNo between @first and @last", param);
            }
        }

        /// <summary>The number of delivery people of this id.</summary>
        public int QueryDeliveryUserCount(DbContext db, string id, string entCode)
        {
            using (db)
            {
                return db.ExecuteSingle(0, "select count(1) from DeliveryUser where ID=@id", new { id = id ?? "" });
            }
        }
    }
}
