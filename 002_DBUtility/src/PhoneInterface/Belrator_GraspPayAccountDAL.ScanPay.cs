using System.Collections.Generic;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_GraspPayAccountDAL
    {
        /// <summary>Scan-to-pay of the phone web service: the payment through the gateway and its record in the account set.</summary>
        public Dictionary<string, object> SubmitGraspPayScan(Model.JsonClass.SubmitGraspPayScan Model, ref string Success, ref string MsgType, ref string Detail)
        {
            return GraspPayScan(Model, ref Success, ref MsgType, ref Detail);
        }
    }
}
