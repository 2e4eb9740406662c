using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DBUtility;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;
using RALMEVEL.HashObject;

namespace BLL
{
    // The business layer's own small helpers, each doing what its call sites show.

    public static partial class Common
    {
        internal static string DecodeObject(object value) { return Convert.ToString(value); }
        internal static HashObject DataReturnClient(Interface.ReturnModel model, string success, string msgType, string detail, object resData) { return model.GetReturnObject(success, msgType, detail, resData); }

        internal static class XmlHelp
        {
            /// <summary>The table as an XML document whose root element is rootName.</summary>
            internal static string DataTableToXmlString(string rootName, DataTable dt)
            {
                DataSet ds = new DataSet(rootName);
                ds.Tables.Add(dt.Copy());
                using (StringWriter sw = new StringWriter()) { ds.WriteXml(sw); return sw.ToString(); }
            }
        }
    }

    /// <summary>Column totals of the dispatch reports.</summary>
    internal static class WX
    {
        internal static object ExecuteScalarForHashtable(DataTable dt, string column, string aggregate) { return dt.Compute(aggregate + "(" + column + ")", ""); }
        internal static double GetFloatType(object value) { return value == null || value == DBNull.Value ? 0 : Convert.ToDouble(value); }
        internal static void SendErr(string message) { LogHelper.Error(message); }
    }

    internal static class AccmodelForstrTool
    {
        internal static HashObject returnSuccessProject(string success, string msgType, string detail, object resData) { return new Interface.ReturnModel().GetReturnObject(success, msgType, detail, resData); }
    }

    internal static class AccHashObjectTool
    {
        internal static HashObject GetHashObjectByTable(DataTable dt, DataRow row)
        {
            HashObject ho = new HashObject();
            foreach (DataColumn c in dt.Columns) ho.Add(c.ColumnName, row[c] == DBNull.Value ? "" : row[c]);
            return ho;
        }
        internal static HashObjectList GetHashObject(DataTable dt)
        {
            HashObjectList list = new HashObjectList();
            foreach (DataRow r in dt.Rows) list.Add(GetHashObjectByTable(dt, r));
            return list;
        }
    }

    internal static class AccModelForDataSet
    {
        internal static List<T> returnListBydataTable<T>(Interface.BaseInterfaceBLL bll, DataTable dt) { return JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(dt)); }
    }

    internal static class OEPublic
    {
        internal static int IntCheck(object value) { int i; return int.TryParse(Convert.ToString(value), out i) ? i : 0; }
    }

    internal static class OEPublicCheck
    {
        internal static string StringCheckInficOfObj(object value) { return Convert.ToString(value).Trim(); }
    }

    internal static class StrConvert
    {
        /// <summary>A comma-separated value list as a quoted SQL list ('a','b').</summary>
        internal static string StrToChartString(string column, string value, string alias) { return "'" + (value ?? "").Replace("'", "''").Replace(",", "','") + "'"; }
    }

    internal static class IntConverter
    {
        internal static int ToInt(string value) { return Convert.ToInt32(value); }
    }

    /// <summary>The edition of an account set, by the name the request carries.</summary>
    internal static class PhoneModelTools
    {
        internal static BasePhoneInterface GetPhoneInterfaceModel(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
    }

    internal static class NumConst
    {
        internal const int NUM_ZERO_INT = 0, ONE_NUM_INT = 1, TWO_NUM_INT = 2;
        internal const string NUM_ZERO_STR = "0";
    }

    internal static class SignAndReach
    {
        internal static class Constant
        {
            internal static class NumStr { internal const string NUM_1 = "1", NUM_ZERO_STR = "0", NUM_EMPTY_STR = "", NUM_10028_STR = "10028"; }
        }
        internal static class ReturnKey { internal const string NAME = "NAME", PAGEINFO = "PAGEINFO"; }
    }

    internal static class p_utility
    {
        internal const string S_AND_R_U_INFO_TABLENAME = "S_AND_R_U_INFO";
        internal static void AddDictionaryKeyValue(Dictionary<string, object> d, string key, object value) { d.Add(key, value); }
        internal static void UpdDictionaryKeyValue(Dictionary<string, object> d, string key, object value) { d[key] = value; }
        internal static bool IsHashKey(string value, string other) { return value != other; }
        internal static DispatchBillPubClass CreatDispatchBillPubClassObj() { return new DispatchBillPubClass(); }
        internal static GraspBaseData CreateGraspBaseDataObj() { return new GraspBaseData(); }
        internal static BasePhoneInterface CreateBasePhoneInterface(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); }
    }

    /// <summary>The reply of the display-plan calls (Success, MsgType, Detail, ResData) and its codes.</summary>
    internal class ErrorHashObject : Interface.ReturnModel
    {
        internal const string ERROR_CODE_1 = "1", ERROR_CODE_OBJ_3 = "3", ERROR_CODE_OBJ_4 = "4";
        internal HashObject GetErrorHash(string success, string msgType, string detail, object resData) { return GetReturnObject(success, msgType, detail, resData); }
    }

    internal static class DateTimeClass
    {
        internal enum GetDateEnum { y, ymd }
    }
}

namespace BLL
{
    internal static class WebLogicTools
    {
        internal static HashObject ReturnMsg(Interface.ReturnModel model, string success, string msgType, string detail, object resData) { return model.GetReturnObject(success, msgType, detail, resData); }
    }

    /// <summary>The display-plan calls: the edition's own, and the page cut.</summary>
    internal static class BLL_Interface_CommodityDisplayPlan
    {
        internal static Dictionary<string, object> GetCommodityDisplayPlanData(BasePhoneInterface p, Model.JsonClass.GetCommodityDisplayPlanDataModel m) { return p.GetCommodityDisplayPlanData(m); }
        internal static bool SetTableStatus(DispatchBillPubClass d, string compid, string token, string id, string userid, string tableName) { return d.SetTableStatus(compid, token, id, userid, tableName); }
        internal static bool VeryfySign(DispatchBillPubClass d, string compid, string token, string cpid, string atype, string widthsize, string heightsize, ref string reCode) { return d.VeryfySign(compid, token, cpid, atype, widthsize, heightsize, ref reCode); }
        internal static Dictionary<string, object> GetCommodityDisplayAgreementData(BasePhoneInterface p, Model.JsonClass.GetCommodityDisplayAgreementDataModel m) { return p.GetCommodityDisplayAgreementData(m); }
        internal static Dictionary<string, object> GetCommodityDisplayAgreementChargeBillData(BasePhoneInterface p, Model.JsonClass.GetCommodityDisplayAgreementChargeBillDataModel m) { return p.GetCommodityDisplayAgreementChargeBillData(m); }
        internal static Dictionary<string, object> GetCommodityDisplayAgreementChargeBodyData(BasePhoneInterface p, Model.JsonClass.GetCommodityDisplayAgreementChargeBodyDataModel m) { return p.GetCommodityDisplayAgreementChargeBodyData(m); }
        internal static System.Data.DataTable GetCommodityDisplayPlanList(BasePhoneInterface bpi, Model.JsonClass.GetCommodityDisplayPlanListModel model) { return bpi.GetCommodityDisplayPlanList(model); }
        internal static bool IsSignAnCommodityDisplayAgreement(BasePhoneInterface bpi, Model.JsonClass.SubmitSignAnCommodityDisplayAgreementModel model) { return bpi.IsSignAnCommodityDisplayAgreement(model); }
        internal static System.Data.DataTable GetCommodityDisplayAgreementList(BasePhoneInterface bpi, Model.JsonClass.GetCommodityDisplayAgreementListModel model) { return bpi.GetCommodityDisplayAgreementList(model); }
        internal static bool SubmitCDAChargeBillIsRepeat(BasePhoneInterface bpi, Model.JsonClass.SubmitCommodityDisplayAgreementChargeBillModel model) { return bpi.SubmitCDAChargeBillIsRepeat(model); }
        internal static bool SubmitCommodityDisplayAgreementChargeBill(BasePhoneInterface bpi, Model.JsonClass.SubmitCommodityDisplayAgreementChargeBillModel model) { return bpi.SubmitCommodityDisplayAgreementChargeBill(model); }
        internal static bool SubmitCommodityDisplayAgreementInspectionBill(BasePhoneInterface bpi, Model.JsonClass.SubmitCommodityDisplayAgreementInspectionBillModel model) { return bpi.SubmitCommodityDisplayAgreementInspectionBill(model); }
        internal static System.Data.DataTable GetValidDataCount_sum(BasePhoneInterface bpi, Model.JsonClass.GetBTypeValidDisplayAgreementCountModel model) { return bpi.GetBTypeValidDisplayAgreementCount(model); }
        internal static DataTable[] GetValidDatas(BasePhoneInterface bpi, Model.JsonClass.GetBTypeValidDisplayAgreementCountModel model) { return bpi.GetBTypeValidDisplayAgreementData(model); }
        internal static DataTable GetPageEntryRowCount(Interface.BaseInterfaceBLL bll, DataTable dt, int page) { return bll.GetPageTable(dt, page); }
    }

    internal static class CommonUploadImage
    {
        internal static DataTable GetPhotoList(BasePhoneInterface p, Model.JsonClass.GetPhotoListObject m, ref int count, int pageSize, int pageIndex) { return p.GetPhotoList(m, ref count, pageSize, pageIndex); }
        internal static DataTable GetBTypeHasDataImageType(BasePhoneInterface p, Model.JsonClass.GetBTypeHasDataImageType m) { return p.GetBTypeHasDataImageType(m); }
        // The photo list's search conditions as text (the client shows them back): the bill number and session, and the picture type and creator.
        internal static string SqlWhere(BasePhoneInterface p, string key, string picType, string userCode, string bTypeChar, string session, string sysType) { return Cond("DANHAO like '%{0}%'", key) + Cond("MDATABSESSION='{0}'", session) + Cond("MTABLENAME like '{0}%'", bTypeChar); }
        internal static string FilterSqlWhere(BasePhoneInterface p, string key, string picType, string userCode, string bTypeChar, string session, string sysType) { return Cond("PICTYPE='{0}'", picType) + Cond("PICCREATORLIST like '%{0}%'", userCode); }
        private static string Cond(string format, string value) { return string.IsNullOrEmpty(value) ? "" : " and " + string.Format(format, value.Replace("'", "''")); }
    }

    internal static class DispatchBillHelper
    {
        internal static string GetBillTypeName(string BillType, string DbName) { return PhoneInterfaceManger.getPhoneInterfaceVersion(DbName).GetBillTypeName(DbName, BillType); }
        internal static bool PosteSubmitSaleBillDispatchData(BasePhoneInterface bpi, Model.JsonClass.SubmitSaleBillDispatchData model) { return bpi.PosteSubmitSaleBillDispatchData(model); }
        internal static string GetBillNumber(BasePhoneInterface bpi, string DbName, string BillID, string billTypeName, string BillType, string AppType) { return bpi.GetBillNumber(DbName, BillID, billTypeName, BillType, AppType); }
        internal static bool PosteSubmitSaleBillDispatchCancel(BasePhoneInterface bpi, Model.JsonClass.SubmitSaleBillDispatchCancel model, ref string returnData) { return bpi.SubmitSaleBillDispatchCancel(model, ref returnData); }
        internal static DataTable GetSaleBillDispatchData(BasePhoneInterface p, Model.JsonClass.GetSaleBillDispatchData m) { return p.GetSaleBillDispatchData(m); }
    }
}

namespace BLL
{
    /// <summary>The program's error log, as the business layer names it.</summary>
    internal static class PubConstant
    {
        internal static readonly PubLog log = new PubLog();
        internal class PubLog { internal void ErrorLog(string message) { LogHelper.Error(message); } }
    }

    internal static class ErrorConst { internal const string ERROR_RESULT_CODE_10146 = "10146"; }

    /// <summary>A context on the account set's database.</summary>
    internal class BLLCommonServices
    {
        internal DbContext GetPosDBApp(string dbName) { return DbContext.Create(dbName); }
    }

    internal static class SystemConfig
    {
        /// <summary>The most records one list holds: all of them.</summary>
        internal static int nMaxRecord = int.MaxValue;
    }

    internal static class PublicMethod { internal const int First_Record = 1; }

    /// <summary>First letters of the pinyin of Chinese text (GB2312 code ranges); other characters stay.</summary>
    internal static class SpellerNew
    {
        private static readonly int[] starts = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290 };
        private const string letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        internal static string GetFirstPinyin(string text)
        {
            var sb = new System.Text.StringBuilder();
            var gb = System.Text.Encoding.GetEncoding("GB2312");
            foreach (char c in text ?? "")
            {
                byte[] b = gb.GetBytes(c.ToString());
                int code = b.Length == 2 ? b[0] * 256 + b[1] : 0;
                int i = starts.Length - 1;
                while (i >= 0 && code < starts[i]) i--;
                sb.Append(code >= starts[0] && code < 55290 && i < letters.Length ? letters[i] : c);
            }
            return sb.ToString();
        }
    }
}

namespace Mall
{
    internal class DataModify
    {
        /// <summary>A copy of the table under the given name.</summary>
        internal System.Data.DataTable CreateNewTable(System.Data.DataTable dt, string tableName)
        {
            System.Data.DataTable copy = dt.Copy();
            copy.TableName = tableName;
            return copy;
        }
    }
}

namespace BLL
{
    /// <summary>The edition and reply objects of the photo-upload calls.</summary>
    internal static class WLTBLLRemind
    {
        internal static class PhoneInterfaceCommon
        {
            /// <summary>The edition of the account set on the session's database.</summary>
            internal static BasePhoneInterface GetBLLDefault(string session) { return PhoneInterfaceManger.getPhoneInterfaceVersion(session); }
        }
        internal static class PhoneInterfaceManage
        {
            internal static Belrator_UpLoadImage_Reply Belrator_UpLoadImage_Reply() { return new Belrator_UpLoadImage_Reply(); }
        }
        internal static class HashObjectFactory
        {
            internal static HashObject GetInstance() { return new HashObject(); }
            internal static HashObjectList GetHashObjectListInstance() { return new HashObjectList(); }
        }
    }

    internal static class HashObjectListExtensions
    {
        /// <summary>Adds each row of the table as a result object of its column values.</summary>
        internal static HashObjectList FromDataTable(this HashObjectList list, DataTable dt)
        {
            list.AddRange(HashObject.NewByDataTable(dt));
            return list;
        }
    }

    // The product-image and sales report pieces: rows as value lists, each the way the phone reads it.
    internal static class ResultEntity
    {
        internal static string[] DefaultHashObject(params string[] values) { return values; }
        internal static List<Dictionary<string, object>> ReportModel(List<Dictionary<string, object>> rows, DataTable dt)
        {
            rows.AddRange(DataDLL.Common.CommonHelper.DataTableToList(dt));
            return rows;
        }
    }
    internal static class SQLTop { internal static List<Dictionary<string, object>> ReportModel() { return new List<Dictionary<string, object>>(); } }
    internal static class ResultUtility { internal static object[] Model(int id, params List<object>[] lists) { return new object[] { id }.Concat(lists).ToArray(); } }
    internal static class ReportRules
    {
        /// <summary>Whether the total is zero (no quantity or amount to divide by).</summary>
        internal static bool JSONGetSQLCount(string total) { decimal d; return decimal.TryParse(total, out d) && d == 0; }
    }
}

namespace RALMEVEL.App.Web
{
    internal static class EquipmentFactory { internal static bool Equal(string a, string b) { return a == b; } }
}

namespace BLL
{
    // The data calls of delivery filters and product entry: the edition's own.
    internal static class FilterTools
    {
        internal static string GetStorageFilter(BasePhoneInterface bpi, string DbName, string AppType, string RelateID, string appType, string p5, ref string storageID) { return bpi.GetStorageFilter(DbName, AppType, RelateID, appType, p5, ref storageID); }
    }
    internal static class PublicDal
    {
        /// <summary>Writes the bill's operation log (the bill layer's GetOpertion).</summary>
        internal static bool ArithmeticSubmitBill(Interface.SubmitBill submit, Model.JsonClass.Belrator_LogModel log) { return submit.GetOpertion(log); }
        internal static Interface.ReturnModel GetJosnCollectionAnd50() { return new Interface.ReturnModel(); }
        internal static int IsExistValue(BasePhoneInterface bpi, string UserID, string type, string value) { return bpi.IsExistValue(UserID, type, value); }
        internal static bool SetPCode(BasePhoneInterface bpi, string UserID, string PCode) { return bpi.SetPCode(UserID, PCode); }
        internal static bool SetProductPCode(BasePhoneInterface bpi, string UserID, string type, string username, string ParID, string typeid) { return bpi.SetProductPCode(UserID, type, username, ParID, typeid); }
        internal static GraspBaseData GetGraspBaseData() { return new GraspBaseData(); }
        internal static string NameIncrease(BasePhoneInterface bpi, Model.JsonClass.PTypeRootObject model) { return bpi.NameIncrease(model); }
        internal static string GetCKByBillNo(BasePhoneInterface bpi, Model.JsonClass.PTypeRootObject model) { return bpi.GetCKByBillNo(model); }
    }
    internal static class MySqlDal
    {
        internal static System.Collections.Generic.List<object> GetRepetitionInfo(BasePhoneInterface bpi, Model.JsonClass.PTypeRootObject model) { return bpi.GetRepetitionInfo(model); }
    }
}

namespace BLL
{
    internal static class CommonRecurveConvert
    {
        /// <summary>A JSON array of rows as a table named tableName.</summary>
        internal static DataTable DataTableFromJavaScript(string json, string tableName)
        {
            DataTable dt = string.IsNullOrEmpty(json) ? new DataTable() : JsonConvert.DeserializeObject<DataTable>(json);
            dt.TableName = tableName;
            return dt;
        }
    }
}
