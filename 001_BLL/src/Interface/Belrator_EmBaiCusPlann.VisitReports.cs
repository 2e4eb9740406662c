using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class Belrator_EmBaiCusPlann
    {
        /// <summary>The visit report per salesman.</summary>
        public HashObject GetCustomerVisitReport(GetCustomerVisitReportModel model) { return Ok(Edition(model).GetCustomerVisitReportByUser(model)); }

        /// <summary>The salesman's visit plan details of the request's month.</summary>
        public HashObject GetOrderDesignDetByUserIdAndMonth(GetEmpVisitDataRootObject model) { return Ok(Edition(model).GetOrderDesignDetByUserIdAndMonth(model)); }
    }
}
