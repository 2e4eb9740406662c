using System.Text;
using DBUtility;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Singletons;

namespace DBUtility.PhoneInterface
{
    public partial class Belrator_UserKaoQin
    {
        public string SubmitRepealUserKaoQinAuditBill(Model.JsonClass.GetUserKaoQinAuditBillImageObject back)
        {
                if (InstanceHolder33.IsValid(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), SingletonHolder332.FormatMessage(StringResources.GetString(12150407), AuditBillImageObject.GetBillId(back), StringResources.GetString(7416532))))
                    return StringResources.GetString(152958);

                SendMessageXG SendInfo;
                string firstPart = SingletonHolder332.FormatMessage(StringResources.GetString(12150526), AuditBillImageObject.GetBillId(back), StringResources.GetString(1133173));
                string secondPart = SingletonHolder332.FormatMessage(StringResources.GetString(12150658), AuditBillImageObject.GetBillId(back), StringResources.GetString(1133173));
                string thirdPart = SingletonHolder332.FormatMessage(StringResources.GetString(12150798), AuditBillImageObject.GetBillId(back), StringResources.GetString(391758));
                int count = SingletonHolder13910.CountRepealedAudits(SharedHolder100.Combine(MarkerType048.Combine(), Holder145.GetImageObjectId(back)), SingletonHolder332.FormatMessage(firstPart, secondPart, thirdPart));

                SendInfo = InstanceHolder0252.CreateSender();
                Marker141.Send(SendInfo, AuditBillImageObject.GetBillId(back), "", TimerCallbackHolder.GetRemark(back), StringResources.GetString(46367), "", Holder145.GetImageObjectId(back), BillStatusSource.GetStatus(back), "");

                return StringResources.GetString(44253);

        }
    }
}
