namespace DBUtility.WEBEditionName
{
    internal static partial class PubClass
    {
        /// <summary>Flags the changed customer's records for the phones to take again.</summary>
        internal static void ClearBtypeCache(string dbName, string typeId) { BtypeTagUpdater.UpdateBtypeUpdateTag(dbName, typeId); }
    }
}
