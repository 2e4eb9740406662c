using System.Collections.Generic;
using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class Belrator_GraspPayAccount
    {
        /// <summary>Collects a payment by scanning the payer's code; the data layer talks to the payment gateway.</summary>
        public HashObject SubmitGraspPayScan(SubmitGraspPayScan model)
        {
            // The payment call sets Success only when it fails.
            string success = "1", msgType = "", detail = "";
            Dictionary<string, object> data = dal.SubmitGraspPayScan(model, ref success, ref msgType, ref detail);
            return SetSucessHashObject(CreateStandardHashObject(), success, msgType, detail, data);
        }
    }
}
