// The requests and replies of the program's ERP web API client library (CMAPIHelper, not shipped; written
// from its callers): the members the program sets and reads. A request names its API method after its type.
using Newtonsoft.Json;

namespace CMAPIHelper
{
    /// <summary>A request to the ERP web API whose reply is a T.</summary>
    public abstract class CMGraspRequest<T> where T : CMGraspResponse
    {
        /// <summary>The API method: the request's type name without "CMGrasp" and "Request".</summary>
        public virtual string GetApiMethod()
        {
            string name = GetType().Name;
            if (name.StartsWith("CMGrasp")) name = name.Substring("CMGrasp".Length);
            if (name.EndsWith("Request")) name = name.Substring(0, name.Length - "Request".Length);
            return name;
        }

        /// <summary>The logger (Config.config_...) the client writes this request and its reply to; none when empty.</summary>
        [JsonIgnore]
        public string LoggerType { get; set; }
    }

    /// <summary>A sale order sent for audit.</summary>
    public class CMGraspBillSaleOrderRequest : CMGraspRequest<CMGraspBillResponse>
    {
        /// <summary>The source the order comes from (CargoRequisitionEnum).</summary>
        public int DataType { get; set; }
        public SaleOrderNdx SaleOrderNdx { get; set; }
    }

    /// <summary>A sale bill sent for posting.</summary>
    public class CMGraspBillSaleRequest : CMGraspRequest<CMGraspBillResponse>
    {
        public SaleNdx VchBase { get; set; }
    }

    /// <summary>A request to recalculate goods costs; it has no body.</summary>
    public class CMGraspCalccostRequest : CMGraspRequest<CMGraspBaseInfoResponse>
    {
    }

    /// <summary>The fields every reply of the API carries.</summary>
    public class CMGraspResponse
    {
        public string ErrCode { get; set; }
        public string ErrMsg { get; set; }
        public string Message { get; set; }
    }

    /// <summary>The reply to a bill request: the bill the ERP made and its messages.</summary>
    public class CMGraspBillResponse : CMGraspResponse
    {
        public string BillId { get; set; }
        public string BillMessage { get; set; }
        public string Treaty { get; set; }
    }

    /// <summary>The reply to a base-information request.</summary>
    public class CMGraspBaseInfoResponse : CMGraspResponse
    {
    }
}

namespace GRASP.CMAS.API.Universal
{
    /// <summary>The library's fixed values; each is its own name.</summary>
    public static class ConstValue
    {
        public const string _SC_LoginUnitId = "_SC_LoginUnitId";
    }
}
