namespace DBUtility.WEBEditionName
{
    internal static class BeaconHotel
    {
        /// <summary>The statement values of one bill (@BillID).</summary>
        internal static object CreateParameter(string billId) { return new { BillID = billId }; }
    }
}
