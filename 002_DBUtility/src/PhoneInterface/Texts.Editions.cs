using System.Data;

// Stand-ins for the tables of SQL text, column, parameter and message names that the edition classes
// read by name: their data is not in the first commit, so each entry returns its own name. They decode
// nothing.
namespace DBUtility.PhoneInterface
{
    internal static class CMSql
    {
        internal const string GetXNSaleTotalReport_where_1 = "GetXNSaleTotalReport_where_1";
        internal const string GetXNSaleTotalReport_where_2 = "GetXNSaleTotalReport_where_2";
        internal const string GetXNSaleTotalReport_where_3 = "GetXNSaleTotalReport_where_3";
        internal const string xn_t_cuss = "xn_t_cuss";
        internal const string GetXNSaleTotalReport_14_0_1 = "GetXNSaleTotalReport_14_0_1";
        internal const string GetXNSaleTotalReport_14_0_2 = "GetXNSaleTotalReport_14_0_2";
        internal const string GetXNSaleTotalReport_14_0_3 = "GetXNSaleTotalReport_14_0_3";
        internal const string GetXNSaleTotalReport_14_0_4 = "GetXNSaleTotalReport_14_0_4";
        internal const string GetXNSaleTotalReport_14_0_5 = "GetXNSaleTotalReport_14_0_5";
        internal const string GetXNSaleTotalReport_14_0_6 = "GetXNSaleTotalReport_14_0_6";
        internal const string GetXNSaleTotalReport_14_0_7 = "GetXNSaleTotalReport_14_0_7";
        internal const string GetXNSaleTotalReport_14_0_8 = "GetXNSaleTotalReport_14_0_8";
        internal const string GetXNSaleTotalReport_14_0_9 = "GetXNSaleTotalReport_14_0_9";
        internal const string GetXNSaleTotalReport_14_0_10 = "GetXNSaleTotalReport_14_0_10";
        internal const string GetXNSaleTotalReport_14_0_11 = "GetXNSaleTotalReport_14_0_11";
        internal const string GetXNSaleTotalReport_14_0_12 = "GetXNSaleTotalReport_14_0_12";
        internal const string GetXNSaleTotalReport_14_0_13 = "GetXNSaleTotalReport_14_0_13";
        internal const string GetXNSaleTotalReport_14_0_14 = "GetXNSaleTotalReport_14_0_14";
        internal const string GetXNSaleTotalReport_14_0_15 = "GetXNSaleTotalReport_14_0_15";
        internal const string GetXNSaleTotalReport_14_0_16 = "GetXNSaleTotalReport_14_0_16";
        internal const string GetXNSaleTotalReport_14_0_17 = "GetXNSaleTotalReport_14_0_17";
        internal const string GetXNSaleTotalReport_14_0_18 = "GetXNSaleTotalReport_14_0_18";
        internal const string GetXNSaleTotalReport_14_0_19 = "GetXNSaleTotalReport_14_0_19";
        internal const string GetXNSaleTotalReport_14_0_20 = "GetXNSaleTotalReport_14_0_20";
        internal const string GetXNSaleTotalReport_14_0_21 = "GetXNSaleTotalReport_14_0_21";
        internal const string GetXNSaleTotalReport_14_0_22 = "GetXNSaleTotalReport_14_0_22";
        internal const string GetXNSaleTotalReport_14_0_23 = "GetXNSaleTotalReport_14_0_23";
        internal const string GetXNSaleTotalReport_14_0_24 = "GetXNSaleTotalReport_14_0_24";
        internal const string GetXNSaleTotalReport_14_0_25 = "GetXNSaleTotalReport_14_0_25";
        internal const string GetCusBatchStrSql = "GetCusBatchStrSql";
        internal const string GetNPPTypeStockQty = "GetNPPTypeStockQty";
        internal const string GetXNAreaStockreportSelector = "GetXNAreaStockreportSelector";
    }
    internal static class WebApiConfigConst
    {
        internal const string PN_ARBill = "PN_ARBill";
        internal const string PN_ARMatchBill = "PN_ARMatchBill";
        internal const string PN_AROtherBill = "PN_AROtherBill";
        internal const string PN_ARAdjustBill = "PN_ARAdjustBill";
        internal const string PN_ARVoucher = "PN_ARVoucher";
        internal const string PN_APBill = "PN_APBill";
        internal const string PN_APMatchBill = "PN_APMatchBill";
        internal const string PN_APVoucher = "PN_APVoucher";
        internal const string PN_ARPrecharge = "PN_ARPrecharge";
        internal const string PN_APPrepayment = "PN_APPrepayment";
        internal const string ReturnResult = "ReturnResult";
        internal const string ReturnResult1 = "ReturnResult1";
        internal const string ReturnResult2 = "ReturnResult2";
        internal const string FMCID = "FMCID";
        internal const string ReturnResult3 = "ReturnResult3";
        internal const string VersionFlag = "VersionFlag";
        internal const string V2 = "V2";
        internal const string V1 = "V1";
        internal const string QueryTypeList = "QueryTypeList";
        internal const string SP_GetStoreDeliveryApplyOfBillList = "SP_GetStoreDeliveryApplyOfBillList";
        internal const string QueryTypeHead = "QueryTypeHead";
        internal const string QueryTypeBody = "QueryTypeBody";
    }
    internal static class InterfaceParmName
    {
        internal const string ResultFileInfo = "ResultFileInfo";
        internal const string ResultCommodityList = "ResultCommodityList";
        internal const string ValueType = "ValueType";
        internal const string BridgeCode = "BridgeCode";
        internal const string ResultCommodityClassList = "ResultCommodityClassList";
        internal const string ResultAgreementList = "ResultAgreementList";
        internal const string ResultImplementList = "ResultImplementList";
        internal const string ResultLastInspection = "ResultLastInspection";
        internal const string ResultLastPlan = "ResultLastPlan";
        internal const string ResultPlanList = "ResultPlanList";
        internal const string CommodityValue = "CommodityValue";
        internal const string CommodityCode = "CommodityCode";
        internal const string ResultPlanCommodity = "ResultPlanCommodity";
        internal const string ConditionValue = "ConditionValue";
        internal const string ResultPlanCondition = "ResultPlanCondition";
    }
    internal static class StoreScripts
    {
        internal const string GetCommodityDisplayAgreementData = "GetCommodityDisplayAgreementData";
        internal const string GetCommodityDisplayAgreementList = "GetCommodityDisplayAgreementList";
        internal const string GetCommodityDisplayPlanData = "GetCommodityDisplayPlanData";
        internal const string GetCommodityDisplayPlanList = "GetCommodityDisplayPlanList";
        internal const string GetCommodityDisplayPlanCommodity = "GetCommodityDisplayPlanCommodity";
        internal const string GetCommodityDisplayPlanCondition = "GetCommodityDisplayPlanCondition";
    }
    internal static class HHIOrTop_12
    {
        internal const string ICC_SP_BaggingTaskBillHeaderList = "ICC_SP_BaggingTaskBillHeaderList";
        internal const string USP_SubmitStoreDeliveryBillCheck = "USP_SubmitStoreDeliveryBillCheck";
        internal const string StoreDeliveryBillBack = "StoreDeliveryBillBack";
        internal const string USP_UpdateBillCode = "USP_UpdateBillCode";
        internal const string USP_DeleteDeliveryCheckBill = "USP_DeleteDeliveryCheckBill";
    }
    internal static class ConstRes
    {
        internal const string CodeYes = "CodeYes";
        internal const string CodeFail = "CodeFail";
    }
    internal static class HHITop
    {
        internal const string Info_ = "Info_";
        internal const string Error_ = "Error_";
        internal const string Are_YES_ = "Are_YES_";
    }
    internal static class ERPA8SQLCode
    {
        internal const string updateIsService = "updateIsService";
        internal const string GetApprovedOf8Top = "GetApprovedOf8Top";
    }
    internal static class SqlTable
    {
        internal const string t_ICItem = "t_ICItem";
        internal const string CHR_BarcodePrint = "CHR_BarcodePrint";
    }
    internal static class MssTbName
    {
        internal const string Dlea = "Dlea";
        internal const string DispatchGiveBackBill = "DispatchGiveBackBill";
    }
    internal static class ChMyTable
    {
        internal const string cp = "cp";
        internal const string ptype_barcode = "ptype_barcode";
        internal const string ptype_barcode1 = "ptype_barcode1";
        internal const string ptypestockqty = "ptypestockqty";
    }
    internal static class StaticString
    {
        internal const string 发货补货加盟店负责人 = "发货补货加盟店负责人";
        internal const string 修改成功 = "修改成功";
        internal const string 修改失败 = "修改失败";
    }
    internal static class Str
    {
        internal const string Db_value_j = "Db_value_j";
    }
    internal static class clsPub
    {
        internal const string Pub_Pubstr = "Pub_Pubstr";
    }
    internal static class HH_ConstHelper
    {
        internal const string PAGE = "PAGE";
        internal const string PAGE_INDEX = "PAGE_INDEX";
        internal const string PAGE_SIZE = "PAGE_SIZE";
        internal const string INTERFACE_TYPE = "INTERFACE_TYPE";
        internal const string CARD_CODE = "CARD_CODE";
        internal const string CARD = "CARD";
        internal const string CARD_TYPE_CODE = "CARD_TYPE_CODE";
        internal const string CARD_VALID_TIME = "CARD_VALID_TIME";
        internal const string ISSUE_ORGAN = "ISSUE_ORGAN";
        internal const string V03906 = "V03906";
        internal const string V03651 = "V03651";
        internal const string V10054 = "V10054";
        internal const string TRANSACTION_DATE = "TRANSACTION_DATE";
        internal const string V04853 = "V04853";
        internal const string CARD_ISSUE_DATE = "CARD_ISSUE_DATE";
        internal const string BUSI_NAME = "BUSI_NAME";
        internal const string V04854 = "V04854";
        internal const string V04855 = "V04855";
        internal const string V10017 = "V10017";
        internal const string MOBILE = "MOBILE";
        internal const string CERTIF_NO = "CERTIF_NO";
        internal const string CERTIF_TYPE_CODE = "CERTIF_TYPE_CODE";
        internal const string INTERFACE_INVOKE_LOG = "INTERFACE_INVOKE_LOG";
        internal const string VIP_CARD_QUERY_MIDDLE = "VIP_CARD_QUERY_MIDDLE";
        internal const string VIP_CARD_QUERY_END = "VIP_CARD_QUERY_END";
        /// <summary>The log table the interface call read back.</summary>
        internal static DataTable OperationSecond(DataTable table) { return table; }
    }
    internal static class ConstHelper
    {
        internal const string ON_SELECT = "ON_SELECT";
        internal const string OPERATION_CODE_ZERO = "OPERATION_CODE_ZERO";
        internal const string INTERFACE_CALL_ERROR = "INTERFACE_CALL_ERROR";
        internal const string GetCommodityDisplayPlanDataByLabelCodeSP = "GetCommodityDisplayPlanDataByLabelCodeSP";
        internal const string GetCommodityDisplayAgreementDataByLabelCodeSP = "GetCommodityDisplayAgreementDataByLabelCodeSP";
        internal const string OutDataContractItem = "OutDataContractItem";
        internal const string RetCodeDataContractItem = "RetCodeDataContractItem";
        internal const string nowtime = "nowtime";
        internal const string DbTableHandleDataContractDataItem = "DbTableHandleDataContractDataItem";
        internal const string OutDataContractCheckIntegrityItem = "OutDataContractCheckIntegrityItem";
        internal static string GetConnectionString(string dbName) { return PhoneDb.ConnectionString(dbName); }
    }
    internal static class Resources
    {
        internal static class Resource
        {
            internal const string NoSend = "NoSend";
            internal const string SelectFromTable = "SelectFromTable";
            internal const string WhereDBH = "WhereDBH";
            internal const string LeftJoinTable = "LeftJoinTable";
            internal const string InnerJoinTable = "InnerJoinTable";
            internal const string LeftJoinTableFillIOInfo = "LeftJoinTableFillIOInfo";
            internal const string LeftJoinTableMateria = "LeftJoinTableMateria";
            internal const string Plat = "Plat";
            internal const string DirectStringFormat = "DirectStringFormat";
            internal const string assignbill = "assignbill";
            internal const string AssignStringFormat = "AssignStringFormat";
            internal const string RelPreBody = "RelPreBody";
            internal const string BackupsString = "BackupsString";
            internal const string AbnormalStringFormat = "AbnormalStringFormat";
            internal const string DowSaleOrder = "DowSaleOrder";
            internal const string BackupsOne = "BackupsOne";
            internal const string TimeOutPRC = "TimeOutPRC";
            internal const string GetBillInfo = "GetBillInfo";
        }
    }
    internal static class K
    {
        internal const string YYYY_MM_Dd_HH_mm_ss = "YYYY_MM_Dd_HH_mm_ss";
        internal const string YYYY_MM_Dd_HH_mm_ss_SSS = "YYYY_MM_Dd_HH_mm_ss_SSS";
        internal const int XGMessageMyNewDispatch = 1; // the new-dispatch push kind (the dispatch controller's first kind)
        internal const string NewDispatch = "NewDispatch";
        internal const string DispatchMsg = "DispatchMsg";
        internal static class BillPayType { internal const string 驾校充值 = "驾校充值"; }
    }
    internal static partial class Function
    {
        internal const string ImageListTable = "ImageListTable";
        internal const string ImageListCol = "ImageListCol";
        internal const string ImageListContentTbale = "ImageListContentTbale";
        internal const string ImageListContentCol = "ImageListContentCol";
        internal const string ImageListPath = "ImageListPath";
        internal const string ImageListPathTable = "ImageListPathTable";
        internal const string ImageListPathID = "ImageListPathID";
        internal const string ImageListTableNew = "ImageListTableNew";
        internal const string ImageListTableNewPID = "ImageListTableNewPID";
        internal const string BarcodePrintFItemID = "BarcodePrintFItemID";
        internal const string CargoIDNotUsed = "CargoIDNotUsed";
        internal const string SEItem = "SEItem";
        internal const string SEICNumber = "SEICNumber";
    }

    internal static class CryptNoString
    {
        internal const string CTYPE_NO = "CTYPE_NO";
        internal const string PINPAI = "PINPAI";
    }
    internal static class BillMaterialDal
    {
        internal const string CODELIBRARYDBNAME = "CODELIBRARYDBNAME";
    }
    internal static class BasicDicTypeConst
    {
        internal const string ARAPBill = "ARAPBill";
    }
    internal static class MgrTypeEnum
    {
        internal const string wms_ = "wms_";
    }
    internal static class Ranges
    {
        internal const string RangeN1 = "RangeN1";
    }
    internal static class StringHolder
    {
        internal const string Text = "Text";
    }
    internal static class state
    {
        internal const string tran_state_0 = "tran_state_0";
    }
    internal static class invoicetag_value
    {
        internal const string value_0 = "value_0";
    }
    internal static class DBName
    {
        internal const string Inventory = "Inventory";
    }

    internal static class ChType
    {
        internal enum DbTableType { Base, Other }
        internal enum SqlInsertTableName { _ptype_barcode }
        internal enum Right { Add, SubAdd, Del }
        internal enum SqlIsImport { Select }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// The SQL text pieces the stock, rights and WeChat settings members build. The hidden pieces
    /// (whose text is not in the first commit) return their own name; the joins are plain text joins.
    /// </summary>
    internal static class ChSqlText
    {
        internal static string UpdateOne(int mode) { return "UpdateOne" + mode; }
        internal static string Convert(string flag) { return flag; }
        internal static string GetUserLimits(string loginID) { return "GetUserLimits"; }
        internal static string WeChatDigitConfiguration(string mode) { return "WeChatDigitConfiguration"; }
        internal static string WeChatServerConfig(string mode) { return "WeChatServerConfig"; }
        internal static string JoinAndWhere(string sql, string where) { return string.IsNullOrEmpty(where) ? sql : sql + " where " + where; }
        /// <summary>The separated values as a quoted SQL list.</summary>
        internal static string ConvertToSQLIn(string values, string separator, string quote)
        {
            string[] items = (values ?? string.Empty).Split(new[] { separator }, System.StringSplitOptions.RemoveEmptyEntries);
            return string.Join(",", System.Array.ConvertAll(items, v => quote + v.Replace(quote, quote + quote) + quote));
        }
        internal static string InsertNameA(string table, string values) { return string.Format("insert into {0} values({1})", table, values); }
        /// <summary>The parameter list of the three code columns (table code, code value, serial number).</summary>
        internal static string GetSplitString(int count) { return string.Join(",", new[] { "@TableCode", "@CodeValue", "@SerialNumber" }, 0, System.Math.Min(count, 3)); }
    }
    internal static class CommonSqlTxt { internal static string ConvertFlg(string flag) { return flag; } }
}
