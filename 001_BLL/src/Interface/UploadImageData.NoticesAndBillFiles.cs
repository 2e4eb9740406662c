using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Notices: the company's notices, marking one read, and the count of unread ones.</summary>
    public partial class UploadImageData
    {
        public HashObject GetComNotice(GetComNoticeRootObject model) { return Ok(Edition(model).GetComNotice(model)); }
        public HashObject NoticeRead(NoticeRead model) { return Done(Edition(model).NoticeRead(model)); }
        public HashObject GetNoticeMessageCount(GetNoticeMessageCount model) { return Ok(Edition(model).GetNoticeMessageCount(model)); }
    }

    public partial class TestZT
    {
        /// <summary>The link a delivery is shared by.</summary>
        public HashObject GetDispatchShareUrl(GetDispatchShareUrlObject model)
        {
            return SetSucessHashObject(CreateStandardHashObject(), "1", "", "", DBUtility.PhoneInterface.BasePhoneInterface.GetPhoneInterface(model.EditionName).GetDispatchShareUrl(model));
        }
    }

    /// <summary>Bills waiting for the user's approval; declared on the base class because it carries the class's name.</summary>
    public abstract partial class ApprovedBLL : BaseInterfaceBLL
    {
        public HashObject GetApproved(GetApprovedRootObject model) { return ((GetApproved)this).IsNoApproved(model); }
    }

    /// <summary>The summary and attachments of a posted bill: editing them and removing an attachment.</summary>
    public partial class GetGraspBillFiles : WebServiceBLL
    {
        public HashObject GetEditBillSummaryByAccountBill(EditBillSummaryByAccountBill model) { return Ok(Edition(model).SubmitEditBillSummaryByAccountBill(model)); }

        public HashObject GetEditBillAccessoryByAccountBill(EditBillAccessoryByAccountBill model)
        {
            // The edition sets the message only when it refuses the change.
            string message = "";
            System.Data.DataTable dt = Edition(model).SubmitEditBillAccessoryByAccountBill(model, ref message);
            return SetSucessHashObject(CreateStandardHashObject(), string.IsNullOrEmpty(message) ? "1" : "0", "", message, dt);
        }

        /// <summary>The reply carries the edition's message, which tells whether the attachment went.</summary>
        public HashObject GetDeleteBillAccessoryByAccountBill(DeleteBillAccessoryByAccountBill model) { return Ok(Edition(model).DeleteBillAccessoryByAccountBill(model)); }
    }
}

namespace BLL
{
    public static partial class DALFactory
    {
        public static class GraspBillFilesFactory
        {
            public static BLL.Interface.GetGraspBillFiles GetGraspBillFiles() { return new BLL.Interface.GetGraspBillFiles(); }
        }
    }
}
