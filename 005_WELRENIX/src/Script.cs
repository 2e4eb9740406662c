using System.Runtime.CompilerServices;

namespace WELRENIX
{
    /// <summary>The table scripts of the upgrade steps: Installation\Scripts\Script\[name].sql.</summary>
    internal static class Script
    {
        private static string R([CallerMemberName] string name = null) { return InstallScripts.Read("Script", name); }

        public static string AnalystScript { get { return R(); } }
        public static string AssemblyMasterScript { get { return R(); } }
        public static string AuditFlowScript { get { return R(); } }
        public static string BarCodeSetScript { get { return R(); } }
        public static string BrandScript { get { return R(); } }
        public static string BuyInStockScript { get { return R(); } }
        public static string BuyOrderScript { get { return R(); } }
        public static string ChildRowPreMoneyRecScript { get { return R(); } }
        public static string ChildRowPrePayMoneyScript { get { return R(); } }
        public static string ClientHistoryScript { get { return R(); } }
        public static string ClientScript { get { return R(); } }
        public static string ClientTypeScript { get { return R(); } }
        public static string CostAdjustScript { get { return R(); } }
        public static string DistriInStockScript { get { return R(); } }
        public static string DistriOutStockScript { get { return R(); } }
        public static string DumpTimeScript { get { return R(); } }
        public static string GoodScript { get { return R(); } }
        public static string GoodsBrandScript { get { return R(); } }
        public static string LogRecordScript { get { return R(); } }
        public static string MoveStockScript { get { return R(); } }
        public static string OutInOfTypeScript { get { return R(); } }
        public static string OutInUseScript { get { return R(); } }
        public static string OutOrInStockScript { get { return R(); } }
        public static string PayMentScript { get { return R(); } }
        public static string PreMoneyRecScript { get { return R(); } }
        public static string PrePayMoneyScript { get { return R(); } }
        public static string PropertyDetailScript { get { return R(); } }
        public static string QuerySolutionScript { get { return R(); } }
        public static string QuotedPriceScript { get { return R(); } }
        public static string ReceiptScript { get { return R(); } }
        public static string ReportSetScript { get { return R(); } }
        public static string SaleOrderScript { get { return R(); } }
        public static string SaleOutStockScript { get { return R(); } }
        public static string ShiftRecordScript { get { return R(); } }
        public static string SqlInjectionScript { get { return R(); } }
        public static string StkCheckRecordScript { get { return R(); } }
        public static string StockCheckMasterScript { get { return R(); } }
        public static string StockCheckScript { get { return R(); } }
        public static string StorageScript { get { return R(); } }
        public static string SupplierScript { get { return R(); } }
        public static string SysmenuScript { get { return R(); } }
        public static string SysroleScipt { get { return R(); } }
        public static string SysroleemenuScipt { get { return R(); } }
        public static string SysuserScipt { get { return R(); } }
        public static string SysuserroleScipt { get { return R(); } }
        public static string TableStatusScript { get { return R(); } }
        public static string TypeScript { get { return R(); } }
        public static string UnitScript { get { return R(); } }
        public static string UserPropertyScript { get { return R(); } }
        public static string VoucherScipt { get { return R(); } }
        public static string VoucherSortScript { get { return R(); } }
        public static string WL_CRM_AssemblyDetailScript { get { return R(); } }
        public static string WL_CRM_AssemblyMasterScript { get { return R(); } }
        public static string WL_CRM_BuyCheckScript { get { return R(); } }
        public static string WL_CRM_BuyInStockScript { get { return R(); } }
        public static string WL_CRM_BuyOrderScript { get { return R(); } }
        public static string WL_CRM_CheckMasterScript { get { return R(); } }
        public static string WL_CRM_CostAdjustScript { get { return R(); } }
        public static string WL_CRM_DistriInStockScript { get { return R(); } }
        public static string WL_CRM_DistriOutStockScript { get { return R(); } }
        public static string WL_CRM_GoodDetailedScript { get { return R(); } }
        public static string WL_CRM_MoveStockScript { get { return R(); } }
        public static string WL_CRM_OutOrInStockScript { get { return R(); } }
        public static string WL_CRM_QuotedPriceScript { get { return R(); } }
        public static string WL_CRM_SaleOrderScript { get { return R(); } }
        public static string WL_CRM_SaleOutStockScript { get { return R(); } }
        public static string WL_CRM_StkCheckRecordScript { get { return R(); } }
        public static string WL_CRM_StockCheckMasterScript { get { return R(); } }
        public static string WL_CRM_StockCheckScript { get { return R(); } }
        public static string WL_Sys_PrintMoudleScript { get { return R(); } }
        public static string WarehouseScript { get { return R(); } }
        public static string WinFrameScript { get { return R(); } }
        public static string AddAutomaticShadeListStatus() { return R(); }
        public static string AddNotesTable() { return R(); }
        public static string AddRefarticle() { return R(); }
        public static string BuyCheckTableStatusToCRM() { return R(); }
        public static string CreateSysteData() { return R(); }
        public static string DropDataBackup() { return R(); }
        public static string DropSysteData() { return R(); }
        public static string DropUserPropertyCode() { return R(); }
        public static string OrdinaryAccountsExport() { return R(); }
        public static string RecoverClose() { return R(); }

        /// <summary>Creates the table from its column script when it is missing.</summary>
        public static string CreateTable(string tableName, string columnScript, string fileGroupData, string fileGroupIndex)
        {
            return "if object_id('" + tableName + "','U') is null create table " + tableName + "(" + columnScript + ") ON " + fileGroupData + ";\r\n";
        }

        public static string CloseCheckConstraint(string tableName)
        {
            return "alter table " + tableName + " nocheck constraint all;\r\n";
        }
    }
}
