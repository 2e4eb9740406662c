using BLL.Interface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace EVTAVIA
{
    /// <summary>
    /// Goods stock quantities of the phone's bill entry (single and batch; the "NEW" kind reads the
    /// virtual-stock variant) from the business layer's stock report, and the AR/AP trend report.
    /// </summary>
    public partial class BillsABP
    {
        public HashObject GetNewPTypeStockQty(GetPTypeStockQtyObject model) { return new GetStockReport().GetPTypeStockQty(model); }

        public HashObject GetSuperNewPTypeStockQty(GetPTypeStockQtyObject model) { return new GetStockReport().GetXNPTypeStockQty(model); }

        public HashObject BatchGetPTypeStockQty(GetBatchPTypeStockQtyObject model) { return new GetStockReport().GetBatchPTypeStockQty(model); }

        public HashObject BatchGetSuperNewPTypeStockQty(GetBatchPTypeStockQtyObject model) { return new GetStockReport().GetBatchNPPTypeStockQty(model); }

        public HashObject GetBTypeAPTotalLinearReport(GetBTypeAPTotalLinearReportRootObject model)
        {
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetBTypeAPTotalLinearReport(model));
            return data;
        }
    }
}
