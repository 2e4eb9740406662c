using System.Data;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The phone web service's names for the delivery, store-delivery and stocktake calls of this class.</summary>
    public partial class GetBusinessInReport
    {
        /// <summary>Uploads the logistics state of the request's bills before their list is read.</summary>
        public bool Data(GetDispatchBillListModel model) { return DistributionUpData(model); }

        public HashObject GetDispatchBillList(GetDispatchBillListModel model)
        {
            try
            {
                DataTable DT = BasePhoneInterface.GetPhoneInterface(GetConnstrng(model)).GetDispatchBillList(model);
                return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
            }
            catch (System.Exception e)
            {
                return PhoneReturnXJ(new PhoneReturnModel(), "9999", e.Message, "", "");
            }
        }

        public HashObject GetCarDispatchFinishBillList(CarDispatchFinishBillListModel model)
        {
            try
            {
                DataTable DT = BasePhoneInterface.GetPhoneInterface(GetConnstrng(model)).CarDispatchFinishBillList(model);
                return PhoneReturnXJ(new PhoneReturnModel(), "0000", "", "", DT);
            }
            catch (System.Exception e)
            {
                return PhoneReturnXJ(new PhoneReturnModel(), "9999", e.Message, "", "");
            }
        }

        public HashObject GetSubmitStoreDeliveryBillCheck(SubmitStoreDeliveryBillCheck model) { return SubmitStoreDeliveryBillCheck(model); }

        public HashObject GetGetStockCheckStatus(GetStockCheckStatus model) { return GetStockCheckStatus(model); }

        public HashObject GetSubmitStockCheckNewCheck(SubmitStockCheckNewCheck model) { return SubmitStockCheckNewCheck(model); }
    }
}
