using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class DeliveryBLL
    {
        /// <summary>The payment of the dispatch item of the sale bill; queued on the phone interface, written by its SaveDB.</summary>
        public void SubmitBsGathering(BasePhoneInterface phone, object page, SubmitSaleBillDispatchData model, DispatchData item)
        {
            phone.Queue(() => SubmitBillBsGathering(new DispatchBillPubClass(), model, item));
        }
    }
}
