namespace Model
{
    // Query models of the web data board and dispatch reports, with the members their callers use.
    public partial class Web_Query
    {
        public class GetWltCusPhoneSignModel
        {
            public int PageIndex { get; set; }
            public int PageSize { get; set; }
            public int page { get; set; }
            public int rows { get; set; }
            public string orderbyall { get; set; }
            public string CustomerID { get; set; }
            public string cusip { get; set; }
            public string remark { get; set; }
            public string schemeName { get; set; }
            public string WithholdingAccount { get; set; }
            public string WithholdingAccountName { get; set; }
            public string CJSJBEGIN { get; set; }
            public string CJSJEND { get; set; }
            public string CLMC { get; set; }
            public string FKTZT { get; set; }
            public string KHSP { get; set; }
            public string RayVal { get; set; }
            public string Buin_Man { get; set; }
            public string CheckNo { get; set; }
            public string CusCode { get; set; }
            public string QueryStatusNo { get; set; }
            public string ToCardNo { get; set; }
            public string TOPupMobile { get; set; }
        }

        public class GetWltDataBoardByDispatchPerformanceModel
        {
            public int PageIndex { get; set; }
            public int PageSize { get; set; }
            public string CompareType { get; set; }
            public string AnotherCompareType { get; set; }
            public string SortName { get; set; }
            public string SortOrder { get; set; }
            public string BeginWorkDate { get; set; }
            public string EndWorkDate { get; set; }
            public string OrderBy { get; set; }
            public string OrderType { get; set; }
        }

        public class GetWltDataBoardByDispatchReportModel
        {
            public int PageIndex { get; set; }
            public int PageSize { get; set; }
            public int page { get; set; }
            public string CustomerID { get; set; }
            public string DispatchCompany { get; set; }
        }

        public class GetWltDataBoardByDeliveryReportModel
        {
            public int PageIndex { get; set; }
            public int PageSize { get; set; }
            public int page { get; set; }
            public int TotalRows { get; set; }
            public string CustomerID { get; set; }
            public string DispatchCompany { get; set; }
        }
    }
}
