using System.Data;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Members that every edition root (ERPV3IITop_98_3, ERPA8Top_98_3, AccessoryBillPhoneInterface,
    /// ElnoRix_12_8) implements and the business layer calls through the base.
    /// </summary>
    public abstract partial class BasePhoneInterface
    {
        public abstract DataTable GetUserDispatchAccountReport(Model.JsonClass.GetUserDispatchAccountReportModel model);
    }
}
