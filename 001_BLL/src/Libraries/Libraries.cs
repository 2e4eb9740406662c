using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using DBUtility.PhoneInterface;
using RALMEVEL.HashObject;
using static Model.JsonClass;

// The program's own libraries that the business layer is the lowest user of, written from their
// callers here. Their data calls go to the account set's edition (BasePhoneInterface) under the
// same names.

namespace BLL.Enum
{
    public enum IntFirstPosition { Int1 = 1 }
    public enum ListSubscript { First0 = 0 }
}

namespace W3.Json
{
    public static class StandardJsonClass
    {
        public static string GetEditionName(PubInterModel model) { return model.EditionName; }
    }
}

namespace RALMEVEL.Tools
{
    public enum GetServerParam { Row0 = 0, Row1 = 1, PassColumn = 2 }
    public enum GetFunctionHelpDescriptionError { Row0 = 0, Row1 = 1 }

    /// <summary>Messages of the licence-data reply.</summary>
    public static class ValidDataError
    {
        public const string PassDataAvailable = "PassDataAvailable";
        public const string PassDataNotAvailable = "PassDataNotAvailable";
        public const string PassDataFailure = "PassDataFailure";
    }

    public static class HashHelper
    {
        /// <summary>One row as a result object of its column values.</summary>
        public static RALMEVEL.HashObject.HashObject DataRowToHashObject(GetServerParam mode, DataTable dt, DataRow row)
        {
            var ho = new RALMEVEL.HashObject.HashObject();
            foreach (DataColumn c in dt.Columns) ho.Add(c.ColumnName, Convert.ToString(row[c]));
            return ho;
        }
    }
}

namespace DataDLL.Common
{
    public static class CommonHelper
    {
        public static DataTable Create_DataTable() { return new DataTable(); }
        public static string DataTableToJSON(DataTable dt) { return Newtonsoft.Json.JsonConvert.SerializeObject(dt); }
        /// <summary>Each row as its column values.</summary>
        public static List<Dictionary<string, object>> DataTableToList(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(r => dt.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c] == DBNull.Value ? null : r[c])).ToList();
        }
        /// <summary>The first row as its column values (empty when the table has no row).</summary>
        public static Dictionary<string, object> DataTableToDictionary(DataTable dt)
        {
            return DataTableToList(dt).FirstOrDefault() ?? new Dictionary<string, object>();
        }
        /// <summary>The phone's standard reply (Success, MsgType, Detail, ResData).</summary>
        public static HashObject DataTableToHashObject(DataTable unused, string success, string msgType, string detail, object resData)
        {
            return new BLL.Interface.ReturnModel().GetReturnObject(success, msgType, detail, resData);
        }
    }
}

namespace DataDLL.report
{
    public class GetStockReportDAL
    {
        public static readonly GetStockReportDAL Instance = new GetStockReportDAL();
        public DataTable GetStockARTotalReport(BasePhoneInterface bpi, string DbName, string stypeid, string KTypeID_, string Loginid) { return bpi.GetStockARTotalReport(DbName, stypeid, KTypeID_, Loginid); }
        public DataTable GetSaleTotalReport(BasePhoneInterface bpi, GetStockARTotalReport model) { return bpi.GetSaleTotalReport(model); }
        public DataTable GetLinearList(BasePhoneInterface bpi, string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, int j, string UserId, string DbName, int NotZero, ref int count, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal) { return bpi.GetLinearList(EditionName, SortID, KTypeID_, PTypeID_, STypeID_, j, UserId, DbName, NotZero, ref count, pageSize, pageIndex, ref SumQty, ref SumTotal); }
        public DataTable GetStockCargoReport(BasePhoneInterface bpi, string DbName, string KTypeID_, string LoginID, string CargoID) { return bpi.GetStockCargoReport(DbName, KTypeID_, LoginID, CargoID); }
        public bool SavePtypeStockQty(BasePhoneInterface bpi, GetPTypeStockQtyObject back) { return bpi.SavePtypeStockQty(back); }
        public bool DelPtypeStockQty(BasePhoneInterface bpi, GetPTypeStockQtyObject back) { return bpi.DelPtypeStockQty(back); }
        public DataTable GetPTypeStockQty(BasePhoneInterface bpi, GetPTypeStockQtyObject back) { return bpi.GetPTypeStockQty(back); }
        public DataTable GetBatchPTypeStockQty(BasePhoneInterface bpi, GetBatchPTypeStockQtyObject back) { return bpi.GetBatchPTypeStockQty(back); }
        public DataTable GetBatchNPPTypeStockQty(BasePhoneInterface bpi, GetBatchPTypeStockQtyObject back) { return bpi.GetBatchNPPTypeStockQty(back); }
        public DataTable GetXNStockAreaReport(BasePhoneInterface bpi, GetXNStockAreaReport back) { return bpi.GetXNStockAreaReport(back); }
        public DataTable GetReceivableList(BasePhoneInterface bpi, GetReceivableListReportRootObject model, ref decimal beforedata) { return bpi.GetReceivableList(model, ref beforedata); }
        public DataTable GetBTypeARAPTotalBalance(BasePhoneInterface bpi, string dbName, string loginID, string sTypeID_, string bTypeID_) { return bpi.GetBTypeARAPTotalBalance(dbName, loginID, sTypeID_, bTypeID_); }
        public DataTable GetStockCargoAreaReport(BasePhoneInterface bpi, GetStockCargoAreaReportObject back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal) { return bpi.GetStockCargoAreaReport(back, pageSize, pageIndex, ref SumQty, ref SumTotal); }
        public DataTable GetCargoPTypeReport(BasePhoneInterface bpi, GetCargoPTypeReportObject back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal) { return bpi.GetCargoPTypeReport(back, pageSize, pageIndex, ref SumQty, ref SumTotal); }
        public DataTable GetInventoryWarnReport(BasePhoneInterface bpi, GetInventoryWarnReportObject back, int pageSize, int pageIndex) { return bpi.GetInventoryWarnReport(back, pageSize, pageIndex); }
        public DataTable GetStockKWTypeAreaReport(BasePhoneInterface bpi, GetStockKWTypeAreaReport back, int pageSize, int pageIndex, ref string SumQty, ref string SumTotal) { return bpi.GetStockKWTypeAreaReport(back, pageSize, pageIndex, ref SumQty, ref SumTotal); }
        public DataTable GetPTypeStockCargoQtyObject(BasePhoneInterface bpi, GetPTypeStockCargoQtyObject model) { return bpi.GetPTypeStockCargoQty(model); }
        public DataTable GetStockHasQtyCargoList(BasePhoneInterface bpi, GetStockHasQtyCargoList model) { return bpi.GetStockHasQtyCargoList(model); }
        public System.Data.DataTable GetXNPTypeStockQty(BasePhoneInterface bpi, Model.JsonClass.GetPTypeStockQtyObject model) { return bpi.GetXNPTypeStockQty(model); }
        public System.Data.DataTable GetPayableListReport(BasePhoneInterface bpi, Model.JsonClass.GetReceivableListReportRootObject model, ref decimal totalAmount) { return bpi.GetPayableListReport(model, ref totalAmount); }
        public List<PTypeList> GetPTypeStockCostPrice(BasePhoneInterface bpi, PGetPTypeStockCostPrice model) { return bpi.GetPTypeStockCostPrice(model); }
    }

    public class ArApReportDAL
    {
        public static readonly ArApReportDAL Instance = new ArApReportDAL();
        public DataTable GetBTypeAPARTotal(BasePhoneInterface bpi, GetBTypeAPARTotalObject model, string SumTotal) { return bpi.GetBTypeAPARTotal(model, SumTotal); }
    }
}

namespace MobileBaseInterface.Model
{
    public class FindStockQtyTransform
    {
        public static readonly FindStockQtyTransform Instance = new FindStockQtyTransform();
        public DataTable GetStockDetailReport(BasePhoneInterface bpi, GetStockDetailReportRootObject model, ref string BeforeData) { return bpi.GetStockDetailReport(model, ref BeforeData); }
    }

    public static class InterfaceBaseDAL
    {
        public static DataTable StockAreaReport(BasePhoneInterface bpi, GetStockAreaReportRootObject model, ref string SumAuxUnitQty) { return bpi.GetStockAreaReport(model, ref SumAuxUnitQty); }
    }

    public static class GraspBaseDataBLL
    {
        public static DBUtility.GraspBaseData Instance { get { return new DBUtility.GraspBaseData(); } }
        public static BasePhoneInterface InstanceLocalDbData(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
    }

    /// <summary>Folders of the program's resources, from the configuration (appSettings).</summary>
    public class ConfigSet
    {
        public static readonly ConfigSet Instance = new ConfigSet();
        public string GetResourcesFile(string name)
        {
            string folder = ConfigurationManager.AppSettings[name];
            return string.IsNullOrEmpty(folder) ? name : folder;
        }
    }

    public static class CommonRegionDAL
    {
        /// <summary>Adds the image column: the product's picture (PTypeID.jpg) in the folder, where there is one.</summary>
        public static DataTable File_PTypeFile(string folder, DataTable dt, string column)
        {
            if (!dt.Columns.Contains(column)) dt.Columns.Add(column, typeof(string));
            if (!dt.Columns.Contains(StringConstant.PTypeID)) return dt;
            foreach (DataRow r in dt.Rows)
            {
                string file = Path.Combine(folder, Convert.ToString(r[StringConstant.PTypeID]) + ".jpg");
                r[column] = File.Exists(file) ? file : "";
            }
            return dt;
        }
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) { return string.IsNullOrEmpty(value); }
        public static double ToDouble(this string value) { return Convert.ToDouble(value); }
    }

    /// <summary>Column and reply key names of the stock reports, and their status values.</summary>
    public static class StringConstant
    {
        public const string Success = "1", Fail = "Fail", FailMessage = "FailMessage";
        public const string SingleQuote = "'", QuoteSeparator = "','", DefaultYearMonth = "0";
        public const string EntityJson = "EntityJson", Count = "Count", RecordCount = "RecordCount", LinqList = "LinqList";
        public const string DateTime = "DateTime", CaigouPrice = "CaigouPrice", CostPrice = "CostPrice", YNYear = "YNYear", YNMonth = "YNMonth";
        public const string ImgLarge = "ImgLarge", ImgStockArea = "ImgStockArea", ImgReceivable = "ImgReceivable", ImgPayable = "ImgPayable", ImgAPARTotal = "ImgAPARTotal";
        public const string KWTypeRecID = "KWTypeRecID", BTypeRecID = "BTypeRecID", KTypeRecID = "KTypeRecID", TranTypeID = "TranTypeID";
        public const string BandPKQtyCheck = "BandPKQtyCheck", BandKCQtyCheck = "BandKCQtyCheck", BandArAryCheck = "BandArAryCheck";
        public const string PTypeID = "PTypeID", PTypeID_ = "PTypeID_", PTypeCode = "PTypeCode", PTypeName = "PTypeName", PTypeLogClass = "PTypeLogClass", BatchNoClass = "BatchNoClass";
        public const string Qty = "Qty", UQty = "UQty", StockQty = "StockQty", Total = "Total", Unit = "Unit", Type = "Type", Standard = "Standard", Area = "Area";
        public const string Vendor = "Vendor", PerMitNo = "PerMitNo", CargoID = "CargoID", CargoName = "CargoName";
    }
}

namespace AccbelratorDAL
{
    public static class BelratorUserSignData
    {
        public static string GetMaxToDaySignData(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.GetMaxToDaySignData(DbName, model); }
        public static string GetMaxToDaySignDataNotBenchID(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.GetMaxToDaySignDataNotBenchID(DbName, model); }
        public static string IsSignDataEmBaiCusPlan(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.IsSignDataEmBaiCusPlan(DbName, model); }
        public static string IsBelratorUserSign(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.IsBelratorUserSign(DbName, model); }
        public static bool TodayUserEndtimeExists(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.TodayUserEndtimeExists(DbName, model); }
        public static string SaveSignImage(BasePhoneInterface bpi, string DbName, List<UserBaiduSign_ImageList> imglist, Model.Belrator_UserSignData model) { return bpi.SaveSignImage(DbName, imglist, model); }
        public static bool CompleteVisit(BasePhoneInterface bpi, string DbName, string SignID, string LoginID, int BTypeRecID, string LodeID) { return bpi.CompleteVisit(DbName, SignID, LoginID, BTypeRecID, LodeID); }
        public static double IsSignServiceMiniMinute(BasePhoneInterface bpi, string DbName, string Time) { return bpi.IsSignServiceMiniMinute(DbName, Time); }
        public static bool IsUnplannedVisitOutOfControlServiceMiniMinute(BasePhoneInterface bpi, string DbName, string loginid, int BTypeRecID) { return bpi.IsUnplannedVisitOutOfControlServiceMiniMinute(DbName, loginid, BTypeRecID); }
        public static bool updateVisitDate(BasePhoneInterface bpi, string DbName, string EditionName, int BTypeRecID, string visitDate) { return bpi.updateVisitDate(DbName, EditionName, BTypeRecID, visitDate); }
        public static bool SigOutVisit(BasePhoneInterface bpi, string DbName, string LoginID, int BTypeRecID, string LodeID) { return bpi.SigOutVisit(DbName, LoginID, BTypeRecID, LodeID); }
        public static bool UpdateBtypeUserSign(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData Signing) { return bpi.UpdateBtypeUserSign(DbName, Signing); }
        public static List<object> SubmitAutoSignByOffLine(BasePhoneInterface bpi, SubmitAutoSignByOffLineObject model) { return bpi.SubmitAutoSignByOffLine(model); }
        public static DataTable GetUserSignDataUserList(BasePhoneInterface bpi, GetUserSignDataUserListObject model) { return bpi.GetUserSignDataUserList(model); }
        public static DataTable GetOneUserSignData(BasePhoneInterface bpi, GetOneUserSignDataObject model, ref string SignCounts) { return bpi.GetOneUserSignData(model, ref SignCounts); }
        public static DataTable GetAllCustomerGps(BasePhoneInterface bpi, PubInterModel model) { return bpi.GetAllCustomerGps(model); }
        public static DataTable GetUserSignLodeList(BasePhoneInterface bpi, GetUserSignLodeList model) { return bpi.GetUserSignLodeList(model); }
        public static DataTable GetBaiduSignTripBySignType(BasePhoneInterface bpi, GetBaiduSignTripBySignType model) { return bpi.GetBaiduSignTripBySignType(model); }
        public static bool TodayExists(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData Signing) { return bpi.TodayUserSignDataExists(DbName, Signing); }
        public static string GetBetweenTime(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.GetUserSignBetweenTime(DbName, model); }
        public static void SelectBtypeAddress(BasePhoneInterface bpi, string DbName, int BTypeRecID, string Longitude, string Latitude, string Address) { bpi.SelectBtypeAddress(DbName, BTypeRecID, Longitude, Latitude, Address); }
        public static string GetLoadTime(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.GetUserSignLoadTime(DbName, model); }
        public static System.Data.DataSet GetBtypeLastSign(BasePhoneInterface bpi, string DbName, string sqlstr, string SignType) { return bpi.GetBtypeLastSign(DbName, sqlstr, SignType); }
        public static RALMEVEL.HashObject.HashObject GetListBySignType(BasePhoneInterface bpi, Model.JsonClass.GetBaiduSignBySignTypeRootObject model) { return bpi.GetListByUserSignType(model); }
        public static int Add(BasePhoneInterface bpi, string LoginID, string DbName, Model.Belrator_UserSignData model) { return bpi.BelratorUserSignDataAdd(LoginID, DbName, model); }
        public static string[] GetDstance(BasePhoneInterface bpi, string DbName, Model.Belrator_UserSignData model) { return bpi.GetUserSignDataDstance(DbName, model); }
        public static DataTable GetTotalSignDataDal(BasePhoneInterface bpi, string EditionName, string DbName, string BeginDate, string EndDate, string LoginID, string UserID) { return bpi.GetSignTotalDatadal(EditionName, DbName, BeginDate, EndDate, LoginID, UserID); }
        public static HashObject GetSignDetailBySignID(BasePhoneInterface bpi, GetSignDetailBySignID model) { return bpi.GetSignDetailBySignID(model); }
    }
}

namespace BLL.Auth
{
    public static class DALOAAssist
    {
        public static DataTable GetCheckFillBillDetail(BasePhoneInterface bpi, GetCheckFillBillDetailObject mode) { return bpi.GetCheckFillBillDetail(mode); }
        public static DataTable GetBillLookFujin(BasePhoneInterface bpi, string DbName, string BillNumberID) { return bpi.GetBillLookFujin(DbName, BillNumberID); }
    }
    public static class DALTask
    {
        public static DataTable GetOrderCallBodyList(BasePhoneInterface bpi, GetOrderCallBodyList json) { return bpi.GetOrderCallBodyList(json); }
    }
    public static class DALBtypeQualifStat
    {
        public static DataTable GetProcurementGoodsStat(BasePhoneInterface bpi, GetProcurementGoodsStatObject back) { return bpi.GetProcurementGoodsStat(back); }
        public static DataTable GetProcurementSupplierStat(BasePhoneInterface bpi, GetProcurementSupplierStatObject back) { return bpi.GetProcurementSupplierStat(back); }
        public static DataTable GetProcurementDetailStat(BasePhoneInterface bpi, GetProcurementDetailObject back) { return bpi.GetProcurementDetailStat(back); }
    }
    /// <summary>The rows of a report as the list the phone shows.</summary>
    public class Public
    {
        public List<Dictionary<string, object>> GetJunorList(DataTable dt) { return DataDLL.Common.CommonHelper.DataTableToList(dt); }
    }
}

namespace BLL.PhoneBLL
{
    public static class PhoneDBHelper
    {
        public static DataTable GetPTypeInfoList(BasePhoneInterface bpi, GetPTypeInfoListObject Model, out int count, int pageSize, int pageIndex) { count = 0; return bpi.GetPTypeInfoList(Model, ref count, pageSize, pageIndex); }
        public static DataTable GetPTypeUnitList(BasePhoneInterface bpi, string DbName, string LoginID, string PTypeID) { return bpi.GetPTypeUnitList(DbName, LoginID, PTypeID); }
        public static ReportFrmPushData GetReportFormPush(BasePhoneInterface bpi, string dbName, string LoginID, string Date) { return bpi.GetReportFormPush(dbName, LoginID, Date); }
        public static DataTable GetPTypeImageList(BasePhoneInterface bpi, GetPTypeImageRootListObject model) { return bpi.GetPTypeImageList(model); }
        public static List<int> GetCurrentPage(GetPTypeImageRootListObject model) { return model.PTypeRecIDs; }
        public static DataSet GetReportFormsSelectData(BasePhoneInterface bpi, GetPTypeImageRootListObject model) { return bpi.GetPTypeOnlineColligateData(model); }
    }
    public static class DataBaseCheck
    {
        public static BasePhoneInterface LinkOtherDB(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
        public static string JSONGetEditionName(PubInterModel model) { return model.EditionName; }
    }
    public static class GetPTypeInfoList_Web
    {
        public static string JSONGetLoginID(GetPTypeInfoListObject model) { return model.CountNub; }
        public static string GetFormsInOutTypeID(GetPTypeImageRootListObject model) { return model.KTypeID; }
        public static object[] Model(int id, List<object> images) { return new object[] { id, images }; }
    }
}

namespace RALMEVEL.HashObject
{
    /// <summary>Makes the result object a reply is written into.</summary>
    public static class InterfaceFactory
    {
        public static HashObject GetResult() { return new HashObject(); }
    }
}

namespace RALMEVEL.ERPBLL.ERPCommon
{
    public static class ERPConst
    {
        public const int One = 1;
    }
}
