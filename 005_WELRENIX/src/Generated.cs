using System.Runtime.CompilerServices;

namespace WELRENIX
{
    public partial class Install
    {
        // The system tables, by the names the upgrade steps create them under.
        public string AnalystTable { get { return "Analyst"; } }
        public string AssemblyMasterTable { get { return "AssemblyMaster"; } }
        public string AuditFlowTable { get { return "AuditFlow"; } }
        public string BarCodeSetTable { get { return "BarCodeSet"; } }
        public string BrandTable { get { return "Brand"; } }
        public string BuyInStockTable { get { return "BuyInStock"; } }
        public string BuyOrderTable { get { return "BuyOrder"; } }
        public string ChildRowPreMoneyRecTable { get { return "ChildRowPreMoneyRec"; } }
        public string ChildRowPrePayMoneyTable { get { return "ChildRowPrePayMoney"; } }
        public string ClientHistoryTable { get { return "ClientHistory"; } }
        public string ClientTable { get { return "Client"; } }
        public string ClientTypeTable { get { return "ClientType"; } }
        public string CostAdjustTable { get { return "CostAdjust"; } }
        public string DistriInStockTable { get { return "DistriInStock"; } }
        public string DistriOutStockTable { get { return "DistriOutStock"; } }
        public string DumpTimeTable { get { return "DumpTime"; } }
        public string GoodTable { get { return "Good"; } }
        public string GoodsBrandTable { get { return "GoodsBrand"; } }
        public string LogRecordTable { get { return "LogRecord"; } }
        public string MoveStockTable { get { return "MoveStock"; } }
        public string OutInOfTypeTable { get { return "OutInOfType"; } }
        public string OutInUseTable { get { return "OutInUse"; } }
        public string OutOrInStockTable { get { return "OutOrInStock"; } }
        public string PayMentTable { get { return "PayMent"; } }
        public string PreMoneyRecTable { get { return "PreMoneyRec"; } }
        public string PrePayMoneyTable { get { return "PrePayMoney"; } }
        public string PrintMoudleTable { get { return "PrintMoudle"; } }
        public string PropertyDetailTable { get { return "PropertyDetail"; } }
        public string QuerySolutionTable { get { return "QuerySolution"; } }
        public string QuotedPriceTable { get { return "QuotedPrice"; } }
        public string ReceiptTable { get { return "Receipt"; } }
        public string ReportSetTable { get { return "ReportSet"; } }
        public string SaleOrderTable { get { return "SaleOrder"; } }
        public string SaleOutStockTable { get { return "SaleOutStock"; } }
        public string ShiftRecordTable { get { return "ShiftRecord"; } }
        public string SqlInjectionTable { get { return "SqlInjection"; } }
        public string StkCheckRecordTable { get { return "StkCheckRecord"; } }
        public string StockCheckMasterTable { get { return "StockCheckMaster"; } }
        public string StockCheckTable { get { return "StockCheck"; } }
        public string StorageTable { get { return "Storage"; } }
        public string SupplierTable { get { return "Supplier"; } }
        public string SysMenuTable { get { return "SysMenu"; } }
        public string SysRoleMenuTable { get { return "SysRoleMenu"; } }
        public string SysRoleTable { get { return "SysRole"; } }
        public string SysUserRoleTable { get { return "SysUserRole"; } }
        public string SysUserTable { get { return "SysUser"; } }
        public string TableStatusTable { get { return "TableStatus"; } }
        public string TypeTable { get { return "Type"; } }
        public string UnitTable { get { return "Unit"; } }
        public string UserPropertyTable { get { return "UserProperty"; } }
        public string VoucherSortTable { get { return "VoucherSort"; } }
        public string VoucherTable { get { return "Voucher"; } }
        public string WL_CRM_AssemblyDetailTable { get { return "WL_CRM_AssemblyDetail"; } }
        public string WL_CRM_AssemblyMasterTable { get { return "WL_CRM_AssemblyMaster"; } }
        public string WL_CRM_BuyCheckTable { get { return "WL_CRM_BuyCheck"; } }
        public string WL_CRM_BuyInStockTable { get { return "WL_CRM_BuyInStock"; } }
        public string WL_CRM_BuyOrderTable { get { return "WL_CRM_BuyOrder"; } }
        public string WL_CRM_CheckMasterTable { get { return "WL_CRM_CheckMaster"; } }
        public string WL_CRM_CostAdjustTable { get { return "WL_CRM_CostAdjust"; } }
        public string WL_CRM_DistriInStockTable { get { return "WL_CRM_DistriInStock"; } }
        public string WL_CRM_DistriOutStockTable { get { return "WL_CRM_DistriOutStock"; } }
        public string WL_CRM_GoodDetailedTable { get { return "WL_CRM_GoodDetailed"; } }
        public string WL_CRM_MoveStockTable { get { return "WL_CRM_MoveStock"; } }
        public string WL_CRM_OutOrInStockTable { get { return "WL_CRM_OutOrInStock"; } }
        public string WL_CRM_QuotedPriceTable { get { return "WL_CRM_QuotedPrice"; } }
        public string WL_CRM_SaleOrderTable { get { return "WL_CRM_SaleOrder"; } }
        public string WL_CRM_SaleOutStockTable { get { return "WL_CRM_SaleOutStock"; } }
        public string WL_CRM_StkCheckRecordTable { get { return "WL_CRM_StkCheckRecord"; } }
        public string WL_CRM_StockCheckMasterTable { get { return "WL_CRM_StockCheckMaster"; } }
        public string WL_CRM_StockCheckTable { get { return "WL_CRM_StockCheck"; } }
        public string WarehouseTable { get { return "Warehouse"; } }
        public string WinFrameTable { get { return "WinFrame"; } }
    }

    /// <summary>The table scripts of the upgrade steps: Installation\Scripts\Script\[name].sql.</summary>
    internal static partial class Script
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
    }

    /// <summary>Stand-in for this part's resource strings (not in the first commit): a key reads as its own name.</summary>
    internal static class Resources
    {
        private static string K([CallerMemberName] string name = null) { return name; }

        public static string ConsumeDetailNoRecommendContribute { get { return K(); } }
        public static string DBUpdateFail { get { return K(); } }
        public static string DeclarePriceTrendRule { get { return K(); } }
        public static string ErrorInfo { get { return K(); } }
        public static string InfoAdjust { get { return K(); } }
        public static string Region { get { return K(); } }
        public static string RegionCapacityTrend { get { return K(); } }
        public static string RegionDailyCapacityTrend { get { return K(); } }
        public static string RegionDailyCapacityTrendVersion { get { return K(); } }
        public static string RegionPriceTrend { get { return K(); } }
        public static string ReportCUserRate { get { return K(); } }
        public static string ReportCUserRate2 { get { return K(); } }
        public static string ReportConsumeValue { get { return K(); } }
        public static string ReportConsumeValue2 { get { return K(); } }
        public static string ReportDRBuySetValue { get { return K(); } }
        public static string ReportDRBuySetValue2 { get { return K(); } }
        public static string ReportDRTotal { get { return K(); } }
        public static string ReportDRTotal2 { get { return K(); } }
        public static string ReportDayRate { get { return K(); } }
        public static string ReportDayRate2 { get { return K(); } }
        public static string ReportDayRecommendRate30 { get { return K(); } }
        public static string ReportDayRecommendRate360 { get { return K(); } }
        public static string ReportPayToM { get { return K(); } }
        public static string ReportServicePackageBuyWay { get { return K(); } }
        public static string ReportUpgradeRate { get { return K(); } }
        public static string eightytest { get { return K(); } }
    }

    /// <summary>Stand-in for this part's language strings (not in the first commit): a key reads as its own name.</summary>
    internal static class Language
    {
        public const string StrFactory = "StrFactory";
        public const string StrRALMEVEL_Advanced = "StrRALMEVEL_Advanced";
        public const string StrWL_CRM_Client = "StrWL_CRM_Client";
        public const string StrWisdomWarehouseManagementSystemUpgradeWork = "StrWisdomWarehouseManagementSystemUpgradeWork";
        public const string Str_PersonalizedTable = "Str_PersonalizedTable";
    }

    internal static class Message
    {
        public const string StrNothing = "StrNothing";
    }
}

namespace ClassLibraryGJBZ.com.warthog.ECS.ActiveRecord
{
    /// <summary>A record table of the install data: its insert of one record id.</summary>
    public abstract class ActiveRecordTable<T>
    {
        public static string InsertSqlStr(string objId)
        {
            return "insert into " + typeof(T).Name + "(obj_id) values('" + (objId ?? "").Replace("'", "''") + "')";
        }
    }

    public sealed class J_adjl : ActiveRecordTable<J_adjl> { }
    public sealed class J_jdjl : ActiveRecordTable<J_jdjl> { }
    public sealed class J_jdjl_ygrw : ActiveRecordTable<J_jdjl_ygrw> { }
    public sealed class J_jdjl_ywrw : ActiveRecordTable<J_jdjl_ywrw> { }
    public sealed class J_jdsy : ActiveRecordTable<J_jdsy> { }
    public sealed class J_kfbg_sa : ActiveRecordTable<J_kfbg_sa> { }
    public sealed class J_zjsb : ActiveRecordTable<J_zjsb> { }
    public sealed class J_zjsb_created : ActiveRecordTable<J_zjsb_created> { }
    public sealed class J_zjsb_excelh : ActiveRecordTable<J_zjsb_excelh> { }
    public sealed class J_zjsb_excell : ActiveRecordTable<J_zjsb_excell> { }
    public sealed class J_zjsb_existsql : ActiveRecordTable<J_zjsb_existsql> { }
    public sealed class J_zjsb_exporti : ActiveRecordTable<J_zjsb_exporti> { }
    public sealed class J_zjsb_exporty : ActiveRecordTable<J_zjsb_exporty> { }
    public sealed class J_zjsb_filedata : ActiveRecordTable<J_zjsb_filedata> { }
    public sealed class J_zjsb_filepath : ActiveRecordTable<J_zjsb_filepath> { }
    public sealed class J_zjsb_h : ActiveRecordTable<J_zjsb_h> { }
    public sealed class J_zjsb_isexists : ActiveRecordTable<J_zjsb_isexists> { }
    public sealed class J_zjsb_isexport : ActiveRecordTable<J_zjsb_isexport> { }
    public sealed class J_zjsb_isexportf : ActiveRecordTable<J_zjsb_isexportf> { }
    public sealed class J_zjsb_isexportv : ActiveRecordTable<J_zjsb_isexportv> { }
    public sealed class J_zjsb_issyn : ActiveRecordTable<J_zjsb_issyn> { }
    public sealed class J_zjsb_l : ActiveRecordTable<J_zjsb_l> { }
    public sealed class J_zjsb_lx : ActiveRecordTable<J_zjsb_lx> { }
    public sealed class J_zjsb_mk : ActiveRecordTable<J_zjsb_mk> { }
    public sealed class J_zjsb_mkcode : ActiveRecordTable<J_zjsb_mkcode> { }
    public sealed class J_zjsb_mkname : ActiveRecordTable<J_zjsb_mkname> { }
    public sealed class J_zjsb_oper : ActiveRecordTable<J_zjsb_oper> { }
    public sealed class J_zjsb_opert : ActiveRecordTable<J_zjsb_opert> { }
    public sealed class J_zjsb_sb : ActiveRecordTable<J_zjsb_sb> { }
    public sealed class J_zjsb_sbzj : ActiveRecordTable<J_zjsb_sbzj> { }
    public sealed class J_zjsb_sjdw : ActiveRecordTable<J_zjsb_sjdw> { }
    public sealed class J_zjsb_sql : ActiveRecordTable<J_zjsb_sql> { }
    public sealed class J_zjsb_syn : ActiveRecordTable<J_zjsb_syn> { }
    public sealed class J_zjsb_synt : ActiveRecordTable<J_zjsb_synt> { }
    public sealed class J_zjsb_tj : ActiveRecordTable<J_zjsb_tj> { }
    public sealed class J_zjsb_typeid : ActiveRecordTable<J_zjsb_typeid> { }
    public sealed class J_zjsb_typename : ActiveRecordTable<J_zjsb_typename> { }
    public sealed class J_zjsb_updated : ActiveRecordTable<J_zjsb_updated> { }
    public sealed class J_zjsb_viewfilepath : ActiveRecordTable<J_zjsb_viewfilepath> { }
    public sealed class J_zjsb_viewh : ActiveRecordTable<J_zjsb_viewh> { }
    public sealed class J_zjsb_viewl : ActiveRecordTable<J_zjsb_viewl> { }
    public sealed class J_zjsb_viewsql : ActiveRecordTable<J_zjsb_viewsql> { }
    public sealed class J_zjsb_viewtj : ActiveRecordTable<J_zjsb_viewtj> { }
    public sealed class J_zjsbsmx : ActiveRecordTable<J_zjsbsmx> { }
    public sealed class J_zjsbsmx_createdt : ActiveRecordTable<J_zjsbsmx_createdt> { }
    public sealed class J_zjsbsmx_id : ActiveRecordTable<J_zjsbsmx_id> { }
    public sealed class J_zjsbsmx_lx : ActiveRecordTable<J_zjsbsmx_lx> { }
    public sealed class J_zjsbsmx_name : ActiveRecordTable<J_zjsbsmx_name> { }
    public sealed class J_zjsbsmx_oper : ActiveRecordTable<J_zjsbsmx_oper> { }
    public sealed class J_zjsbsmx_pjcode : ActiveRecordTable<J_zjsbsmx_pjcode> { }
    public sealed class J_zjsbsmx_ptcode : ActiveRecordTable<J_zjsbsmx_ptcode> { }
    public sealed class J_zjsbsmx_sbid : ActiveRecordTable<J_zjsbsmx_sbid> { }
    public sealed class J_zjsbsmx_scdw : ActiveRecordTable<J_zjsbsmx_scdw> { }
    public sealed class J_zjsbsmx_sflx : ActiveRecordTable<J_zjsbsmx_sflx> { }
    public sealed class J_zjsbsmx_sfmk : ActiveRecordTable<J_zjsbsmx_sfmk> { }
    public sealed class J_zjsbsmx_sfml : ActiveRecordTable<J_zjsbsmx_sfml> { }
    public sealed class J_zjsbsmx_sfname : ActiveRecordTable<J_zjsbsmx_sfname> { }
    public sealed class J_zjsbsmx_sfnw : ActiveRecordTable<J_zjsbsmx_sfnw> { }
    public sealed class J_zjsbsmx_sfsfyw : ActiveRecordTable<J_zjsbsmx_sfsfyw> { }
    public sealed class J_zjsbsmx_smby : ActiveRecordTable<J_zjsbsmx_smby> { }
    public sealed class J_zjsbsmx_smcd : ActiveRecordTable<J_zjsbsmx_smcd> { }
    public sealed class J_zjsbsmx_smdw : ActiveRecordTable<J_zjsbsmx_smdw> { }
    public sealed class J_zjsbsmx_smdwmc : ActiveRecordTable<J_zjsbsmx_smdwmc> { }
    public sealed class J_zjsbsmx_smfl : ActiveRecordTable<J_zjsbsmx_smfl> { }
    public sealed class J_zjsbsmx_smfp : ActiveRecordTable<J_zjsbsmx_smfp> { }
    public sealed class J_zjsbsmx_smfprs : ActiveRecordTable<J_zjsbsmx_smfprs> { }
    public sealed class J_zjsbsmx_smfzx : ActiveRecordTable<J_zjsbsmx_smfzx> { }
    public sealed class J_zjsbsmx_smfzxh : ActiveRecordTable<J_zjsbsmx_smfzxh> { }
    public sealed class J_zjsbsmx_smfzxj : ActiveRecordTable<J_zjsbsmx_smfzxj> { }
    public sealed class J_zjsbsmx_smjjd : ActiveRecordTable<J_zjsbsmx_smjjd> { }
    public sealed class J_zjsbsmx_smjlid : ActiveRecordTable<J_zjsbsmx_smjlid> { }
    public sealed class J_zjsbsmx_smkssj : ActiveRecordTable<J_zjsbsmx_smkssj> { }
    public sealed class J_zjsbsmx_smmc : ActiveRecordTable<J_zjsbsmx_smmc> { }
    public sealed class J_zjsbsmx_smmj : ActiveRecordTable<J_zjsbsmx_smmj> { }
    public sealed class J_zjsbsmx_smmq : ActiveRecordTable<J_zjsbsmx_smmq> { }
    public sealed class J_zjsbsmx_smno : ActiveRecordTable<J_zjsbsmx_smno> { }
    public sealed class J_zjsbsmx_smnoold : ActiveRecordTable<J_zjsbsmx_smnoold> { }
    public sealed class J_zjsbsmx_smny : ActiveRecordTable<J_zjsbsmx_smny> { }
    public sealed class J_zjsbsmx_smqkrn : ActiveRecordTable<J_zjsbsmx_smqkrn> { }
    public sealed class J_zjsbsmx_smsj : ActiveRecordTable<J_zjsbsmx_smsj> { }
    public sealed class J_zjsbsmx_smssmkid : ActiveRecordTable<J_zjsbsmx_smssmkid> { }
    public sealed class J_zjsbsmx_smstatus : ActiveRecordTable<J_zjsbsmx_smstatus> { }
    public sealed class J_zjsbsmx_smstatus1 : ActiveRecordTable<J_zjsbsmx_smstatus1> { }
    public sealed class J_zjsbsmx_smtc : ActiveRecordTable<J_zjsbsmx_smtc> { }
    public sealed class J_zjsbsmx_smtj : ActiveRecordTable<J_zjsbsmx_smtj> { }
    public sealed class J_zjsbsmx_smtjid : ActiveRecordTable<J_zjsbsmx_smtjid> { }
    public sealed class J_zjsbsmx_smtjzl : ActiveRecordTable<J_zjsbsmx_smtjzl> { }
    public sealed class J_zjsbsmx_smwzdw : ActiveRecordTable<J_zjsbsmx_smwzdw> { }
    public sealed class J_zjsbsmx_smwzdwmc : ActiveRecordTable<J_zjsbsmx_smwzdwmc> { }
    public sealed class J_zjsbsmx_smxb : ActiveRecordTable<J_zjsbsmx_smxb> { }
    public sealed class J_zjsbsmx_smxmid : ActiveRecordTable<J_zjsbsmx_smxmid> { }
    public sealed class J_zjsbsmx_smxmmc : ActiveRecordTable<J_zjsbsmx_smxmmc> { }
    public sealed class J_zjsbsmx_smxmnp : ActiveRecordTable<J_zjsbsmx_smxmnp> { }
    public sealed class J_zjsbsmx_smxmxs : ActiveRecordTable<J_zjsbsmx_smxmxs> { }
    public sealed class J_zjsbsmx_smxzqh : ActiveRecordTable<J_zjsbsmx_smxzqh> { }
    public sealed class J_zjsbsmx_smxzqhdm : ActiveRecordTable<J_zjsbsmx_smxzqhdm> { }
    public sealed class J_zjsbsmx_smydw : ActiveRecordTable<J_zjsbsmx_smydw> { }
    public sealed class J_zjsbsmx_smydwmc : ActiveRecordTable<J_zjsbsmx_smydwmc> { }
    public sealed class J_zjsbsmx_smzdmc : ActiveRecordTable<J_zjsbsmx_smzdmc> { }
    public sealed class J_zjsbsmx_smzdmj : ActiveRecordTable<J_zjsbsmx_smzdmj> { }
    public sealed class J_zjsbsmx_smzdmq : ActiveRecordTable<J_zjsbsmx_smzdmq> { }
    public sealed class J_zjsbsmx_smzdnm : ActiveRecordTable<J_zjsbsmx_smzdnm> { }
    public sealed class J_zjsbsmx_smzdnp : ActiveRecordTable<J_zjsbsmx_smzdnp> { }
    public sealed class J_zjsbsmx_smzdnw : ActiveRecordTable<J_zjsbsmx_smzdnw> { }
    public sealed class J_zjsbsmx_smzdny : ActiveRecordTable<J_zjsbsmx_smzdny> { }
    public sealed class J_zjsbsmx_smzdxb : ActiveRecordTable<J_zjsbsmx_smzdxb> { }
    public sealed class J_zjsbsmx_smzdxs : ActiveRecordTable<J_zjsbsmx_smzdxs> { }
    public sealed class J_zjsbsmx_smzydw : ActiveRecordTable<J_zjsbsmx_smzydw> { }
    public sealed class J_zjsbsmx_smzydwmc : ActiveRecordTable<J_zjsbsmx_smzydwmc> { }
    public sealed class J_zjsbsmx_sortid : ActiveRecordTable<J_zjsbsmx_sortid> { }
    public sealed class J_zjsbsmx_tbid : ActiveRecordTable<J_zjsbsmx_tbid> { }
    public sealed class J_zjsbsmx_typeid : ActiveRecordTable<J_zjsbsmx_typeid> { }
    public sealed class J_zjsbsmx_uuid : ActiveRecordTable<J_zjsbsmx_uuid> { }
    public sealed class J_zjsbsmx_zxh : ActiveRecordTable<J_zjsbsmx_zxh> { }
    public sealed class J_zjsbtb : ActiveRecordTable<J_zjsbtb> { }
    public sealed class J_zjsbtb_name : ActiveRecordTable<J_zjsbtb_name> { }
    public sealed class J_zjsbtb_sjdw : ActiveRecordTable<J_zjsbtb_sjdw> { }
    public sealed class J_zjsbtb_typeid : ActiveRecordTable<J_zjsbtb_typeid> { }
    public sealed class J_zjsbtb_typename : ActiveRecordTable<J_zjsbtb_typename> { }
    public sealed class J_zjsbzj : ActiveRecordTable<J_zjsbzj> { }
    public sealed class J_zjsbzj_created : ActiveRecordTable<J_zjsbzj_created> { }
    public sealed class J_zjsbzj_desp : ActiveRecordTable<J_zjsbzj_desp> { }
    public sealed class J_zjsbzj_h : ActiveRecordTable<J_zjsbzj_h> { }
    public sealed class J_zjsbzj_l : ActiveRecordTable<J_zjsbzj_l> { }
    public sealed class J_zjsbzj_mk : ActiveRecordTable<J_zjsbzj_mk> { }
    public sealed class J_zjsbzj_name : ActiveRecordTable<J_zjsbzj_name> { }
    public sealed class J_zjsbzj_oper : ActiveRecordTable<J_zjsbzj_oper> { }
    public sealed class J_zjsbzj_opert : ActiveRecordTable<J_zjsbzj_opert> { }
    public sealed class J_zjsbzj_sfyc : ActiveRecordTable<J_zjsbzj_sfyc> { }
    public sealed class J_zjsbzj_tjh : ActiveRecordTable<J_zjsbzj_tjh> { }
    public sealed class J_zjsbzj_tjl : ActiveRecordTable<J_zjsbzj_tjl> { }
    public sealed class J_zjsbzj_typeid : ActiveRecordTable<J_zjsbzj_typeid> { }
    public sealed class J_zjsbzj_typename : ActiveRecordTable<J_zjsbzj_typename> { }
    public sealed class J_zjsbzj_updated : ActiveRecordTable<J_zjsbzj_updated> { }
    public sealed class J_zjsbzj_zxh : ActiveRecordTable<J_zjsbzj_zxh> { }
}
