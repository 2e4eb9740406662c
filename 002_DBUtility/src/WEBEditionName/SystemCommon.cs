namespace DBUtility.WEBEditionName
{
    internal static partial class SystemCommon
    {
        /// <summary>Flags the changed customer's records for the phones to take again.</summary>
        internal static void RefreshBtypeCache(string dbName, string typeId) { BtypeTagUpdater.UpdateBtypeUpdateTag(dbName, typeId); }
    }
}
