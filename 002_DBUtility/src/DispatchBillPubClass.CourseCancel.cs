using System;
using System.Data;

namespace DBUtility
{
    // The dispatch-bill cancellation of the web pages (WltDispatchController.CancelDispatch.cs): the bill's course
    // is loaded for the signed-in account, given its step, and saved as one course record.
    public partial class DispatchBillPubClass
    {
        /// <summary>The states of a dispatch bill (Bill_Status); 1 is audited, as the bills' other states (BillState 1 = audited).</summary>
        public enum BillStatus { 已核 = 1 }

        /// <summary>How a dispatch bill is read back into the ERP bill (Read_Type).</summary>
        public enum ReadType { 读单方式 }

        /// <summary>The account that works on the bill.</summary>
        public class UserAccount
        {
            public string AccountMsgToken { get; set; }
        }

        private UserAccount courseUser;
        private string courseBillKey;

        public string ContainerKey { get; set; }
        public string Appcode { get; set; }
        public string Bill_Type { get; set; }
        /// <summary>The step (Steps) the course records.</summary>
        public int DispatchBillStatus { get; set; }
        public string errMsg { get; set; }

        /// <summary>Takes the bill and the account whose course the next save records.</summary>
        public void Belrator_DispatchBillCourseLoad(UserAccount user, string billKey)
        {
            courseUser = user;
            courseBillKey = billKey;
        }

        /// <summary>Records the loaded bill's step in the request's account set (Belrator_SaveDispatchBillCourse).</summary>
        public bool Belrator_DispatchBillCourseSave()
        {
            return Belrator_SaveDispatchBillCourse(new Belrator_DispatchBillCourse
            {
                DbName = WEBEditionName.WebRequestAccount.DbName,
                BillID = courseBillKey,
                BillNo = courseBillKey,
                BillCode = ContainerKey,
                PlantCode = Appcode,
                BillType = Bill_Type,
                StepEnum = (Steps)DispatchBillStatus,
                Content = errMsg,
                UserID = courseUser == null ? null : courseUser.AccountMsgToken,
                SubmitDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            });
        }

        /// <summary>Writes the dispatch bill back into the ERP bill (DispatchWriteGraspBill).</summary>
        public bool ReadWriteWlt_DispatchBillSave(Model.JsonClass.DispatchWriteGraspBillModel model) { return DispatchWriteGraspBill(model); }
    }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        /// <summary>Sends the dispatch message to the receivers (SendInformation).</summary>
        public void SendMessageDispatchNR(DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
    }
}
