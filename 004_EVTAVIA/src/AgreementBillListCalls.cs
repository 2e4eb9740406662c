using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace EVTAVIA
{
    /// <summary>Distribution agreements: bill list, bill rows and the customer's agreement prices, read from the account set's edition.</summary>
    public static class AgreementBillListCalls
    {
        public static HashObject GetGetDistributionAgreementBillList(this AgreementBillList bills, GetDistributionAgreementBillList model)
        {
            return new HashObject("1", "", "", BasePhoneInterface.GetPhoneInterface(model.EditionName).GetDistributionAgreementBillList(model));
        }

        public static HashObject GetGetDistributionAgreementBillBody(this AgreementBillList bills, GetDistributionAgreementBillBody model)
        {
            return new HashObject("1", "", "", BasePhoneInterface.GetPhoneInterface(model.EditionName).GetDistributionAgreementBillBody(model));
        }

        public static HashObject GetGetPTypeDistributionAgreementPrice(this AgreementBillList bills, GetPTypeDistributionAgreementPrice model)
        {
            return new HashObject("1", "", "", BasePhoneInterface.GetPhoneInterface(model.EditionName).GetPTypeDistributionAgreementPrice(model));
        }
    }
}
