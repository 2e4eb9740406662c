using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace EVTAVIA
{
    /// <summary>The AR/AP reports of the phone web service, read from the account set's edition.</summary>
    public partial class BillsABP
    {
        private static BasePhoneInterface Edition(PubInterModel model) { return BasePhoneInterface.GetPhoneInterface(model.EditionName); }

        public HashObject GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject model)
        {
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetBTypeAPTotalReport(model));
            return data;
        }

        public HashObject GetReceivableListReport(GetReceivableListReportRootObject model)
        {
            decimal before = 0;
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetReceivableList(model, ref before));
            data.Add("BeforeData", before);
            return data;
        }

        public HashObject GetPayableListReport(GetReceivableListReportRootObject model)
        {
            decimal total = 0;
            HashObject data = new HashObject();
            data.Add("List", Edition(model).GetPayableListReport(model, ref total));
            data.Add("TotalAmount", total);
            return data;
        }
    }
}
