using System;
using System.Data;
using System.Web;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // The customer change requests of the web management (WLTManageController.GetModifyCustomerTableList,
    // DeleteCustomer): rows of B_CustomerManagement on the signed-in user's account set.

    /// <summary>The signed-in user of a request (its login cookie).</summary>
    public static class UserLoginHelper
    {
        public static WebUser GetUserBaseInfo(HttpContextBase context) { return BaseController.ReadUser(context.Request.Cookies); }

        public static string GetUserID(HttpContextBase context)
        {
            WebUser user = GetUserBaseInfo(context);
            return user == null ? "" : user.UserID;
        }
    }

    /// <summary>The connection of a user's account set.</summary>
    public static class DataSource
    {
        public static string GetUserDataSourceWithCustomerStatus(WebUser user)
        {
            return SqlHelper.BuildConnectionString(SqlHelper.ConnectionString, user == null ? "" : user.DBName);
        }
    }

    public enum BillStatus { WaitDelete = 1 }

    public static class B_CustomerManagement
    {
        /// <summary>One page of the change requests the filters name (an empty filter takes all); total is their count.</summary>
        public static DataTable GetModifyCustomerTableList(string connectionString, string userValue, string submitValue, string auditValue, string typeValue,
            string startDate, string endDate, string btypeId, int page, int pageSize, string userId, out int total)
        {
            DataTable all;
            using (DbContext db = new DbContext(connectionString))
                all = db.ExecuteDataTable("select * from B_CustomerManagement where (@userValue='' or UserID=@userValue) and (@submitValue='' or SubmitStatus=@submitValue)"
                    + " and (@auditValue='' or AuditStatus=@auditValue) and (@typeValue='' or Type=@typeValue) and (@startDate='' or BillDate>=@startDate)"
                    + " and (@endDate='' or BillDate<=@endDate) and (@btypeId='' or BtypeID=@btypeId) order by BillID desc",
                    new { userValue = userValue ?? "", submitValue = submitValue ?? "", auditValue = auditValue ?? "", typeValue = typeValue ?? "",
                          startDate = startDate ?? "", endDate = endDate ?? "", btypeId = btypeId ?? "" });
            total = all.Rows.Count;
            DataTable pageRows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) pageRows.ImportRow(all.Rows[i]);
            return pageRows;
        }
    }

    /// <summary>The failure text a reply shows.</summary>
    public static class common
    {
        public static string GetOutMessage(Exception ex) { return ex.Message; }
    }

    /// <summary>Statements run on a given context.</summary>
    public class CommonManager
    {
        public int ExecuteNonQuery(DbContext db, string sql) { return db.ExecuteNonQuery(sql); }
    }
}
