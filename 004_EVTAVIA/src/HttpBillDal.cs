using DBUtility;

namespace EVTAVIA
{
    /// <summary>
    /// The goods of the distributors' in/out bills (T_HttpBillPtype: BillID, PTypeID, Price, Qty) and the
    /// goods a user has picked for a bill (T_HttpPromoPtype: UserID, PTypeID), in the user's account set.
    /// </summary>
    public partial class HttpBillDal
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

        /// <summary>
        /// The first import of a period: for each distributor of the comma-separated list a bill of the dates
        /// (named after the distributor and the dates) that takes the distributor's goods of the categories.
        /// </summary>
        public bool ImportCMPeriodPromotionData(string staDate, string endDate, string btypeids, GraspBaseData graspBaseData, UserInfo userInfo, System.Collections.Generic.List<GraspBaseDataEnum> categories)
        {
            bool done = false;
            foreach (string btypeid in (btypeids ?? "").Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string billNid = System.Guid.NewGuid().ToString("N");
                WebDb.ExecuteOf(userInfo.DBName, "insert into T_HttpBill (BillID, BillName, BTypeID, StaDate, EndDate, CreateUser, CreateUserID, CreateTime) values (@billNid, @billName, @btypeid, @staDate, @endDate, @userName, @userId, getdate())",
                    new { billNid, billName = btypeid.Trim() + " " + staDate + "~" + endDate, btypeid = btypeid.Trim(), staDate = staDate ?? "", endDate = endDate ?? "", userName = userInfo.UserName ?? "", userId = userInfo.UserID ?? "" });
                foreach (GraspBaseDataEnum category in categories)
                    done |= CommonPage_LinkAll(staDate, endDate, btypeid.Trim(), billNid, userInfo, category);
            }
            return done;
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
