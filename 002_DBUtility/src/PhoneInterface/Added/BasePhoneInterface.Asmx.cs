using System.Data;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Data calls of the phone web service's business objects that no edition implements: like the
    /// base's other such members, each reads the account set's stored procedure of its name.
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public virtual DataTable GetDispatchBillList(GetDispatchBillListModel model) { return FirstTable(RunProcedure(model.DbName, "GetDispatchBillList", model)); }

        public virtual DataTable CarDispatchFinishBillList(CarDispatchFinishBillListModel model) { return FirstTable(RunProcedure(model.DbName, "CarDispatchFinishBillList", model)); }

        public virtual DataTable DispatchUserGetBill(DispatchUserGetBillObject model) { return FirstTable(RunProcedure(model.DbName, "DispatchUserGetBill", model)); }
    }
}
