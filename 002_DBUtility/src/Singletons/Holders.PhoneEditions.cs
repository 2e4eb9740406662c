using System.Data;
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using static Model.JsonClass;
using Course = DBUtility.DispatchBillPubClass.Belrator_DispatchBillCourse;
using IndexModel = DBUtility.DispatchBillPubClass.UpdateBelratorZENMEFENBillIndexModel;
using SendModel = DBUtility.PhoneInterface.SendMessageXG.SendMessageDispatchModel;

namespace DBUtility.PhoneInterface
{
    /// <summary>A bill's id and type handed to a statement as its @BillID and @BillType parameters.</summary>
    public class StringPair<TFirst, TSecond>
    {
        public StringPair(TFirst billID, TSecond billType) { BillID = billID; BillType = billType; }
        public TFirst BillID { get; private set; }
        public TSecond BillType { get; private set; }
    }
}

// More of the obfuscator's helper classes that the edition classes call (see Singletons.PhoneInterface.cs):
// each creates an object, forwards to one project call, or reads or sets one member of the object it is
// handed. Where a setter's member is not named by its call site, it follows the order in which the
// call sites set the members and the order in which the class declares them.
namespace Singletons
{
    // The dispatch-cancel request: its bill id and type, and the step it cancels.
    internal static partial class InstanceHolder1434 { internal static string GetValue(SubmitSaleBillDispatchCancel model) { return model.BillID; } }
    internal static partial class Holder036 { internal static string GetValue(SubmitSaleBillDispatchCancel model) { return model.BillType; } }
    internal static partial class InstanceHolder444 { internal static string GetValue(SubmitSaleBillDispatchCancel model) { return model.CancelStep; } }
    internal static partial class SharedHolder064 { internal static StringPair<string, string> CreatePair(string billID, string billType) { return new StringPair<string, string>(billID, billType); } }

    // The dispatch course record: database, bill type and id, code, step, role, user, content, comment.
    internal static partial class BillPubFactory { internal static DispatchBillPubClass Create() { return new DispatchBillPubClass(); } }
    internal static partial class IrisCatalog { internal static Course Create() { return new Course(); } }
    internal static partial class SingletonHolder81 { internal static void SetValue(Course item, string value) { item.DbName = value; } }
    internal static partial class InstanceHolder0967 { internal static void SetValue(Course item, string value) { item.BillType = value; } }
    internal static partial class Marker078 { internal static void SetValue(Course item, string value) { item.BillID = value; } }
    internal static partial class InstanceHolder0334 { internal static void SetValue(Course item, string value) { item.BillCode = value; } }
    internal static partial class SingletonHolder1344 { internal static void SetValue(Course item, DispatchBillPubClass.Steps value) { item.StepEnum = value; } }
    internal static partial class InstanceHolder0293 { internal static void SetValue(Course item, string value) { item.UserRole = value; } }
    internal static partial class SchemaRegistryHolder { internal static void SetValue(Course item, string value) { item.UserID = value; } }
    internal static partial class ReplicationLogHolder { internal static void SetValue(Course item, string value) { item.Content = value; } }
    internal static partial class SaltGeneratorHolder { internal static void SetValue(Course item, string value) { item.Comment = value; } }
    internal static partial class Holder1232 { internal static bool Invoke(DispatchBillPubClass dispatch, Course item) { return dispatch.Belrator_SaveDispatchBillCourse(item); } }

    // The bill index update: database, bill type and id, dispatch type.
    internal static partial class IndexModelFactory { internal static IndexModel Create() { return new IndexModel(); } }
    internal static partial class SelfHolder0382 { internal static void SetValue(IndexModel item, string value) { item.DbName = value; } }
    internal static partial class SingletonHolder0635 { internal static void SetValue(IndexModel item, string value) { item.BillType = value; } }
    internal static partial class InstanceHolder0877 { internal static void SetValue(IndexModel item, string value) { item.BillID = value; } }
    internal static partial class InstanceHolder1176 { internal static void SetValue(IndexModel item, string value) { item.DispatchType = value; } }
    internal static partial class Cupola { internal static bool Invoke(DispatchBillPubClass dispatch, IndexModel item) { return dispatch.UpdateBelratorZENMEFENBillIndex(item); } }

    // The bill write-back: its bill id and type and explanation.
    internal static partial class BirchQueue { internal static DispatchWriteGraspBillModel Create() { return new DispatchWriteGraspBillModel(); } }
    internal static partial class InstanceHolder109 { internal static void SetValue(DispatchWriteGraspBillModel item, string value) { item.GraspBillID = value; } }
    internal static partial class Holder0973 { internal static void SetValue(DispatchWriteGraspBillModel item, string value) { item.BillType = value; } }
    internal static partial class SingletonHolder0656 { internal static void SetValue(DispatchWriteGraspBillModel item, string value) { item.Explain = value; } }
    internal static partial class SingletonHolder1137 { internal static bool Invoke(DispatchBillPubClass dispatch, DispatchWriteGraspBillModel item) { return dispatch.DispatchWriteGraspBill(item); } }

    // The recipients of the dispatch notice.
    internal static partial class AmberQueue { internal static BasePhoneInterface Create(string editionName) { return BasePhoneInterface.GetPhoneInterface(editionName); } }
    internal static partial class Holder0532 { internal static DispatchMessPublic Create() { return new DispatchMessPublic(); } }
    internal static partial class SingletonHolder6 { internal static void SetValue(DispatchMessPublic item, string value) { item.BillID = value; } }
    internal static partial class SingletonHolder0859 { internal static void SetValue(DispatchMessPublic item, string value) { item.Content = value; } }
    internal static partial class SingletonHolder0794 { internal static void SetValue(DispatchMessPublic item, string value) { item.DispatchUserID = value; } }
    internal static partial class InstanceHolder56 { internal static void SetValue(DispatchMessPublic item, string value) { item.BillCode = value; } }
    internal static partial class InstanceHolder11612 { internal static void SetValue(DispatchMessPublic item, string value) { item.BillType = value; } }
    internal static partial class MapleSlot { internal static DataTable Invoke(BasePhoneInterface phone, DispatchMessPublic item) { return phone.GetSendMsgObjArray(item); } }

    // The chat notice: its four kinds, the user, the text, the account set and the edition.
    internal static partial class InstanceHolder0643
    {
        internal static SendModel Create() { return new SendModel(); }
        internal static SendModel CreateModel() { return new SendModel(); }
    }
    internal static partial class SingletonHolder0164 { internal static void SetValue(SendModel item, int value) { item.carBillOrOther = value; } internal static void Set(SendModel item, int value) { item.carBillOrOther = value; } }
    internal static partial class SingletonHolder0783 { internal static void SetValue(SendModel item, int value) { item.isEtypeOrMore = value; } internal static void Set(SendModel item, int value) { item.isEtypeOrMore = value; } }
    internal static partial class SingletonHolder68 { internal static void SetValue(SendModel item, int value) { item.state = value; } internal static void Set(SendModel item, int value) { item.state = value; } }
    internal static partial class InstanceHolder24 { internal static void SetValue(SendModel item, int value) { item.editUserOrDate = value; } internal static void Set(SendModel item, int value) { item.editUserOrDate = value; } }
    internal static partial class InstanceHolder722 { internal static void SetValue(SendModel item, string value) { item.LoginID = value; } internal static void Set(SendModel item, string value) { item.LoginID = value; } }
    internal static partial class SharedHolder018 { internal static void SetValue(SendModel item, string value) { item.LoginName = value; } internal static void Set(SendModel item, string value) { item.LoginName = value; } }
    internal static partial class SingletonHolder0985 { internal static void SetValue(SendModel item, string value) { item.DBName = value; } internal static void Set(SendModel item, string value) { item.DBName = value; } }
    internal static partial class SingletonHolder0294 { internal static void SetValue(SendModel item, string value) { item.EditionName = value; } internal static void Set(SendModel item, string value) { item.EditionName = value; } }
    internal static partial class InstanceHolder0202 { internal static void SetValue(SendModel item, string value) { item.DispatchStopContent = value; } internal static void Set(SendModel item, string value) { item.DispatchStopContent = value; } }
}

namespace Singletons
{
    internal static partial class TimerCallbackHolder
    {
        internal static string GetRemark(SubmitSaleBillDispatchCancel model) { return model.LoginID; }
        internal static string GetRemark(SubmitExchangePrizeBillObject model) { return model.LoginID; }
    }
    internal static partial class SingletonHolder1434 { internal static void Dispose2(System.IDisposable item) { item.Dispose(); } }

    // The sign-in record queries: the user, the date range and the sign type.
    internal static partial class Holder1472 { internal static string GetCompanyId(GetUserSignLodeList model) { return model.UserID; } }
    internal static partial class InstanceHolder0024 { internal static string GetUid(GetUserSignLodeList model) { return model.SignDate; } }
    internal static partial class SingletonHolder0082 { internal static string GetCompanyId(GetBaiduSignTripBySignType model) { return model.UserID; } }
    internal static partial class InstanceHolder0728 { internal static string GetFuzId(GetBaiduSignTripBySignType model) { return model.BeginDate; } }
    internal static partial class SingletonHolder1186 { internal static string GetUserId(GetBaiduSignTripBySignType model) { return model.EndDate; } }
    internal static partial class SignTypeReader { internal static string GetSignType(GetBaiduSignTripBySignType model) { return model.SignType; } }
    internal static partial class InstanceHolder14213 { internal static string Get(GetBaiduSignBySignTypeRootObject model) { return model.UserID; } }
    internal static partial class InstanceHolder224 { internal static string Get(GetBaiduSignBySignTypeRootObject model) { return model.BeginDate; } }
    internal static partial class InstanceHolder1202 { internal static string Get(GetBaiduSignBySignTypeRootObject model) { return model.EndDate; } }
    internal static partial class InstanceHolder078 { internal static string Get(GetBaiduSignBySignTypeRootObject model) { return model.SignType; } }

    // The prize-exchange bill: its index fields in the order the bill declares them, and its rows.
    internal static partial class BillWrapper { internal static Voucher_BillIndex Invoke(SubmitExchangePrizeBillObject model) { return model.BillIndex; } }
    internal static partial class Holder46 { internal static string Invoke(Voucher_BillIndex bill) { return bill.BillID; } }
    internal static partial class Token055 { internal static string Invoke(Voucher_BillIndex bill) { return bill.BillType; } }
    internal static partial class InstanceHolder0938 { internal static string Invoke(Voucher_BillIndex bill) { return bill.DeviceID; } }
    internal static partial class SingletonHolder0818 { internal static string Invoke(Voucher_BillIndex bill) { return bill.CreateTime; } }
    internal static partial class Singleton055 { internal static string Invoke(Voucher_BillIndex bill) { return bill.BillCode; } }
    internal static partial class InstanceHolder0562 { internal static string Invoke(Voucher_BillIndex bill) { return bill.BillDate; } }
    internal static partial class SingletonHolder0522 { internal static string Invoke(Voucher_BillIndex bill) { return bill.ETypeID; } }
    internal static partial class BillFieldReader { internal static string Invoke(Voucher_BillIndex bill) { return bill.SignByWorkBenchID; } }
    internal static partial class InstanceHolder12411 { internal static string Invoke(Voucher_BillIndex bill) { return bill.BillSumQty; } }
    internal static partial class InstanceHolder0486 { internal static string Invoke(Voucher_BillIndex bill) { return bill.BillSumTotal; } }
    internal static partial class Singleton060 { internal static string Invoke(Voucher_BillIndex bill) { return bill.Explain; } }
    internal static partial class IrisStore { internal static string Invoke(Voucher_BillIndex bill) { return bill.Comment; } }
    internal static partial class SelfHolder0412 { internal static System.Collections.Generic.List<Voucher_BillBody> Invoke(SubmitExchangePrizeBillObject model) { return model.BillBody; } }
    internal static partial class InstanceHolder0652 { internal static int Invoke(System.Collections.Generic.List<Voucher_BillBody> rows) { return rows.Count; } }
    internal static partial class InstanceHolder0659 { internal static Voucher_BillBody Invoke(System.Collections.Generic.List<Voucher_BillBody> rows, int index) { return rows[index]; } }
    internal static partial class SingletonHolder0828 { internal static string Invoke(Voucher_BillBody row) { return row.BillID; } }
    internal static partial class SingletonHolder1159 { internal static string Invoke(Voucher_BillBody row) { return row.RowNum; } }
    internal static partial class MarkerType037 { internal static string Invoke(Voucher_BillBody row) { return row.TicketID; } }
    internal static partial class Token059 { internal static string Invoke(Voucher_BillBody row) { return row.TicketCode; } }
    internal static partial class Holder0362 { internal static string Invoke(Voucher_BillBody row) { return row.Qty; } }
    internal static partial class InstanceHolder1297 { internal static string Invoke(Voucher_BillBody row) { return row.Comment; } }

    // Lists of statements, run together in one transaction.
    internal static partial class SharedHolder118
    {
        internal static System.Collections.Generic.List<string> Call() { return new System.Collections.Generic.List<string>(); }
        internal static System.Collections.Generic.List<string> CreateList() { return new System.Collections.Generic.List<string>(); }
    }
    internal static partial class SharedInstance94
    {
        internal static void Invoke(System.Collections.Generic.List<string> list, string item) { list.Add(item); }
        internal static void Add(System.Collections.Generic.List<string> list, string item) { list.Add(item); }
    }
    internal static partial class InstanceHolder85 { internal static object Invoke(string connectionString, System.Collections.Generic.List<string> sqls) { return SqlHelper.ExecuteSqlTran(connectionString, sqls.ToArray()); } }
    internal static partial class DicTypeFormat { internal static string GetSafeType(PrintARAP model) { return model.theType; } }
}

namespace Singletons
{
    // The bill accessories (attachments) of an account bill: the request names its table (base64 text),
    // the account bill and code list, and carries the files as base64 text.
    internal static partial class CedarCatalog
    {
        internal static string Get(EditBillAccessoryByAccountBill model) { return model.AttachmentLocation; }
        internal static string GetId(EditBillAccessoryByAccountBill model) { return model.AttachmentLocation; }
        internal static string GetValue(EditBillAccessoryByAccountBill model) { return model.AttachmentLocation; }
    }
    internal static partial class AnchorSierra
    {
        internal static string Get(DeleteBillAccessoryByAccountBill model) { return model.BillType; }
        internal static string GetId(DeleteBillAccessoryByAccountBill model) { return model.BillType; }
        internal static string GetValue(DeleteBillAccessoryByAccountBill model) { return model.BillType; }
    }
    internal static partial class SingletonHolder0072
    {
        internal static string Get(EditBillAccessoryByAccountBill model) { return model.AccountBillID; }
        internal static string GetField(EditBillAccessoryByAccountBill model) { return model.AccountBillID; }
    }
    internal static partial class Holder092
    {
        internal static string Get(EditBillAccessoryByAccountBill model) { return model.CodeList; }
        internal static string GetField(EditBillAccessoryByAccountBill model) { return model.CodeList; }
    }
    internal static partial class InstanceHolder774
    {
        internal static string Get(DeleteBillAccessoryByAccountBill model) { return model.BillID; }
        internal static string GetField(DeleteBillAccessoryByAccountBill model) { return model.BillID; }
        internal static string GetValue(DeleteBillAccessoryByAccountBill model) { return model.BillID; }
    }
    internal static partial class RateLimiterHolder
    {
        internal static string Get(DeleteBillAccessoryByAccountBill model) { return model.FileIDs; }
        internal static string GetField(DeleteBillAccessoryByAccountBill model) { return model.FileIDs; }
        internal static string GetValue(DeleteBillAccessoryByAccountBill model) { return model.FileIDs; }
    }
    internal static partial class InstanceHolder0567
    {
        internal static void Check(DeleteBillAccessoryByAccountBill model, string fileIDs) { model.FileIDs = fileIDs; }
        internal static void Apply(DeleteBillAccessoryByAccountBill model, string fileIDs) { model.FileIDs = fileIDs; }
    }
    internal static partial class SingletonHolder0335
    {
        internal static System.Collections.Generic.List<string> Get(EditBillAccessoryByAccountBill model) { return model.ImageList; }
        internal static System.Collections.Generic.List<string> GetItems(EditBillAccessoryByAccountBill model) { return model.ImageList; }
    }
    internal static partial class SingletonHolder0152
    {
        internal static string GetItem(System.Collections.Generic.List<string> items, int index) { return items[index]; }
        internal static string Slice(System.Collections.Generic.List<string> items, int index) { return items[index]; }
    }
    internal static partial class InstanceHolder0217
    {
        internal static string Get(string item) { return item; }
        internal static string ToText(string item) { return item; }
        internal static byte[] GetBytes(string base64) { return System.Convert.FromBase64String(base64); }
    }
    internal static partial class InstanceHolder0533
    {
        internal static byte[] ToBytes(string base64) { return System.Convert.FromBase64String(base64); }
        internal static byte[] Compress(byte[] data) { return data; }
    }
    internal static partial class ByteArrayHolder { internal static readonly byte[] Cache = new byte[0]; }
    /// <summary>The table named by the request: its base64 text, HTML-decoded.</summary>
    internal static partial class Holder0422
    {
        internal static string BuildTableSql(string base64, string dbName) { return pubFun.GetBase64HtmlDecode(base64, dbName); }
        internal static string GetDocument(string base64, string dbName) { return pubFun.GetBase64HtmlDecode(base64, dbName); }
    }
    internal static partial class SelfHolder133
    {
        internal static object CreateParameters(string table, string accountBillID, string codeList) { return new { AccountBillID = accountBillID, CodeList = codeList }; }
        internal static object GetObject(string table, string accountBillID, string codeList) { return new { AccountBillID = accountBillID, CodeList = codeList }; }
    }
    internal static partial class SingletonHolder1366
    {
        internal static object CreateParameters(string table, string billID, string fileIDs) { return new { BillID = billID, FileIDs = fileIDs }; }
        internal static object GetObject(string table, string billID, string fileIDs) { return new { BillID = billID, FileIDs = fileIDs }; }
    }
    /// <summary>Runs the statement with the file's bytes as its @fs parameter.</summary>
    internal static partial class StaticHolder104
    {
        internal static int Execute(string connectionString, string sql, byte[] data) { return SqlHelper.ExecuteNonQuery(connectionString, sql, new System.Data.SqlClient.SqlParameter("@fs", System.Data.SqlDbType.Image) { Value = data }); }
        internal static int ExecuteNonQuery(string connectionString, string sql, byte[] data) { return Execute(connectionString, sql, data); }
    }
    /// <summary>The account bill's files (the image list of the bill).</summary>
    internal static partial class SingletonHolder0433
    {
        internal static DataTable Select(BasePhoneInterface phone, string dbName, string editionName, string accountBillID, string table, string codeList, string ids) { return phone.GetImageList(dbName, editionName, accountBillID, table, codeList, ids); }
        internal static DataTable FormatResult(BasePhoneInterface phone, string dbName, string editionName, string accountBillID, string table, string codeList, string ids) { return phone.GetImageList(dbName, editionName, accountBillID, table, codeList, ids); }
    }
    internal static partial class Holder151
    {
        internal static string GetMessage(System.Exception ex) { return ex.Message; }
        internal static System.Exception Get(System.Exception ex) { return ex; }
    }
    internal static partial class ThemeOptionHolder { internal static string Trim(string text, char[] chars) { return text.Trim(chars); } }
    internal static partial class CharArrayFactory { internal static char[] CreateArray(int length) { return new char[length]; } }
}

namespace DBUtility.PhoneInterface
{
    internal static class pubFun
    {
        /// <summary>The base64 text as HTML-decoded UTF-8 text.</summary>
        internal static string GetBase64HtmlDecode(string base64, string dbName) { return System.Web.HttpUtility.HtmlDecode(System.Text.Encoding.UTF8.GetString(System.Convert.FromBase64String(base64 ?? string.Empty))); }
        internal static string ConvertObject2String(object value) { return System.Convert.ToString(value); }
        internal static object MyDapperObjectPara(string table, string accountBillID, string codeList) { return new { AccountBillID = accountBillID, CodeList = codeList }; }
        internal static DataTable UserBillMaterialAndLogWork(BasePhoneInterface phone, string dbName, string userID, string accountBillID, string table, string codeList, string files) { return phone.GetImageList(dbName, phone.EditionName, accountBillID, table, userID, files); }
    }
}

namespace Singletons
{
    // Request fields the edition reports and records read, picked by their names and uses.
    internal static partial class SharedInstance108 { internal static string Get(GetFunctionHelpDescriptionObject model) { return model.FunctionName; } }
    internal static partial class InstanceHolder974 { internal static string GetBillGuid(GetBillListByQCodeModel model) { return model.BillID; } }
    internal static partial class SelfHolder0752 { internal static string GetOperatorId(GetBillListByQCodeModel model) { return model.userCode; } }
    internal static partial class Holder18 { internal static string GetUserId(GetUserLocationMapArea model) { return model.UserIDs; } }
    internal static partial class SharedInstance42 { internal static string GetPassword(SaleBillBelowMinSalePriceOfPasswordModel model) { return model.Password; } }

    // The workbench's unfinished-visit reason: module, customer, team, reason and comment.
    internal static partial class SingletonHolder752 { internal static string GetDid(SubmitWorkBenchUnfinishedReasonObject model) { return model.ModuleID; } }
    internal static partial class SingletonHolder1013 { internal static string GetUserId(SubmitWorkBenchUnfinishedReasonObject model) { return model.BTypeID; } }
    internal static partial class InstanceHolder314 { internal static string GetWtid(SubmitWorkBenchUnfinishedReasonObject model) { return model.TeamID; } }
    internal static partial class SingletonHolder0424 { internal static string GetUserName(SubmitWorkBenchUnfinishedReasonObject model) { return model.ModuleName; } }
    internal static partial class OperatorReader { internal static string GetOperator(SubmitWorkBenchUnfinishedReasonObject model) { return model.ReasonID; } }
    internal static partial class InstanceHolder0736 { internal static string GetContent(SubmitWorkBenchUnfinishedReasonObject model) { return model.Reason; } }
    internal static partial class SelfHolder054 { internal static string GetTime(SubmitWorkBenchUnfinishedReasonObject model) { return model.Comment; } }

    // Date ranges and filters of the visit, business-day and stock reports.
    internal static partial class ModelValueSource { internal static string GetValue(GetBTypeVisitDetailData model) { return model.BTypeID; } }
    internal static partial class InstanceHolder0682 { internal static string GetBeginDate(GetBTypeVisitDetailData model) { return model.BeginDate; } }
    internal static partial class InstanceHolder09010 { internal static string GetEndDate(GetBTypeVisitDetailData model) { return model.EndDate; } }
    internal static partial class InstanceHolder12614 { internal static string GetBeginDate(GetBusinessDayReportModel model) { return model.BeginDate; } }
    internal static partial class SingletonHolder0956 { internal static string GetEndDate(GetBusinessDayReportModel model) { return model.EndDate; } }
    internal static partial class InstanceHolder0029 { internal static string GetFilterValue(GetBusinessDayReportModel model) { return model.STypeID; } }
    internal static partial class SingletonHolder0054 { internal static string GetWarehId(GetStockCargoAreaReportObject model) { return model.KTypeID; } }
    internal static partial class SingletonHolder0839 { internal static string GetStatType(GetStockCargoAreaReportObject model) { return model.SortType; } }
    internal static partial class StatTypemsHolder { internal static string GetStatTypems(GetStockCargoAreaReportObject model) { return model.SortParam; } }
    internal static partial class InstanceHolder0549 { internal static string GetWarehIds(GetStockCargoAreaReportObject model) { return model.KTypeID; } }
    internal static partial class InstanceHolder1311 { internal static string GetText(GetBTypeAPARTotalObject model) { return model.BillType; } }
    internal static partial class ModelStringAccessor { internal static string GetValue(GetPriceTrackOnLineRootObject model) { return model.PTypeID; } }

    // The day-sale goods report: salesman, branch (org), warehouse, date, gather mode and data type.
    internal static partial class InstanceHolder0162
    {
        internal static string GetValue(GetDaySalePTypeList model) { return model.ETypeID; }
        internal static string Get(GetDaySalePTypeList model) { return model.ETypeID; }
    }
    internal static partial class SingletonHolder0318
    {
        internal static string GetOrgCode(GetDaySalePTypeList model) { return model.STypeID_; }
        internal static string Get(GetDaySalePTypeList model) { return model.STypeID_; }
    }
    internal static partial class ModelMessageWriter
    {
        internal static void SetOrgCode(GetDaySalePTypeList model, string value) { model.STypeID_ = value; }
        internal static void Set(GetDaySalePTypeList model, string value) { model.STypeID_ = value; }
    }
    internal static partial class KelpToken { internal static string GetValue(GetDaySalePTypeList model) { return model.KTypeID_; } }
    internal static partial class KelpProbe
    {
        internal static string GetValue(GetDaySalePTypeList model) { return model.BillDate; }
        internal static string Get(GetDaySalePTypeList model) { return model.BillDate; }
    }
    internal static partial class InstanceHolder0466
    {
        internal static string GetValue(GetDaySalePTypeList model) { return model.GatherMode; }
        internal static string Get(GetDaySalePTypeList model) { return model.GatherMode; }
    }
    internal static partial class InstanceHolder10710
    {
        internal static string GetValue(GetDaySalePTypeList model) { return model.DataType; }
        internal static string Get(GetDaySalePTypeList model) { return model.DataType; }
    }
}

namespace Singletons
{
    // The serial-number stock query: product, serial, warehouse, cargo area, goods number, dates.
    internal static partial class StaticHolder004 { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.PTypeID; } }
    internal static partial class SerialNumberReader { internal static string Read(BillBodyGetPTypeSerialObject model) { return model.PTypeSerial; } }
    internal static partial class SingletonHolder07 { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.KTypeID; } }
    internal static partial class LanternIndex { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.CargoID; } }
    internal static partial class MarkerType137 { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.GoodsNumber; } }
    internal static partial class SelfHolder0102 { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.ProduceDate; } }
    internal static partial class SingletonHolder1003 { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.ValidDate; } }
    internal static partial class SingletonHolder0307 { internal static string GetValue(BillBodyGetPTypeSerialObject model) { return model.PTypeSerial; } }
    internal static partial class SqlParameterArrayFactory { internal static System.Data.SqlClient.SqlParameter[] CreateArray(int length) { return new System.Data.SqlClient.SqlParameter[length]; } }
    internal static partial class Marker080 { internal static DataSet Execute(string connectionString, string sql, System.Data.SqlClient.SqlParameter[] parameters) { return DbHelperSQL.Query(connectionString, sql, parameters); } }
    internal static partial class SelfHolder1392 { internal static DataTable ExecuteQuery(string connectionString, string sql) { return DbHelperSQL.Query(connectionString, sql).Tables[0]; } }
    internal static partial class DeltaIndex { internal static bool IsEqual(string a, string b) { return string.Equals(a, b); } }
    internal static partial class JuniperBuffer { internal static int GetNumber(GetBTypeAPARTotalObject model) { return model.BTypeRecID; } }

    // Objects made for the reports and replies.
    internal static partial class HashObjectFactory { internal static RALMEVEL.HashObject.HashObject Create() { return new RALMEVEL.HashObject.HashObject(); } }
    internal static partial class InstanceHolder323 { internal static RALMEVEL.HashObject.HashObject Create() { return new RALMEVEL.HashObject.HashObject(); } }
    /// <summary>The table's rows as a list of hash objects.</summary>
    internal static partial class InstanceHolder0610
    {
        internal static RALMEVEL.HashObject.HashObjectList Convert(RALMEVEL.HashObject.HashObject factory, DataTable table) { return RALMEVEL.HashObject.HashObject.NewByDataTable(table); }
        internal static RALMEVEL.HashObject.HashObjectList Fill(RALMEVEL.HashObject.HashObject factory, DataTable table) { return RALMEVEL.HashObject.HashObject.NewByDataTable(table); }
    }
    internal static partial class PubClsFactory { internal static PublicHelper Create() { return new PublicHelper(); } }
    /// <summary>The MD5 hash of the text, as hex.</summary>
    internal static partial class SingletonHolder25
    {
        internal static string ComputeHash(string text)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                return System.BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty))).Replace("-", "");
            }
        }
    }
    // The base data's field of a category for the edition.
    internal static partial class InstanceHolder015
    {
        internal static string Get(GraspBaseData baseData, string editionName, GraspBaseDataEnum type) { return baseData.GraspBaseDataFieldID(editionName, type); }
        internal static string GetTableName(GraspBaseData baseData, string editionName, GraspBaseDataEnum type) { return baseData.GraspBaseDataFieldID(editionName, type); }
    }

    // The car-load bill reply's write-back (operator, bill and table kind) and its two statements' parameters.
    internal static partial class InstanceHolder109 { internal static void SetOperatorId(DispatchWriteGraspBillModel item, string value) { item.CarLoadBillID = value; } }
    internal static partial class Holder0973 { internal static void SetBillGuid(DispatchWriteGraspBillModel item, string value) { item.GraspBillID = value; } }
    internal static partial class SingletonHolder0656 { internal static void SetTableType(DispatchWriteGraspBillModel item, string value) { item.BillType = value; } }
    internal static partial class SingletonHolder1137 { internal static bool WriteBack(DispatchBillPubClass dispatch, DispatchWriteGraspBillModel item) { return dispatch.DispatchWriteGraspBill(item); } }
    internal static partial class SingletonHolder0418 { internal static StringDictionary<string, string> CreateParameters(string billID, string operatorID) { return new StringDictionary<string, string>(billID, operatorID); } }
    internal static partial class SingletonHolder032 { internal static StringList2<string> CreateParameters(string bTypeID) { return new StringList2<string>(bTypeID); } }
    internal static partial class SingletonHolder50 { internal static ConnectionState GetState(DbContext db) { return db.State; } }
    internal static partial class KestrelSlot { internal static void Open(DbContext db) { db.Open(); } }
    internal static partial class InstanceHolder057 { internal static string Join(string separator, string[] values) { return string.Join(separator, values); } }
    internal static partial class Grove { internal static string[] ToArray(System.Collections.Generic.List<string> list) { return list.ToArray(); } }
    internal static partial class SingletonHolder1127 { internal static void AppendFormat(System.Text.StringBuilder builder, string format, string value) { builder.AppendFormat(format, value); } }
    internal static partial class InstanceHolder1054 { internal static void WriteLog(string editionName, string method, string content) { LogHelper.Error(editionName, method, content); } }
    internal static partial class PhoneServiceException { internal static string ReturnSoapException(System.Exception ex) { return ex.Message; } }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>A bill's id and its operator handed to a statement as its @BillID and @OperatorID parameters.</summary>
    public class StringDictionary<TFirst, TSecond>
    {
        public StringDictionary(TFirst billID, TSecond operatorID) { BillID = billID; OperatorID = operatorID; }
        public TFirst BillID { get; private set; }
        public TSecond OperatorID { get; private set; }
    }
    /// <summary>A customer id handed to a statement as its @BTypeID parameter.</summary>
    public class StringList2<T>
    {
        public StringList2(T bTypeID) { BTypeID = bTypeID; }
        public T BTypeID { get; private set; }
    }
    internal static class StringEx { internal const string NullDate = "1900-01-01"; }
    internal static class 插件名称枚举
    {
        internal enum dbo_relation_table_1cw { 否 = 0, 是 = 1 }
        internal enum dbo_relation_table_3 { 否 = 0, 是 = 1 }
    }
    internal static class AppLoadInfo { internal static string DBType { get { return SqlHelper.ConnectionString; } } }
    internal static class NetConn
    {
        /// <summary>The id of the base-data record with the type id.</summary>
        internal static int decodeCompanyId(GraspBaseData baseData, string dbName, string editionName, GraspBaseDataEnum type, string typeId) { return baseData.GraspBaseDataID(dbName, editionName, type, typeId); }
    }
    internal sealed class BaseService
    {
        internal static readonly BaseService Instance = new BaseService();
        internal DataTable ExecuteSelectSP(DbContext db, string procedure, System.Collections.Generic.IDictionary<string, object> values, IDbTransaction transaction, int? commandTimeout, CommandType? commandType) { return db.ExecuteDataTable(procedure, PhoneDb.Parameters(values), transaction, commandTimeout, commandType); }
    }
    internal static class ClassLibrary
    {
        internal static class CommClass { internal static string Date_to_Standard(ref System.DateTime time, string format) { return time.ToString(format); } }
    }
    internal static class PelraVio
    {
        internal const string emptyString = "";
        internal const string EditionName = "EditionName";
    }
}

namespace Singletons
{
    // UpdateBIllDispatchState's calls under this edition's names (see Holders.PhoneRequests.cs).
    internal static partial class SharedHolder105 { internal static string GetKind(GetDispatchBillListModel m) { return GetFlag(m); } }
    internal static partial class SingletonHolder0497 { internal static string GetFlowId(GetDispatchBillListModel m) { return GetText(m); } }
    internal static partial class EmptyHolder152 { internal static string GetValue(BasePhoneInterface phone, string dbName) { return GetConfigValue(phone, dbName); } }
    internal static partial class SingletonHolder0855 { internal static string GetValue(BasePhoneInterface phone, string dbName) { return GetFirmValue(phone, dbName); } }
    internal static partial class InstanceHolder0239 { internal static string Lookup(BasePhoneInterface phone, string loginId, string dbName) { return GetUserIds(phone, loginId, dbName); } }
    internal static partial class MarkerType041 { internal static bool Handle(BasePhoneInterface phone, GetDispatchBillListModel model, string billId, string receiver) { return NotifyRefresh(phone, model, billId, receiver); } }
    internal static partial class Vapor { internal static string GetPageType(SubmitGraspBillPrintSuccess m) { return m.BoardType; } }

    // The goods picture query: warehouse, price type, branch and goods.
    internal static partial class InstanceHolder1373 { internal static string GetToken(GetPTypeImageRootListObject m) { return GetValue(m); } }
    internal static partial class InstanceHolder0776
    {
        internal static string GetValue(GetPTypeImageRootListObject m) { return m.PriceType; }
        internal static string GetToken(GetPTypeImageRootListObject m) { return m.PriceType; }
    }
    internal static partial class InstanceHolder0579 { internal static string GetB1ProName(GetPTypeImageRootListObject m) { return GetValue(m); } }
    internal static partial class SingletonHolder0543
    {
        internal static System.Collections.Generic.List<int> GetValue(GetPTypeImageRootListObject m) { return GetIds(m); }
        internal static System.Collections.Generic.List<int> GetBrandId(GetPTypeImageRootListObject m) { return GetIds(m); }
    }
    /// <summary>A condition on a table's field ("and table.field='value'").</summary>
    internal static partial class AmberIndex
    {
        internal static string AppendCondition(BasePhoneInterface phone, string table, string field, string value) { return string.Format(" and {0}.{1}='{2}'", table, field, (value ?? "").Replace("'", "''")); }
        internal static string GetMemTermDataAuthSQL(BasePhoneInterface phone, string table, string field, string value) { return AppendCondition(phone, table, field, value); }
    }
    /// <summary>A condition on a field ("and field='value'").</summary>
    internal static partial class SharedInstance41
    {
        internal static string AppendCondition(BasePhoneInterface phone, string field, string value) { return string.Format(" and {0}='{1}'", field, (value ?? "").Replace("'", "''")); }
        internal static string GetTermDataAuthSQL(BasePhoneInterface phone, string field, string value) { return AppendCondition(phone, field, value); }
        internal static string GetWhere(BasePhoneInterface phone, string field, string value) { return AppendCondition(phone, field, value); }
    }
    /// <summary>A context on the account set's database (the instance form of ContextFactory).</summary>
    internal static partial class ContextFactory { internal static readonly DbContextFactory Instance = new DbContextFactory(); }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        public static SendMessageDispatchModel NewSendMessageDispatchModel() { return new SendMessageDispatchModel(); }
        public void SendMessage(System.Data.DataTable receivers, SendMessageDispatchModel model) { SendInformation(receivers, model); }
        /// <summary>Pushes the plan notice of a bill to the company's users.</summary>
        public void PutPlanMessage(string billID, string title, string content, string companyID, string operation, string state, string dbName, string json, string remark)
        {
            Model.Belrator_XGPushModel message = XGPush.CreateMessage();
            message.BillID = billID;
            message.Title = title;
            message.Content = content;
            message.Receiver = companyID;
            message.Operation = operation;
            message.DBName = dbName;
            message.Remark = remark;
            new XGPush().PushSingleAccount(message);
        }
        public partial class SendMessageDispatchModel
        {
            public string BillId { get; set; }
            public string BillCode { get; set; }
            public string BillStatus { get; set; }
            public string CompanyId { get; set; }
            public string MessageContent { get; set; }
            public int Messagestatus { get; set; }
            public string NotificationMsg { get; set; }
            public string isboechat { get; set; }
        }
    }
    internal static class JsonTextExtensions
    {
        internal static string ToJSON(this Model.JsonClass.PubInterModel model) { return Newtonsoft.Json.JsonConvert.SerializeObject(model); }
        internal static string ToJSON(this Model.JsonClass.GetMbImage_GetMbAuditDetail_SubmitRepealMb model) { return Newtonsoft.Json.JsonConvert.SerializeObject(model); }
        internal static bool ToBool(this object value, string description) { string text = System.Convert.ToString(value); return text == "1" || string.Equals(text, "true", System.StringComparison.OrdinalIgnoreCase); }
    }
}

namespace DBUtility
{
    public static partial class DBFactory
    {
        public static DbContext Context(string dbName) { return DbContext.Create(dbName); }
        public static void EntityBack(DbContext db) { db.Dispose(); }
        public static DbContext CreateGetDbContext(string server, string dbName) { return DbContext.Create(dbName); }
    }
    public partial class DbContext
    {
        public System.Data.DataTable SqlWithParams(string sql, object param = null, System.Data.IDbTransaction transaction = null, int? commandTimeout = null, System.Data.CommandType? commandType = null) { return ExecuteDataTable(sql, param, transaction, commandTimeout, commandType); }
    }
}

namespace Singletons
{
    // The driver's dispatch account report and its detail: date range, branches, delivery user, bill type, account.
    internal static partial class SharedHolder31 { internal static string GetChannelAccount(GetUserDispatchAccountReportModel m) { return m.BeginDate; } }
    internal static partial class SingletonHolder0916 { internal static string GetUserAccountUid(GetUserDispatchAccountReportModel m) { return m.EndDate; } }
    internal static partial class MarkerType031 { internal static string GetSupplierGuid(GetUserDispatchAccountReportModel m) { return m.STypeID; } }
    internal static partial class SelfHolder0252 { internal static string GetWarehouseGuid(GetUserDispatchAccountReportModel m) { return m.DeliveryUserID; } }
    internal static partial class SharedHolder35 { internal static string GetChannelAccount(GetUserDispatchAccountDetailReportModel m) { return m.BeginDate; } }
    internal static partial class InstanceHolder1492 { internal static string GetUserAccountUid(GetUserDispatchAccountDetailReportModel m) { return m.EndDate; } }
    internal static partial class MarkerType142 { internal static string GetVisitAccountGuid(GetUserDispatchAccountDetailReportModel m) { return m.STypeID; } }
    internal static partial class StaticHolder127 { internal static string GetWarehouseGuid(GetUserDispatchAccountDetailReportModel m) { return m.DeliveryUserID; } }
    internal static partial class SingletonHolder0127 { internal static string GetAccountDataSetGuid(GetUserDispatchAccountDetailReportModel m) { return m.BillType; } }
    internal static partial class SingletonHolder1217 { internal static string GetOrderCreateAccountGuid(GetUserDispatchAccountDetailReportModel m) { return m.ATypeID; } }
    internal static partial class LogFormatter { internal static string GetValue(BasePhoneInterface phone, string dbName, string name) { return AccountSetting.Get(dbName, name); } }
}

namespace DBUtility.PhoneInterface
{
    public partial class SendMessageXG
    {
        public partial class SendMessageDispatchModel
        {
            public int SendMode { get; set; }
            public int Priority { get; set; }
            public int Category { get; set; }
            public string SysClient { get; set; }
            public string Receiver { get; set; }
            public string PhoneInterfaceProperty { get; set; }
            public string Enterprise { get; set; }
            public string TempPara { get; set; }
        }
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>The query's rows on the account set's database.</summary>
        public DataTable GetDataTableByQueryText(string sql, string dbName) { using (DbContext db = PhoneDb.Context(dbName)) { return db.ExecuteDataTable(sql); } }
    }
}

namespace Singletons
{
    // The day-sale goods report's settings and conditions.
    internal static partial class SingletonHolder1086
    {
        /// <summary>The account set's database path setting (which sales tables the report reads).</summary>
        internal static string GetCompanySetting(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "DBPath"); }
        internal static string GetOrgDBPath(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "DBPath"); }
    }
    /// <summary>A condition on a table's field; a text value is quoted.</summary>
    internal static partial class Holder0913
    {
        internal static string BuildCondition(BasePhoneInterface phone, bool isText, string table, string field, string value)
        {
            string safe = (value ?? "").Replace("'", "''");
            return isText ? string.Format(" and {0}.{1}='{2}'", table, field, safe) : string.Format(" and {0}.{1}={2}", table, field, safe);
        }
        internal static string EnumToConditionSql(BasePhoneInterface phone, bool isText, string table, string field, string value) { return BuildCondition(phone, isText, table, field, value); }
    }
    /// <summary>The goods class codes the account set limits the report to (its setting).</summary>
    internal static partial class PhoneNumberFormatter
    {
        internal static string Format(BasePhoneInterface phone, string dbName) { return AccountSetting.Get(dbName, "PTypeClassCodes"); }
        internal static string Get(BasePhoneInterface phone, string dbName) { return Format(phone, dbName); }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>A query on an account set's database: a table's rows by condition or a full statement.</summary>
    internal static class db
    {
        internal static DbQuery Factory(string dbName, string table) { return new DbQuery(dbName); }
        internal static DbContext CreateIDbConnection(string dbName, string table) { return PhoneDb.Context(dbName); }
    }
    internal sealed class DbQuery
    {
        private readonly string dbName;
        private DbContext context;
        internal DbQuery(string dbName) { this.dbName = dbName; }
        internal DbQuery WithConnection(DbContext connection) { context = connection; return this; }
        internal DataTable FillDataTable(string sql) { using (DbContext c = context ?? PhoneDb.Context(dbName)) { return c.ExecuteDataTable(sql); } }
        internal int ExecuteNonQuery(string sql) { using (DbContext c = context ?? PhoneDb.Context(dbName)) { return c.Execute(sql); } }
    }
}

namespace Singletons
{
    // The sign records' image column and the reply object of the function list.
    internal static partial class SharedInstance145 { internal static DataColumnCollection GetColumns(DataTable table) { return table.Columns; } }
    internal static partial class InstanceHolder14311 { internal static bool Contains(DataColumnCollection columns, string name) { return columns.Contains(name); } }
    internal static partial class Singleton021 { internal static DataColumn AddColumn(DataColumnCollection columns, string name, System.Type type) { return columns.Add(name, type); } }
    internal static partial class DataTableTypeHolder { internal static System.RuntimeTypeHandle GetTypeHandle() { return typeof(DataTable).TypeHandle; } }
    internal static partial class SharedHolder127 { internal static System.Type GetEncodedText(System.RuntimeTypeHandle handle) { return System.Type.GetTypeFromHandle(handle); } }
    internal static partial class RowFieldSetter { internal static void SetValue(DataRow row, string column, object value) { row[column] = value; } }
    internal static partial class InstanceHolder1188 { internal static string GetFieldName(GraspBaseData baseData, string editionName, GraspBaseDataEnum type) { return baseData.GraspBaseDataFieldTypeID(editionName, type); } }
    /// <summary>Whether the user sees every record (the administrator).</summary>
    internal static partial class SharedHolder85
    {
        internal static bool Check(PublicHelper helper, string dbName, string loginId) { return InstanceHolder03210.HasRight(null, dbName, loginId); }
        internal static bool ContainTables(PublicHelper helper, string dbName, string loginId) { return InstanceHolder03210.HasRight(null, dbName, loginId); }
    }
    internal static partial class InstanceHolder0369 { internal static RALMEVEL.HashObject.HashObject Create() { return new RALMEVEL.HashObject.HashObject(); } }
    internal static partial class InstanceHolder0264
    {
        internal static RALMEVEL.HashObject.HashObject Build(RALMEVEL.HashObject.HashObject result, string success, string msgType, string detail, RALMEVEL.HashObject.HashObject data) { return RALMEVEL.HashObject.HashObject.Create(result, success, msgType, detail, data); }
    }
    internal static partial class Holder019 { internal static System.Exception Wrap(System.Exception ex) { return new System.Exception(ex.Message, ex); } }

    // The goods stock file for the phone: the account set's stock rows written to the local SQLite file.
    internal static partial class InstanceHolder0539 { internal static DataTable Get(BasePhoneInterface phone, string dbName, string sql) { return DbHelperSQL.Query(PhoneDb.ConnectionString(dbName), sql).Tables[0]; } }
    internal static partial class InstanceHolder0278 { internal static bool Execute(DataTable table, string tableName, string connectionString) { return SQLiteFill.SQLiteDataFill(table, tableName, connectionString); } }
}

namespace Singletons
{
    internal static partial class SingletonHolder0604 { internal static System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> CreateList() { return new System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>>(); } }
    internal static partial class Holder1392 { internal static void Add(System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> list, System.Collections.Generic.Dictionary<string, object> item) { list.Add(item); } }
    internal static partial class SingletonHolder032 { internal static StringList2<string> CreateList(string bTypeID) { return new StringList2<string>(bTypeID); } }
    internal static partial class InstanceHolder1092 { internal static System.Collections.Generic.List<GetDaySalePTypeListData> CreateList() { return new System.Collections.Generic.List<GetDaySalePTypeListData>(); } }
    internal static partial class IntValueReader { internal static int GetValue(ref int? value) { return value.GetValueOrDefault(); } }
    internal static partial class SingletonHolder0942 { internal static System.Guid Create() { return System.Guid.NewGuid(); } }
    internal static partial class InstanceHolder127 { internal static string Normalize(string id) { return id.Replace("-", "").ToUpper(); } }
    /// <summary>A single value of a statement on the connection.</summary>
    internal static partial class HarborQueue
    {
        internal static object ExecuteScalar(string connectionString, string sql) { return DbHelperSQL.GetSingle(connectionString, sql); }
        internal static object Execute(string connectionString, string sql) { return DbHelperSQL.GetSingle(connectionString, sql); }
    }
    internal static partial class Ember { internal static string GetValue(GetPTypeStockQtyObject model) { return model.DBTag; } }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The base data of the account set (the same lookups as GraspBaseData).</summary>
    public class CalmebexBaseData : GraspBaseData { }
    internal static class SqlBuild { internal static DataTable GetDataTable(string connectionString, string sql, DataTable table) { return PhoneDb.Fill(connectionString, sql, table); } }
    internal static class Erp_4YouEntities { internal static DbContext GetDbContext(IConnectionStringProvider server, string dbName) { return new DbContext(server, dbName); } }
    internal static class Server { internal static IConnectionStringProvider ERPserver { get { return PhoneDb.Server; } } }
}

namespace Singletons
{
    internal static partial class InstanceHolder14412
    {
        internal static DataTable QueryForPage(string connectionString, string sql, DataTable table, System.Collections.Generic.Dictionary<string, object> options) { return ReturnPagedTable(connectionString, sql, table, options); }
        internal static DataTable GetDataTable(DbContext db, string sql, DataTable table, System.Collections.Generic.Dictionary<string, object> options) { return ReturnPagedTable(db.ConnectionString, sql, table, options); }
    }
}

namespace Singletons
{
    // The car-load bill list near the phone: the bill's and the phone's position and the inventory time.
    internal static partial class SelfHolder0632 { internal static string GetLatitude(GetDispatchCarLoadBillListModel m) { return m.Latitude; } }
    internal static partial class SingletonHolder0387 { internal static string GetLongitude(GetDispatchCarLoadBillListModel m) { return m.Longitude; } }
    internal static partial class InstanceHolder1164 { internal static string GetPhoneLongitude(GetDispatchCarLoadBillListModel m) { return m.PhoneLongitude; } }
    internal static partial class KelpMarker { internal static string GetPhoneLatitude(GetDispatchCarLoadBillListModel m) { return m.PhoneLatitude; } }
    internal static partial class SingletonHolder112 { internal static string GetInventoryTime(GetDispatchCarLoadBillListModel m) { return m.InventoryTime; } }
    internal static partial class SelfHolder070
    {
        internal static ParameterSet5<string, string, string, string, string> CreateParameters(string latitude, string longitude, string phoneLongitude, string phoneLatitude, string inventoryTime)
        {
            return new ParameterSet5<string, string, string, string, string> { Latitude = latitude, Longitude = longitude, PhoneLongitude = phoneLongitude, PhoneLatitude = phoneLatitude, InventoryTime = inventoryTime };
        }
    }
}

namespace DBUtility.PhoneInterface
{
    /// <summary>The positions and time handed to the car-load statement as its parameters.</summary>
    public class ParameterSet5<T1, T2, T3, T4, T5>
    {
        public T1 Latitude { get; set; }
        public T2 Longitude { get; set; }
        public T3 PhoneLongitude { get; set; }
        public T4 PhoneLatitude { get; set; }
        public T5 InventoryTime { get; set; }
    }
}

namespace Singletons
{
    /// <summary>Saves an accessory image the request carries; the result holds the saved file first.</summary>
    internal static partial class InstanceHolder1312 { internal static object[] Process(PublicHelper helper, string image, string name, string dbName, int kind) { return helper.SaveImage(image, name, dbName); } }
    internal static partial class SingletonHolder0259 { internal static object Decode(object[] values, int index) { return values[index]; } }
}

namespace DBUtility.PhoneInterface
{
    internal static class BillIdTextExtensions
    {
        /// <summary>The comma-separated bill ids as a quoted SQL list.</summary>
        internal static string ToReplaceToString(this string ids, string companyId) { return ChSqlText.ConvertToSQLIn(ids, ",", "'"); }
    }
}

namespace Singletons
{
    internal static partial class Holder0782
    {
        /// <summary>The user's branch (org) codes: the account set's procedure GetOrgCodes.</summary>
        internal static string GetOrgCodes(BasePhoneInterface phone, string dbName, string loginId) { return PhoneDb.ProcText(dbName, "GetOrgCodes", new { LoginID = loginId }); }
        internal static string Resolve(BasePhoneInterface phone, string dbName, string loginId) { return GetOrgCodes(phone, dbName, loginId); }
    }
    internal static class EmptyHolder40
    {
        /// <summary>The user's branch (org) codes, as Holder0782, after the given prefix.</summary>
        internal static string Resolve(BasePhoneInterface phone, string dbName, string loginId, string prefix) { return prefix + Holder0782.GetOrgCodes(phone, dbName, loginId); }
    }
    internal static partial class Holder0212
    {
        /// <summary>The bill type's accessory account: the account set's procedure GetAccount.</summary>
        internal static string GetAccount(string dbName, string billType) { return PhoneDb.ProcText(dbName, "GetAccount", new { BillType = billType }); }
        internal static string GetDefault(string dbName, string billType) { return GetAccount(dbName, billType); }
    }
    internal static partial class Holder0422
    {
        internal static string CreateParameter(string billId, string dbName) { return BuildContent(billId, dbName); }
        /// <summary>The branch's number format (the account set's procedure GetNumFormatSql).</summary>
        internal static string GetNumFormatSql(string sTypeID, string dbName) { return PhoneDb.ProcText(dbName, "GetNumFormatSql", new { STypeID = sTypeID }); }
    }
    internal static partial class SharedHolder05 { internal static string Invoke(ZENMEFENGetPTypeDetailInfoByIDModel m) { return m.cChannel; } }
    /// <summary>The customer's price list of the goods: the account set's procedure GetPriceList.</summary>
    internal static partial class PriceListHolder
    {
        internal static DataTable Invoke(BasePhoneInterface phone, string detailType, string dbName, string clientId, DataTable priceList, string priceType, string filter)
        {
            return PhoneDb.Proc(dbName, "GetPriceList", new { DetailType = detailType, ClientID = clientId, PriceType = priceType, Filter = filter });
        }
    }
}

namespace DBUtility.PhoneInterface
{
    // The statements' parameter objects of a fixed number of values (an object the obfuscator renamed
    // from an anonymous type); each value is the parameter @ItemN.
    public class gr<T1, T2, T3, T4, T5, T6>
    {
        public gr(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
    }
    public class gt<T1, T2, T3, T4, T5, T6, T7, T8>
    {
        public gt(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
    }
    public class gs<T1, T2, T3, T4, T5, T6, T7, T8, T9>
    {
        public gs(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
        public T9 Item9 { get; private set; }
    }
    public class ParameterTuple15<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15>
    {
        public ParameterTuple15(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9, T10 item10, T11 item11, T12 item12, T13 item13, T14 item14, T15 item15) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9; Item10 = item10; Item11 = item11; Item12 = item12; Item13 = item13; Item14 = item14; Item15 = item15; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
        public T9 Item9 { get; private set; }
        public T10 Item10 { get; private set; }
        public T11 Item11 { get; private set; }
        public T12 Item12 { get; private set; }
        public T13 Item13 { get; private set; }
        public T14 Item14 { get; private set; }
        public T15 Item15 { get; private set; }
    }
    public class ParameterTuple16<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12, T13, T14, T15, T16>
    {
        public ParameterTuple16(T1 item1, T2 item2, T3 item3, T4 item4, T5 item5, T6 item6, T7 item7, T8 item8, T9 item9, T10 item10, T11 item11, T12 item12, T13 item13, T14 item14, T15 item15, T16 item16) { Item1 = item1; Item2 = item2; Item3 = item3; Item4 = item4; Item5 = item5; Item6 = item6; Item7 = item7; Item8 = item8; Item9 = item9; Item10 = item10; Item11 = item11; Item12 = item12; Item13 = item13; Item14 = item14; Item15 = item15; Item16 = item16; }
        public T1 Item1 { get; private set; }
        public T2 Item2 { get; private set; }
        public T3 Item3 { get; private set; }
        public T4 Item4 { get; private set; }
        public T5 Item5 { get; private set; }
        public T6 Item6 { get; private set; }
        public T7 Item7 { get; private set; }
        public T8 Item8 { get; private set; }
        public T9 Item9 { get; private set; }
        public T10 Item10 { get; private set; }
        public T11 Item11 { get; private set; }
        public T12 Item12 { get; private set; }
        public T13 Item13 { get; private set; }
        public T14 Item14 { get; private set; }
        public T15 Item15 { get; private set; }
        public T16 Item16 { get; private set; }
    }
}
