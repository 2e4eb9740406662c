using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    public partial class Belrator_GraspPayAccount
    {
        /// <summary>
        /// The payment gateway's call-back of a bill's payment (account set ZTCode). The payment is
        /// recorded only as the gateway's own status query of the bill confirms it, never from the
        /// call-back's values.
        /// </summary>
        public HashObject CallBackGraspPayResult(CallBackGraspPayResult model)
        {
            return GetGraspPayQrCodePayStatus(new GetGraspPayQrCodePayStatus
            {
                CodeWord = model.CodeWord, ConnectionKey = model.ConnectionKey, DbName = model.ZTCode, DBName = model.ZTCode,
                TradeBillID = model.TradeBillID, Business_ID = model.Business_ID, JDID = model.Business_ID
            });
        }
    }
}
