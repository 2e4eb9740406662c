using System.Data;

namespace EVTAVIA
{
    // The promotion staff of a promotion bill (WLTManageController.GetPromoEtype): rows of PromoEtype on
    // the account set, found by the bill, its type and the operator, one page at a time.
    public partial class WLTManageBLL
    {
        public DataTable GetPromoEtype(string dbName, string btypeId, string billNid, int pageSize, int page, out int count, string employeeId, string billType, string operatorId)
        {
            DataTable all = WebDb.TableOf(dbName, "select * from PromoEtype where BillNumberID=@billNid and BillType=@billType and TypeUseruuID=@operatorId and (@btypeId='' or BtypeID=@btypeId) order by EtypeID",
                new { billNid = billNid ?? "", billType = billType ?? "", operatorId = operatorId ?? "", btypeId = btypeId ?? "" });
            count = all.Rows.Count;
            DataTable pageRows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) pageRows.ImportRow(all.Rows[i]);
            return pageRows;
        }
    }

    /// <summary>The session keys of a visit.</summary>
    public static class SysVisitor
    {
        public const string BillNId = "BillNId";
    }

    /// <summary>An option value as the pages send it on.</summary>
    public static class AjaxOptionResult
    {
        public static string Options(string value) { return value; }
    }

    /// <summary>The object a grid's JSON reply is written from.</summary>
    public static class HttpHelpEx
    {
        public static object CreateAjaxObject<T>(AjaxTableResult<T> result) { return result; }
    }

    public static class NullStringExtensions
    {
        /// <summary>The value's text; empty for null.</summary>
        public static string ToNullString(this object value) { return value == null ? "" : value.ToString(); }
    }
}
