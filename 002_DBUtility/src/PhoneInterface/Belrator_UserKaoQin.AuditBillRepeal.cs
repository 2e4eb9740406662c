/*
 * Takes a phone request to repeal a bill. It first runs an existence query on the bill's database,
 * then runs a three-part SQL batch keyed by the bill ID, sends an approval message, and returns a
 * resource string.
 */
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
                // If the existence query finds a row for this bill, the method returns early with
                // a resource message, and no SQL batch or message is sent.
                if (DbHelperSQL.Exists(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), string.Concat(StringResources.GetString(12150407), back.BillID, StringResources.GetString(7416532))))
                    return StringResources.GetString(152958);

                SendMessageXG SendInfo;
                string firstPart = string.Concat(StringResources.GetString(12150526), back.BillID, StringResources.GetString(1133173));
                string secondPart = string.Concat(StringResources.GetString(12150658), back.BillID, StringResources.GetString(1133173));
                string thirdPart = string.Concat(StringResources.GetString(12150798), back.BillID, StringResources.GetString(391758));
                // The three fragments are joined into a single batch and run on the database named
                // by the server prefix followed by back.DbName.
                int count = DbHelperSQL.ExecuteSql(string.Concat(ConnectionStrings.ServerPrefix(), back.DbName), string.Concat(firstPart, secondPart, thirdPart));

                SendInfo = new SendMessageXG();
                // The message goes out only after the batch has run, and the unused arguments are
                // passed as empty strings.
                SendInfo.SendApprovalMessage(back.BillID, "", back.LoginID, StringResources.GetString(46367), "", back.DbName, back.EditionName, "");

                return StringResources.GetString(44253);

        }
    }
}
