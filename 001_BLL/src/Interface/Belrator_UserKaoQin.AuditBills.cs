using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Attendance audit bills and the workflow bill lists of the phone web service.</summary>
    public partial class Belrator_UserKaoQin
    {
        public HashObject GetUserKaoQinAuditBillList(GetUserKaoQinAuditBillListObject model) { return Ok(Edition(model).GetUserKaoQinAuditBillList(model)); }

        public HashObject SubmitAuditUserKaoQinAuditBill(SubmitAuditUserKaoQinAuditBillObject model) { return Done(Edition(model).SubmitAuditUserKaoQinAuditBill(model)); }

        public HashObject GetMySubmitWorkflowBillList(WorkflowRequestModel model) { return Ok(Edition(model).GetMySubmitWorkflowBillList(model)); }

        public HashObject GetMyApprovalWorkflowBillList(WorkflowRequestModel model) { return Ok(Edition(model).GetMyApprovalWorkflowBillList(model)); }

        public HashObject GetWorkflowBillStatus(BillStatusRequestModel model) { return Ok(Edition(model).GetWorkflowBillStatus(model)); }
    }
}
