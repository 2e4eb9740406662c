namespace DBUtility.WEBEditionName
{
    /// <summary>The kind of a bill's main-file fields (the field list GetBillCommon1ManageFieldsSql reads).</summary>
    internal sealed class BillCommon1ManageMainFileField { }
}
