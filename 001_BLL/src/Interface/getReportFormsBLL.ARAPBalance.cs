using System.Data;

namespace BLL.Interface
{
    public partial class getReportFormsBLL
    {
        /// <summary>The customers' AR/AP balance in the static form the web service calls it by: the stock report object first.</summary>
        public static DataTable GetBTypeARAPTotalBalance(GetStockReport bll, string EditionName, string DbName, string LoginID, string STypeID_, string BTypeID_)
        {
            return bll.GetBTypeARAPTotalBalance(EditionName, DbName, LoginID, STypeID_, BTypeID_);
        }
    }
}
