using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The boss dashboard's statistics boards (sales, purchases, AR/AP, tops, visits, accounts).</summary>
    public class Belrator_StatsBoardReport : WebServiceBLL
    {
        public HashObject GetStatsBoardOfInstantSumReports_NEW(GetStatsBoardOfInstantSumReportsObject model) { return Ok(Edition(model).GetStatsBoardOfInstantSumReports(model)); }
        public HashObject GetStatsBoardOfARAPTotalReport_NEW(GetStatsBoardOfInstantSumReportsObject model) { return Ok(Edition(model).GetStatsBoardOfARAPTotalReport(model)); }
        public HashObject GetStatsBoardOfBTypeSaleTopReport_NEW(GetStatsBoardOfInstantSumReportsObject model) { return Ok(Edition(model).GetStatsBoardOfBTypeSaleTopReport(model)); }
        public HashObject GetStatsBoardOfBuyReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfBuyReport(model)); }
        public HashObject GetStatsBoardOfBuyTrendReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfBuyTrendReport(model)); }
        public HashObject GetStatsBoardOfSaleReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfSaleReport(model)); }
        public HashObject GetStatsBoardOfSaleTrendReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfSaleTrendReport(model)); }
        public HashObject GetStatsBoardOfPTypeSaleTopReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfPTypeSaleTopReport(model)); }
        public HashObject GetStatsBoardOfLossCustomerReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfLossCustomerReport(model)); }
        public HashObject GetStatsBoardOfSaleDataReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfSaleDataReport(model)); }
        public HashObject GetStatsBoardOfBusinessAccountReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfBusinessAccountReport(model)); }
        public HashObject GetStatsBoardOfETypeSaleReport_NEW(GetStatsBoardOfBuyReportObject model) { return Ok(Edition(model).GetStatsBoardOfETypeSaleReport(model)); }
        public HashObject GetStatsBoardOfETypeVisitReport_NEW(GetStatsBoardOfETypeVistReportObject model) { return Ok(Edition(model).GetStatsBoardOfETypeVisitReport(model)); }
    }
}
