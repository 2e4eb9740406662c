using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class Belrator_BillSubmitOfInventoryControlBLL
    {
        /// <summary>Checks a stock bill's rows against the account set's stock control before it is submitted.</summary>
        public HashObject BillSubmitOfInventoryControl(BillSubmitOfInventoryControlObject model)
        {
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", BasePhoneInterface.GetPhoneInterface(model.EditionName).BillSubmitOfInventoryControl(model));
        }
    }
}
