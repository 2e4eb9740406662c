using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public partial class BillPosting
    {
        /// <summary>The reply to a bill-code request that is refused because it lacks the user or the use type.</summary>
        public static HashObject GetBillCode() { return new HashObject("0", "", "", ""); }
    }
}
