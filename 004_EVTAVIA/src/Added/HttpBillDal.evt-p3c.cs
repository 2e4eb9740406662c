using DBUtility;

namespace EVTAVIA
{
    /// <summary>
    /// The goods of the distributors' in/out bills (T_HttpBillPtype: BillID, PTypeID, Price, Qty) and the
    /// goods a user has picked for a bill (T_HttpPromoPtype: UserID, PTypeID), in the user's account set.
    /// </summary>
    public class HttpBillDal
    {
        private readonly string editionName;
        public HttpBillDal(string editionName) { this.editionName = editionName; }

        /// <summary>One page of the customers' delivery lines of the user's account set (the edition's line list).</summary>
        public System.Data.DataTable GetBtypeLodeList(UserInfo userInfo, int page, int pagesize, ref int total, bool terminal05, GraspBaseData graspBaseData, UserInfo user)
        {
            return DBUtility.WEBEditionName.WEBEditionNameFactory.Create(editionName).GetTableBtypeLodeBysale((page - 1) * pagesize, pagesize, ref total, "", userInfo.DBName);
        }

        /// <summary>Puts on the bill every goods the distributor took between the dates (from the detail view of the category) that it lacks.</summary>
        public bool CommonPage_LinkAll(string staDate, string endDate, string btypeid, string billNid, UserInfo userInfo, GraspBaseDataEnum category)
        {
            return WebDb.ExecuteOf(userInfo.DBName, "insert into T_HttpBillPtype (BillID, PTypeID, Price, Qty) select @billNid, d.PTypeID, max(d.Price), sum(d.Qty) from " + category
                + " d where d.BTypeID=@btypeid and d.Date>=@staDate and d.Date<dateadd(day,1,@endDate) and not exists(select 1 from T_HttpBillPtype h where h.BillID=@billNid and h.PTypeID=d.PTypeID) group by d.PTypeID",
                new { billNid = billNid ?? "", btypeid = btypeid ?? "", staDate = staDate ?? "", endDate = endDate ?? "" }) > 0;
        }

        /// <summary>Clears the goods the user has picked.</summary>
        public bool ClshHttpPromoPtype(UserInfo userInfo, GraspBaseDataEnum category)
        {
            return WebDb.ExecuteOf(userInfo.DBName, "delete from T_HttpPromoPtype where UserID=@userId", new { userId = userInfo.UserID ?? "" }) >= 0;
        }
    }

    public static class Utility
    {
        public static bool ToBool(object value) { return TypeChange.ToBool(value); }
    }

    public static class MvcHelper
    {
        /// <summary>The error replies' dictionary name (the hidden texts hold their own names).</summary>
        public const string Big5Dictionary = "Big5Dictionary";
    }
}
