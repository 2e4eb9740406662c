using System.Runtime.CompilerServices;

namespace WELRENIX
{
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
