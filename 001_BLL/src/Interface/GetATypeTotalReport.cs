using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Account (cash and bank) totals and their details.</summary>
    public class GetATypeTotalReport : WebServiceBLL
    {
        public HashObject GetJSONTitle(GetATypeTotalReportRootObject model) { return Ok(Edition(model).GetATypeTotalReport(model)); }
        public HashObject GetJSONTitle<T>(T model) where T : GetATypeTotalDetailReportRootObject { return Ok(Edition(model).GetATypeDetailTotalReport(model)); }
    }

    public static class GetATypeTotalReportFactory
    {
        public static GetATypeTotalReport Instance() { return new GetATypeTotalReport(); }
    }

    /// <summary>A goods' sales history.</summary>
    public class GetSaleDetailReport : WebServiceBLL
    {
        public HashObject GetPTypeHistorySaleReport(GetPTypeHistorySaleReportObject model) { return Ok(Edition(model).GetPTypeHistorySaleReport(model)); }
    }

    public static class GetSaleDetailReportFactory
    {
        public static GetSaleDetailReport Instance() { return new GetSaleDetailReport(); }
    }
}
