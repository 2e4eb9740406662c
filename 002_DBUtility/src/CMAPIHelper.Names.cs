using System.Configuration;

namespace DBUtility
{
    // The names of the ERP interface library that the web pages' vehicle-loading data uses: bill kinds,
    // the local SQLite tables of synced bills and the image server address (setting
    // PlatformUniversalImageHttpAddress). The kinds are their own names; the tables are the names the
    // same pages' SQL spells out.
    public static partial class CMAPIHelper
    {
        public static class BillType { public const string NNHBill = "nn"; }
        public static class BelratorBillType { public const string CarLoadBill = "CarLoadBill"; public const string NNHBill = "NNHBill"; }
        public static class DataSyncBillType { public const string ZC = "ZC"; public const string BZ = "BZ"; }
        public static class EquipmentProvider { public const string StandardFan = "StandardFan"; public const string BelratorBill = "BelratorBill"; }

        public static class SQLiteTable
        {
            public const string V11_BscuiNnbscarloadbillP = "V11_bscui_nnbscarloadbill_p";
            public const string V11_BsArFarmOrderP = "V11_bsArFarmOrder_p";
            public const string V11_CuiSaleBillList = "V11_cui_SaleBillList";
        }

        public static class ConfigVariables
        {
            public static string PlatformUniversalImageHttpAddress { get { return ConfigurationManager.AppSettings["PlatformUniversalImageHttpAddress"]; } }
        }
    }
}
