using System.Data;
using System.Web.Mvc;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    /// <summary>The signed-in user's bills in the account set (BillIndex).</summary>
    public class BLLWLT
    {
        private readonly WebUser user;
        private BLLWLT(WebUser user) { this.user = user; }

        public static BLLWLT GetInstance(WebUser user, Controller controller) { return new BLLWLT(user); }

        /// <summary>
        /// One page of the bills of the type whose number starts with <paramref name="billNid"/> and
        /// that carry no client, or the given one; <paramref name="totalcount"/> counts them all.
        /// </summary>
        public DataTable GetNoClient(string btypeid, string billNid, int pagesize, int page, out int totalcount, Controller controller, string billType, WebUser currentUser)
        {
            const string where = " from BillIndex where BillType=@billType and BillCode like @billNid+'%' and (isnull(BTypeID,'')='' or BTypeID=@btypeid)";
            var param = new { billType = billType ?? "", billNid = billNid ?? "", btypeid = btypeid ?? "", first = (page - 1) * pagesize + 1, last = page * pagesize };
            using (DbContext db = new DbContext(WebDb.ConnectionOf((currentUser ?? user).DBName)))
            {
                totalcount = db.ExecuteSingle(0, "select count(1)" + where, param);
                return db.ExecuteDataTable("select * from (select *, row_number() over (order by BillDate desc, BillID desc) as RowNo" + where + ") t where RowNo between @first and @last", param);
            }
        }
    }
}
