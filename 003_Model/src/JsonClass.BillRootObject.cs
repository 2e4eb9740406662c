using System.Collections.Generic;

namespace Model
{
    /// <summary>A virtual directory's record: its path name, its account-set code and whether it is deleted.</summary>
    public class NEWBelrator_VirtualData
    {
        public string VirualPathName { get; set; }
        public string CloanCode { get; set; }
        public int DeleteMark { get; set; }
    }

    public partial class JsonClass
    {
        /// <summary>A bill with its head, detail rows, gathered totals and payments (the stock report's bill amounts).</summary>
        public partial class RootObject
        {
            public BillHeadData BillHead { get; set; }
            public List<BillList> Details { get; set; }
            public List<BillGatherDataList> BillGatherData { get; set; }
            public List<BillPayList> SendPayList { get; set; }
        }

        public class BillHeadData
        {
            public string BalanceTotal { get; set; }
            public string BalanceTotalStr { get; set; }
            public string BalanceCount { get; set; }
            public string HTotalColumn { get; set; }
            public string LiquidatedDamages { get; set; }
            public string BillProcessID { get; set; }
        }
    }
}
