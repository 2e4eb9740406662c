using System.Data;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using Singletons;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The phone web service's names for the bill object's sign-link event and delivery calls.</summary>
    public partial class SubmitBill
    {
        // The web methods record a sign-link event (edition, database, work bench, event, event detail) under these names.
        public bool InsertAPI(string EditionName, string DbName, string WorkBenchID, string EventID, string EventDetailID) { return SaveBelrator_UserSignLinkEvent(EditionName, DbName, WorkBenchID, EventID, EventDetailID); }

        public bool GetAndroidBill(string EditionName, string DbName, string WorkBenchID, string EventID, string EventDetailID) { return SaveBelrator_UserSignLinkEvent(EditionName, DbName, WorkBenchID, EventID, EventDetailID); }

        public bool SubmitBillEvent(string EditionName, string DbName, string WorkBenchID, string EventID, string EventDetailID) { return SaveBelrator_UserSignLinkEvent(EditionName, DbName, WorkBenchID, EventID, EventDetailID); }

        /// <summary>Saves the phone's delivery bill; the reply is the status and message the save leaves.</summary>
        public ReturnList SubmitDispatchBill(DispatchBill model)
        {
            ReturnList ret = new ReturnList();
            SubmitDispatchBillIndex(model, ref ret);
            return ret;
        }

        /// <summary>A delivery user takes the bills of the request (the account set's procedure decides which).</summary>
        public HashObject DispatchUserGetBill(DispatchUserGetBillObject model)
        {
            DataTable dt = BasePhoneInterface.GetPhoneInterface(model.EditionName).DispatchUserGetBill(model);
            return InterfaceHashObject(ErrorCode, StringTable.GetString(3422), "", "", dt);
        }
    }
}
