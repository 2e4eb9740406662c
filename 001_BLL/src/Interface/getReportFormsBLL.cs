using RALMEVEL.HashObject;
using System.Data;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// The customer-brand advance and AR/AP reports (BTypeBrand) in the static form the web
    /// service calls them by: the business object first, then the request model.
    /// </summary>
    public partial class getReportFormsBLL : BTypeBrand
    {
        public static DataTable GetBTypeBrandYSTotal(getReportFormsBLL bll, BTypeBrandYSTotal model) { return ((BTypeBrand)bll).GetBTypeBrandYSTotal(model); }
        public static HashObjectList GetBTypeBrandYSArApSumTotal(getReportFormsBLL bll, BTypeBrandYSArApSumTotal model) { return ((BTypeBrand)bll).GetBTypeBrandYSArApSumTotal(model); }
        public static HashObjectList GetBTypeBrandYSArApTotal(getReportFormsBLL bll, BTypeBrandYSArApSumTotal model) { return ((BTypeBrand)bll).GetBTypeBrandYSArApTotal(model); }
        public static HashObjectList GetBTypeBrandYSArApTotalDetail(getReportFormsBLL bll, BTypeBrandYSArApTotalDetail model) { return ((BTypeBrand)bll).GetBTypeBrandYSArApTotalDetail(model); }
        public static HashObjectList GetBTypeBrandArApSumTotal(getReportFormsBLL bll, BTypeBrandYSArApSumTotal model) { return ((BTypeBrand)bll).GetBTypeBrandArApSumTotal(model); }
        public static HashObjectList GetBTypeBrandArApTotal(getReportFormsBLL bll, BTypeBrandYSArApSumTotal model) { return ((BTypeBrand)bll).GetBTypeBrandArApTotal(model); }
        public static HashObjectList GetBTypeBrandArApTotalDetail(getReportFormsBLL bll, BTypeBrandYSArApTotalDetail model) { return ((BTypeBrand)bll).GetBTypeBrandArApTotalDetail(model); }
    }
}

namespace BLL
{
    public static class getReportFormsBLL
    {
        /// <summary>True when the request lacks the user or the use type, so it is refused.</summary>
        public static bool ecify(string userID, string useType)
        {
            return string.IsNullOrEmpty(userID) || string.IsNullOrEmpty(useType);
        }
    }
}
