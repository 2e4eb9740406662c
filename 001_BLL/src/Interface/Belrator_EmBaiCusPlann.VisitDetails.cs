using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class Belrator_EmBaiCusPlann
    {
        /// <summary>A visit's customer details (visit details: basic information).</summary>
        public HashObject GetOrderDesignDetByLogIDAndCustomerIDAndSellID(BaiFangRootObject model) { return Ok(Edition(model).GetOrderDesignDetByLogIDAndCustomerIDAndSellID(model)); }

        /// <summary>A visited customer's business of the request's year and month (visit details: business).</summary>
        public HashObject GetVisitPlanSaleReportByLogIDAndCusIDAndSellID(BaiFangRootObject model) { return Ok(Edition(model).GetVisitPlanSaleReportByLogIDAndCusIDAndSellID(model)); }
    }

    /// <summary>The version record of an employee's app.</summary>
    public class TestVersion : WebServiceBLL
    {
        public System.Data.DataTable GetEtypeVersionById(TestVersionOfETypeObject model) { return Edition(model).GetEtypeVersionById(model); }
    }
}

namespace BLL.Implementation
{
    public class TestVersion : BLL.Interface.TestVersion { }
}
