using System;
// Stand-ins for the tables of SQL text, table and column names this folder reads by name: their
// data is not in the first commit, so each entry returns its own name. They decode nothing.
namespace DBUtility.WEBEditionName
{
    internal static class DbTypePublic
    {
        internal const string Device = "Device";
        internal const string MainType = "MainType";
    }
    internal static class BaseData
    {
        internal const string SELECTSQLWRITEMULTIPLETABLESASALIASTABLE113 = "SELECTSQLWRITEMULTIPLETABLESASALIASTABLE113";
        internal const string UPDATECOLUMEN = "UPDATECOLUMEN";
        internal const string UpdateSetUPDATECOLUMEN903 = "UpdateSetUPDATECOLUMEN903";
    }
    internal static class GraspErrorCode
    {
        internal const string AuditConflict = "AuditConflict";
        internal const string BJSP0RepaAdd = "BJSP0RepaAdd";
        internal const string CustomerRepeated = "CustomerRepeated";
        internal const string ModifyIsNotExist = "ModifyIsNotExist";
        internal const string ParameterError = "ParameterError";
    }
    internal static class CommandText
    {
        internal const string Carlevel = "Carlevel";
        internal const string Code = "Code";
        internal const string DeliveryAccess = "DeliveryAccess";
        internal const string DeliveryOrder = "DeliveryOrder";
        internal const string DriverId = "DriverId";
        internal const string GoodName = "GoodName";
        internal const string GoodsCode = "GoodsCode";
        internal const string Id = "Id";
        internal const string MainName = "MainName";
        internal const string ShortC = "ShortC";
        internal const string ShortC2 = "ShortC2";
        internal const string ShortC3 = "ShortC3";
        internal const string ShortC4 = "ShortC4";
        internal const string SumFreight = "SumFreight";
        internal const string Vchcode = "Vchcode";
        internal const string ZenmefenLimitSearch2 = "ZenmefenLimitSearch2";
        internal const string ZenmefenLimitSearch3 = "ZenmefenLimitSearch3";
        internal const string ZenmefenLimitSearch4 = "ZenmefenLimitSearch4";
        internal const string display = "display";
        internal const string displaySums = "displaySums";
        internal const string displaysql = "displaysql";
        internal const string displaysql2 = "displaysql2";
        internal const string loadTxt = "loadTxt";
        internal const string null1 = "null1";
        internal const string tableB = "tableB";
        internal const string unloadTxt = "unloadTxt";
    }
    internal static class DescribeThe
    {
        internal const string _1 = "_1";
        internal const string _Acess_ID_Code = "_Acess_ID_Code";
        internal const string _CodeCode = "_CodeCode";
        internal const string _ConssoaTypeDM = "_ConssoaTypeDM";
        internal const string _FJEDY = "_FJEDY";
        internal const string _KCBH = "_KCBH";
        internal const string _MemID_Group = "_MemID_Group";
        internal const string _SJJE = "_SJJE";
        internal const string _Statistics_DBName = "_Statistics_DBName";
        internal const string _WEBEditionCode = "_WEBEditionCode";
        internal const string _WEBFromEditionCode = "_WEBFromEditionCode";
        internal const string _WEBMatchEditionCode = "_WEBMatchEditionCode";
        internal const string _WEBSourceType = "_WEBSourceType";
        internal const string _ZTMC = "_ZTMC";
        internal const string _blBizSource = "_blBizSource";
    }
    internal static class Hand
    {
        internal const string CBusinessArea = "CBusinessArea";
        internal const string cCPCCode = "cCPCCode";
        internal const string cISO8Index = "cISO8Index";
        internal const string cIndex = "cIndex";
        internal const string cInvoiceIndex = "cInvoiceIndex";
        internal const string cPackgage = "cPackgage";
        internal const string cRYIndex = "cRYIndex";
        internal const string cTransportation = "cTransportation";
        internal const string cWTIndex = "cWTIndex";
        internal const string cXDIndex = "cXDIndex";
        internal const string cZJAddress = "cZJAddress";
        internal const string cZJIndex = "cZJIndex";
        internal const string cZLIndex = "cZLIndex";
        internal const string cbrIndex = "cbrIndex";
    }
    internal static class GraspTemplateSqlText
    {
        internal const string Title_tbName = "Title_tbName";
        internal const string attach_tbName = "attach_tbName";
    }
    internal static class TableName
    {
        internal const string Customer = "Customer";
        internal const string Details = "Details";
        internal const string ELcustomsBook = "ELcustomsBook";
    }
    internal static class DBTableName
    {
        internal const string CustomerID = "CustomerID";
        internal const string DispatchCompany = "DispatchCompany";
    }
    internal static class CPConst
    {
        internal const string CompleteStatus = "CompleteStatus";
    }
    internal static class CarLoadBillSqlConfig
    {
        internal const string BelratorFuncAddName = "BelratorFuncAddName";
        internal const string CarLoadBillMerigeAndUnMerigeBill = "CarLoadBillMerigeAndUnMerigeBill";
        internal const string CarLoadBillMerigeBill = "CarLoadBillMerigeBill";
    }
    internal static class WEBEditionNameSQLStrings
    {
        internal const string GetDataBy_EMPTYPE = "GetDataBy_EMPTYPE";
    }
    internal static class SQLModelBasicData
    {
        internal const string CM_Comm_GetCarLoadBillPattern = "CM_Comm_GetCarLoadBillPattern";
        internal const string PM_Header_GetCarLoadBillInfo = "PM_Header_GetCarLoadBillInfo";
        internal const string PM_SourceBill_GetCarLoadSourceBillStatusInfo = "PM_SourceBill_GetCarLoadSourceBillStatusInfo";
    }
    internal static class SourceBillTableFeature
    {
        internal const string shippingBillTableName = "shippingBillTableName";
        internal const string sourceBillqplitshippingBill_ShowView_12_8 = "sourceBillqplitshippingBill_ShowView_12_8";
        internal const string storageBillTableName = "storageBillTableName";
    }
    internal static class StoreBillTypeFeature
    {
        internal const string purchaseStockBillTypeID = "purchaseStockBillTypeID";
        internal const string saleShipmentsBillTypeID = "saleShipmentsBillTypeID";
        internal const string storageBillTypeID = "storageBillTypeID";
    }
    internal static class SQLSentenceForOpinfoFeature
    {
        internal const string INSERTINTOCLSBS199 = "INSERTINTOCLSBS199";
    }
    internal static class PromptInfoFeature
    {
        internal const string AllPatternOneToPattern2Gather73 = "AllPatternOneToPattern2Gather73";
        internal const string SelectXFromYWhereZ94 = "SelectXFromYWhereZ94";
    }
    internal static class BasicTableNameFeature
    {
        internal const string carLoadBillView = "carLoadBillView";
        internal const string loadLogView = "loadLogView";
        internal const string storageBillTable_view = "storageBillTable_view";
    }
    internal static class ZhiDingColumnNameFeature
    {
        internal const string XhuoshuiColumn = "XhuoshuiColumn";
    }
    internal static class BasicTableColumnNameFeature
    {
        internal const string IDColumnName = "IDColumnName";
    }
    internal static class WholeJoiningOfSentencesFeature
    {
        internal const string SelectColumn = "SelectColumn";
    }
    internal static class BasicWherecolumnNameFeature
    {
        internal const string WHEREStatement95 = "WHEREStatement95";
    }
    internal static class BaseDateTimeFormatFeature
    {
        internal const string DateTime = "DateTime";
    }
    internal static class SystemImageLogFeature
    {
        internal const string saveLogTime = "saveLogTime";
    }
    internal static class WEBEditionNameFeature
    {
        internal const string GetTableColumnName = "GetTableColumnName";
    }
    internal static class ConstFeature
    {
        internal const string SQLType = "SQLType";
        internal const string timeout = "timeout";
    }
    internal static class Wlt_EditionTable
    {
        internal const string Tb_Customer = "Tb_Customer";
    }
    internal static class DBConstant
    {
        internal const string BasicData = "BasicData";
    }
    internal static class WEBCoreConst
    {
        internal const string Model_BaseNew = "Model_BaseNew";
    }
    internal static class CaspianCoreConst
    {
        internal const char Model_Char = ' '; // the character trimmed from a bill ID
    }
    internal static class PayConstant
    {
        internal const string APP_ID = "APP_ID";
        internal const string APP_KEY = "APP_KEY";
        internal const string C_KEY = "C_KEY";
        internal const string C_URL = "C_URL";
        internal const string StatusCode = "StatusCode";
    }
    internal static class PayAPIConstant
    {
        internal const string API_GetGPSAPI = "API_GetGPSAPI";
    }
    internal static class SQLExecutor
    {
        internal static class ATFEditionScript
        {
            internal const string SingleMonth_Execute_Result_Head = "SingleMonth_Execute_Result_Head";
            internal const string SingleMonth_Execute_Result_Tail = "SingleMonth_Execute_Result_Tail";
            internal const string SingleMonth_多条Execute_TranMsgLog_by_Mobile_NameNO_Vehicle_Date = "SingleMonth_多条Execute_TranMsgLog_by_Mobile_NameNO_Vehicle_Date";
        }
        internal static class CommonWeb
        {
            internal const string ExistsWebEdition = "ExistsWebEdition";
            internal const string Exists_sBusinessName_是否_存在_企业名称_Same_DX = "Exists_sBusinessName_是否_存在_企业名称_Same_DX";
        }
    }
    internal static class Statements
    {
        internal static class CarManage
        {
            internal const string CarDeviceIMEI_Sql = "CarDeviceIMEI_Sql";
            internal const string CarIDSql = "CarIDSql";
            internal const string CarInsertSql = "CarInsertSql";
            internal const string CarRoomTypeSql = "CarRoomTypeSql";
            internal const string CarUpdateSql = "CarUpdateSql";
            internal const string DataStateSql_WSreach = "DataStateSql_WSreach";
            internal const string DataStateSql_WSreachEnd = "DataStateSql_WSreachEnd";
        }
    }
    internal static class Resources
    {
        internal static class CMBV_18_5
        {
            internal const string GetDispatchSituation = "GetDispatchSituation";
            internal const string GetGraspFieldByBillTypeForZenmefen = "GetGraspFieldByBillTypeForZenmefen";
            internal const string GetPtypeUnitList = "GetPtypeUnitList";
            internal const string GetStockListByStype = "GetStockListByStype";
        }
        internal static class ResourceUAT
        {
            internal const string ExportImages = "ExportImages";
            internal const string GetDispalyPlanForB = "GetDispalyPlanForB";
        }
    }
    internal static class KFAA8Top
    {
        internal static class ERPA8
        {
            internal static class CustomerModify
            {
                internal const string GetTabelList = "GetTabelList";
            }
        }
    }

    internal partial class ERPA8Top_98_3
    {
        private const string invDeptEmployeeForSP = "invDeptEmployeeForSP";
        private const string HRDeptEmployee = "HRDeptEmployee";
        private const string GetEmployeeAllByDeptID = "GetEmployeeAllByDeptID";
        private const string and = "and";
        private const string Equal = "Equal";
        private const string GreaterOrEqual = "GreaterOrEqual";
        private const string ConditionEnd = "ConditionEnd";
        private const string dbersa8ArchiveMainBillDate = "dbersa8ArchiveMainBillDate";
        private const string dbersa8ArchiveMainUseDate = "dbersa8ArchiveMainUseDate";
        private const string dbersa8alterUserIDForTop8Table = "dbersa8alterUserIDForTop8Table";
        private const string dbersa8atBillTypeForTop8Table = "dbersa8atBillTypeForTop8Table";
        private const string dbersa8cBodyMemoForTop8Table = "dbersa8cBodyMemoForTop8Table";
        private const string dbersa8ExplainNameForTop8Table = "dbersa8ExplainNameForTop8Table";
        private const string dbersa8cHeadTypeForTop8Table = "dbersa8cHeadTypeForTop8Table";
        private const string dbersa8cIsTempForTop8Table = "dbersa8cIsTempForTop8Table";
        private const string dbersa8mergeFlagForTop8Table = "dbersa8mergeFlagForTop8Table";
        private const string dbersa8cAccountForTop8Table = "dbersa8cAccountForTop8Table";
        private const string StrCountByArchiveMainAll = "StrCountByArchiveMainAll";
        private const string StrGetMoneyBillList = "StrGetMoneyBillList";
        private const string StrGetTypeidValue = "StrGetTypeidValue";
        private const string isErpUser = "isErpUser";
        private const string GetNumByBUserCodeJoin = "GetNumByBUserCodeJoin";
        private const string StrGetNumByBUserCodeChildNote = "StrGetNumByBUserCodeChildNote";
    }

    internal enum StoredProcedureId { LoginStudents, GetTableLimit }

    internal static class StoreProcedure
    {
        internal static readonly string[] storedProcedure = Enum.GetNames(typeof(StoredProcedureId));
    }
}
