using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>Expense bill lists and audit of the phone web service.</summary>
    public partial class MoneyBill
    {
        /// <summary>Audits (posts) the expense bill in the account set.</summary>
        public HashObject MoneyBillAudit(SubmitAuditMoneyBillModel model) { return Done(Edition(model).MoneyBillDlyAccount(model)); }

        public HashObject GetMoneyBillList(GetMoneyBillListModel model) { return Ok(Edition(model).GetMoneyBillList(model)); }

        public HashObject GetMySubmitMoneyBillList(CostApprovalRequestModel model) { return Ok(Edition(model).GetMySubmitMoneyBillList(model)); }

        public HashObject GetMyApprovalMoneyBillList(CostApprovalRequestModel model) { return Ok(Edition(model).GetMyApprovalMoneyBillList(model)); }
    }
}
