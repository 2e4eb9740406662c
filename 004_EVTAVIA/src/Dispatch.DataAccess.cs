using System.Data;
using System.Linq;
using EVTAVIA.Controllers;
using DBUtility;
using DBUtility.WEBEditionName;

namespace EVTAVIA
{
    // The dispatch and data-query pages' data access (WltDispatchController, DataQueryController).

    /// <summary>The OMS data access: its context is the account set of the running request.</summary>
    public class DbAccess_oms { }

    /// <summary>The dispatch pages' names of the other databases.</summary>
    public static partial class Const
    {
        /// <summary>The prefix of the WMS database's procedures (appSettings "WMS_GD_DB"; none when unset).</summary>
        public static string WMS_GD_DB { get { return System.Configuration.ConfigurationManager.AppSettings["WMS_GD_DB"] ?? ""; } }
    }

    /// <summary>The server of the loading-bill tables: the configured one.</summary>
    public class DBContextContent : IConnectionStringProvider
    {
        public string GetConnectionString(string dbName) { return ConnectionStringProvider.GetConnection().GetConnectionString(dbName); }
    }

    /// <summary>The database of a page: the account set of its signed-in user.</summary>
    public class DBContextFactory
    {
        private readonly string dbName;
        public DBContextFactory(BaseController controller) { dbName = controller.CurrentUser == null ? "" : controller.CurrentUser.DBName; }
        public static implicit operator string(DBContextFactory factory) { return factory.dbName; }
    }

    public static class GraspBaseDataExtensions
    {
        /// <summary>The next number of the table the type names, in the user's account set (the log entry's ID).</summary>
        public static int Add(this GraspBaseData data, System.Web.HttpContextBase context, UserInfo user, GraspBaseDataEnum type, string id)
        {
            return data.GraspBaseDataID(user.DBName, WebDb.User.EditionName, type, id);
        }

        /// <summary>The number the type's table gives the request key, in the signed-in user's account set.</summary>
        public static int GetCurUserId(this GraspBaseData data, int userId, int customUserId, GraspBaseDataEnum type, string key)
        {
            WebUser user = WebDb.User;
            return data.GraspBaseDataID(user.DBName, user.EditionName, type, key);
        }

        /// <summary>The signed-in user's account set.</summary>
        public static DbContext GetUserDbHelper(this DbHelperFactory factory, int userId) { return new DbContext(WebDb.ConnectionString); }
    }

    /// <summary>The dispatch pages' own tables, in the account set of the request.</summary>
    public static class DbHelperLocalSqlServer
    {
        public static DbContext CreateCommandLocal() { return new DbContext(WebDb.ConnectionString); }

        public static DataTable GetDataTable(DbContext db, string sql, object param, IDbTransaction transaction, int? timeout, CommandType commandType)
        {
            return db.ExecuteDataTable(sql, param, transaction, timeout, commandType);
        }
    }

    public static class DispatchJsonExtensions
    {
        /// <summary>The object as JSON.</summary>
        public static string ToZJson(this object value) { return JsonHelper.ToJson(value); }
    }

    /// <summary>The data boards of the user's account set (through its web edition); the filter is the report's type.</summary>
    public class DataQueryService
    {
        private readonly WebUser user;
        public DataQueryService(WebUser user) { this.user = user; }

        public DataTable GetWltDataBoardByDeliveryReport(Model.Web_Query.GetWltDataBoardByDeliveryReportModel data, ref int total, ref decimal sumQty, object projects, string where)
        {
            return WEBEditionNameFactory.Create(user.EditionName).GetWltDataBoardByDeliveryReport(data, ref total, ref sumQty, user.DBName, where);
        }

        public DataTable GetWltDataBoardByDeliveryDetailReport(Model.Web_Query.GetWltDataBoardByDeliveryReportModel data, ref int total, ref decimal sumQty, object projects, string where)
        {
            return WEBEditionNameFactory.Create(user.EditionName).GetWltDataBoardByDeliveryDetailReport(data, ref total, ref sumQty, user.DBName, where);
        }
    }

    /// <summary>The session of the dispatch reports: the account set of the signed-in user.</summary>
    public class BLLSessionWeb
    {
        public static readonly BLLSessionWeb Instance = new BLLSessionWeb();
        public string GetBLLSession(BaseController controller) { return controller.CurrentUser.DBName; }
    }

    public static class BLLOtherNr
    {
        /// <summary>The bills of goods given back in the period (the account set's procedure); total gets their number, wrong the rows in doubt.</summary>
        public static DataTable GetDispatchGiveBackGoodsReportBillDetail(string dbName, Model.Web_Query.GetDispatchGiveBackGoodsReportBillDetailModel data, System.Web.HttpRequestBase request, ref int total, ref DataTable wrong)
        {
            DataSet ds;
            using (DbContext db = DbContext.Create(dbName))
                ds = db.ExecuteDataSet("Belrator_GetDispatchGiveBackGoodsReportBillDetail", new { data.StartTime, data.EndTime, BillNo = data.BillNo ?? "" }, null, null, CommandType.StoredProcedure);
            if (ds.Tables.Count > 1) wrong = ds.Tables[1];
            total = ds.Tables[0].Rows.Count;
            return ds.Tables[0];
        }
    }

    public class CommonNr
    {
        public static readonly CommonNr Instance = new CommonNr();
        /// <summary>The export file's name: its parts joined by "_", the extension (last part) added.</summary>
        public string GetExportFileName(string[] parts) { return string.Join("_", parts, 0, parts.Length - 1) + parts[parts.Length - 1]; }
    }

    /// <summary>The rows of the user's menus (Web_UserMenu through the user's groups) that the condition picks.</summary>
    public class AutoQueryHelper
    {
        private readonly WebUser user;
        private readonly string dbName;
        private AutoQueryHelper(WebUser user, string dbName) { this.user = user; this.dbName = dbName; }
        public static AutoQueryHelper Create(WebUser user, string dbName) { return new AutoQueryHelper(user, dbName); }

        public object AutoQueryByPermissionMenuCodeAndWhere(string where)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(WebDb.TableOf(dbName, "select distinct MN.* from Web_UserMenu MN inner join Web_UserGroupMenu GM on GM.MenuID = MN.MenuID"
                + " inner join Web_UserRelation UR on GM.UserGroup = UR.UserGroup where UR.LoginID = @LoginID and " + where, new { LoginID = user == null ? "" : user.LoginID }));
        }
    }

    /// <summary>The parameters of the loading summary procedures.</summary>
    public static class bsBllTransportBill
    {
        public static object SummarySingleParams(string billBeginDate, string billEndDate, string stypeId, string ktypeId, string etypeId, string billStatus, string summaryKey)
        {
            return new { BillBeginDate = billBeginDate, BillEndDate = billEndDate, StypeID = stypeId, KtypeID = ktypeId, EtypeID = etypeId, BillStatus = billStatus, SummaryKey = summaryKey };
        }
    }

    /// <summary>The parameters of the customers' bills on the map.</summary>
    public static class bsBllBtypeBillInfo
    {
        public static object GetMapBtypeBillInfoParams(string billBeginDate, string billEndDate, string stypeId, string ktypeId, string billStatus, string btypeId, string selectLodeId, string etypeId, string longitude, string latitude)
        {
            return new { BillBeginDate = billBeginDate, BillEndDate = billEndDate, StypeID = stypeId, KtypeID = ktypeId, BillStatus = billStatus, BtypeID = btypeId, SelectLodeID = selectLodeId, EtypeID = etypeId, Longitude = longitude, Latitude = latitude };
        }
    }

    /// <summary>The reply of the dispatch settings pages: a code and the data.</summary>
    public partial class Result
    {
        public int code { get; set; }
        public object data { get; set; }

        public static Result SuccessResult() { return new Result { code = 1 }; }
        public void SetSuccessResult(object data) { this.data = data; }
        public string ToJson() { return JsonHelper.ToJson(this); }

        /// <summary>The two tables side by side (the print's heading and rows); one set stays as it is.</summary>
        public static DataSet GetDataTableReader(DataTable first, DataTable second)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(first.Copy());
            DataTable rows = second.Copy();
            if (rows.TableName == first.TableName) rows.TableName = first.TableName + "1";
            ds.Tables.Add(rows);
            return ds;
        }

        public static DataSet GetDataTableReader(DataSet tables) { return tables; }
    }

    /// <summary>The kinds of dispatch bill.</summary>
    public enum DispatchBillType { CommodityShipment }

    public static class SubmitBillExtensions
    {
        /// <summary>Saves one dispatch bill line (the phone's delivery-bill save).</summary>
        public static Model.JsonClass.ReturnList SubmitDispatchBillList(this BLL.Interface.SubmitBill bill, Model.JsonClass.DispatchBill model) { return bill.SubmitDispatchBill(model); }
    }

    /// <summary>The dispatch users of the account set.</summary>
    public class DispatchUserBLL
    {
        public DispatchUser GetLocalUser(string userId) { return new DispatchUser(userId); }

        public class DispatchUser
        {
            public DispatchUser(string userId) { UserId = userId; }
            public string UserId { get; private set; }

            /// <summary>The company's dispatch mode (T_ZD_LunchCompanySetting).</summary>
            public string GetDispatchMode(string login) { return WebDb.Single("", "select DispatchMode From T_ZD_LunchCompanySetting"); }
        }
    }

    /// <summary>The statements of the loading-bill settings.</summary>
    public static class SqlString
    {
        /// <summary>Counts the "allow invalid loading bill" setting of the account set named between the two parts.</summary>
        public const string SelectWltAllowInvalidCarLoadBill = "SELECT COUNT(*) FROM ";
        public const string WLTAccountBook = ".dbo.Animt_Sysinfo WHERE InfoKey='AllowInvalidCarLoadBill'";
    }

    /// <summary>The loading bills of the account set (its edition and procedures).</summary>
    public static class QueryCarLoadBillBLL
    {
        /// <summary>One page of the loading bills the query picks; count gets their number.</summary>
        public static DataTable GetBelratorCarLoadBillIndex(BaseWEBEditionName edition, Model.Web_Query.Query_CarLoadBillIndex query, int page, int pageSize, out int count, string dbName)
        {
            DataTable all;
            using (DbContext db = DbContext.Create(dbName))
                all = db.ExecuteDataTable("Belrator_GetCarLoadBillIndex", query, null, null, CommandType.StoredProcedure);
            count = all.Rows.Count;
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }
    }

    public static class CarLoadBillBLL
    {
        /// <summary>Dispatches again and writes the red shipping and pick-up bills.</summary>
        public static int RemoveAndRedWord(BaseWEBEditionName edition, string dbName) { return edition.GetRemoveAndRedWord(dbName); }
    }

    /// <summary>The dispatch performance data of the account set.</summary>
    public static class WltDispatchService
    {
        /// <summary>The assay (LIMS) tables' context: the account set of the request.</summary>
        public static DbContext GetLimsWltDbContext(System.Web.HttpContextBase context) { return new DbContext(WebDb.ConnectionString); }

        public static string GetWltConnectionName() { return WebDb.DbName; }

        /// <summary>The drivers' assay details of the period (the account set's procedure); count gets their number.</summary>
        public static DataTable GetPerformanceReportDetailData(DbContext db, Model.Web_Query.GetPerformanceReportDataModel data, out int count, string loginName)
        {
            DataTable dt;
            using (db) dt = db.ExecuteDataTable("Belrator_GetPerformanceReportDetailData", data, null, null, CommandType.StoredProcedure);
            count = dt.Rows.Count;
            return dt;
        }

        /// <summary>Runs the statement with the ID as its @ID; the result sets it returns.</summary>
        public static DataTable[] DbDataExecuteCommand(DbContext db, string sql, object id, IDbTransaction transaction, int? timeout, CommandType commandType)
        {
            return db.RunProcReturn(sql, new { ID = id }, transaction, timeout, commandType);
        }
    }

    public static class WltGJBLLService
    {
        /// <summary>The ID of the shipping bill with the code (SendBill).</summary>
        public static object GetCarLoadBillIdByBillCode(string billCode) { return WebDb.Single<object>(null, "SELECT ID FROM SendBill WHERE BillCode=@code", new { code = billCode }); }
    }

    public class ComFunLibBLL
    {
        /// <summary>The connection string of the named database on the configured server.</summary>
        public string GetConnstr(string dbName) { return WebDb.ConnectionOf(dbName); }
        public string ErrMsg(System.Exception ex) { return ex.Message; }
    }

    /// <summary>The customers of the user's account set.</summary>
    public class Base_CustomerInfoBLL
    {
        /// <summary>The next number for the customer's entry (the table the type names).</summary>
        public int AddCustomerGrab(GraspBaseData data, WebUser user, BaseController controller, GraspBaseDataEnum type, string btypeId)
        {
            return data.GraspBaseDataID(user.DBName, user.EditionName, type, btypeId);
        }

        /// <summary>Sets the customer's address; the rows changed.</summary>
        public int UpdateCustomerAddress(string address, string btypeId, WebUser user)
        {
            return WebDb.ExecuteOf(user.DBName, "UPDATE btype SET address=@address WHERE typeid=@typeId", new { address, typeId = btypeId });
        }
    }

    /// <summary>What a dispatch push message shows.</summary>
    public enum CarDispatch_DisplayType { UpdateDispatchBill }

    /// <summary>The warehouse and token the dispatch page sends with its request.</summary>
    public static partial class BaseMethod
    {
        public static string WareHouseName(BaseController controller) { return controller.Request["WareHouseName"] ?? ""; }
        public static string WhNo(BaseController controller) { return controller.Request["WhNo"] ?? ""; }
        public static string Token(BaseController controller) { return controller.RequestToken; }
    }

    /// <summary>The reply of a DataTables grid.</summary>
    public class DataTablesReturn
    {
        public object data { get; set; }
        public int draw { get; set; }
        public int recordsFiltered { get; set; }
        public int recordsTotal { get; set; }
        public string error { get; set; }
    }

    public static class ComClass
    {
        /// <summary>A grid's rows and their total.</summary>
        public static object GetJsonDataTable(DataTable rows, int total) { return new { Rows = rows, Total = total }; }
    }

    public static class BLLUserOrder
    {
        /// <summary>
        /// The vehicles' dispatch rates of the period and dispatcher (the account set's procedure): the rows
        /// from start on, at most length of them; total gets their number.
        /// </summary>
        public static DataTable GetDispatchCarRate(BaseWEBEditionName edition, int start, int length, out int total, Model.Web_Query.Query_DispathBillSet query, WebUser user)
        {
            DataTable all = WebDb.TableOf(user.DBName, "exec Belrator_GetDispatchCarRate @BeginDate, @EndDate, @UserID",
                new { BeginDate = query.loadplacenowtextdata, EndDate = query.loadplacenowtextflg, UserID = query.loaddivertplacetwotextflg ?? "" });
            total = all.Rows.Count;
            DataTable rows = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(System.Math.Max(start, 0)).Take(length)) rows.ImportRow(row);
            return rows;
        }
    }

    public static class DispatchBillBodyBLL
    {
        /// <summary>The loading bill's goods (the edition's query); body gets its detail table.</summary>
        public static DataTable QueryDispatchBillBodyExists(BaseWEBEditionName edition, string billId, WebUser user, out DataTable body)
        {
            body = new DataTable();
            return edition.GetBelratorCarLoadBillBody(billId, user.DBName, ref body);
        }
    }

    public static partial class CommonFunc
    {
        /// <summary>The vehicle-track service (appSettings "EVTAVIALineTrack").</summary>
        public static string EVTAVIALineTrack() { return System.Configuration.ConfigurationManager.AppSettings["EVTAVIALineTrack"]; }

        /// <summary>Posts the model as JSON; the reply, or "" with the error's text.</summary>
        public static string JsonSend(string url, object model, ref string error)
        {
            try { return HttpHelp.HttpPost(url, Newtonsoft.Json.JsonConvert.SerializeObject(model)); }
            catch (System.Exception ex) { error = ex.Message; return ""; }
        }
    }

    /// <summary>The shuttle pages' data: a page works on its account set, a request model on its edition.</summary>
    public static class OMADBContext
    {
        public static string GetMainFactoryName() { return ConnectionStringProvider.WltMasterDb; }
        public static string EnumPartition(BaseController controller) { return controller.DBName; }
        public static string EnumPartition(Model.JsonClass.PubInterModel model) { return model.EditionName; }
        /// <summary>The context of the account set; the factory name is the server's own database.</summary>
        public static DbContext GetTransactionDBContext(string factoryName, string dbName) { return DbContext.DbManager(factoryName, dbName); }
        public static DBUtility.PhoneInterface.BasePhoneInterface CreateInstance(string editionName) { return DBUtility.PhoneInterface.BasePhoneInterface.GetPhoneInterface(editionName); }
    }

    public static class ComUtil
    {
        /// <summary>Refuses a missing request model.</summary>
        public static void CalledAssert(object model, string name) { if (model == null) throw new System.ArgumentNullException(name); }
    }

    public partial class JsonHelper
    {
        /// <summary>The account report's reply: rows, code, message, page count, the ten totals and the collections by account.</summary>
        public static object BackJsonForFormat(DataTable rows, int code, string msg, int pageCount, string ksye, string jgxh, string czye, string shuihao, string tongji, string chengche, string shuizhi, string heji, string xuhao, string qita, DataTable rows2)
        {
            return new { rows, code, msg, pageCount, ksye, jgxh, czye, shuihao, tongji, chengche, shuizhi, heji, xuhao, qita, rows2 };
        }
    }

    /// <summary>The dispatch account report of the user's account set (its web edition).</summary>
    public static class HWDetailInterface
    {
        /// <summary>The report's rows; detail gets the collections by account, totals the sums row, pageCount the rows' number.</summary>
        public static DataTable GetCarMessage(Model.UserData user, Model.Web_Query.GetUserDispatchAccountReportModel model, string token, out int pageCount, out DataTable detail, out DataTable totals)
        {
            BaseWEBEditionName edition = WebDb.Edition;
            pageCount = 0;
            totals = new DataTable();
            detail = edition.GetCollectionAtypeData(model, user.database);
            return edition.GetUserDispatchAccountReportdata(model, user.database, WebDb.User.EditionName, ref pageCount, ref totals);
        }

        public static DataTable GetCarMessagesearch(Model.UserData user, Model.Web_Query.GetUserDispatchAccountReportModel model, string token)
        {
            return WebDb.Edition.GetCollectionAtypeData(model, user.database);
        }
    }

    public static partial class DbFactory
    {
        /// <summary>The signed-in user's account set; the user and name go with it for its log.</summary>
        public static DbContext GetDbContext(string userId, string userName) { return new DbContext(WebDb.ConnectionString); }
    }

    /// <summary>The users' dispatch fee report (the signed-in user's web edition).</summary>
    public class User
    {
        /// <summary>The report's rows; total gets their number, sums the totals row.</summary>
        public DataTable GetUserDispatchAccountReportdata(DbContext db, Model.Web_Query.GetUserDispatchAccountReportModel model, string wid, string userId, out int total, out DataTable sums)
        {
            db.Dispose();
            WebUser user = WebDb.User;
            total = 0;
            sums = new DataTable();
            return WEBEditionNameFactory.Create(user.EditionName).GetUserDispatchAccountReportdata(model, user.DBName, user.EditionName, ref total, ref sums);
        }
    }

    /// <summary>The database the report pages work on: the signed-in user's account set.</summary>
    public static class FactoryCache
    {
        public static string DbIndex { get { return WebDb.DbName; } }
    }

    /// <summary>The program's databases by role.</summary>
    public static class WltDbContext
    {
        public class DbIndex
        {
            public DbIndex(string name) { Name = name; }
            public string Name { get; private set; }
        }

        public static class DbIndexArray
        {
            /// <summary>The main database: the server's own (appSettings "WltMasterDb").</summary>
            public static readonly DbIndex 主库 = new DbIndex(ConnectionStringProvider.WltMasterDb);
        }
    }

    /// <summary>The dispatch account report of an account set (the user's web edition).</summary>
    public class WLTAccountBLL
    {
        public DataTable GetUserDispatchAccountReport(string dbName, Model.Web_Query.GetUserDispatchAccountReportModel model, WebUser user)
        {
            int total = 0;
            DataTable sums = new DataTable();
            return WEBEditionNameFactory.Create(user.EditionName).GetUserDispatchAccountReportdata(model, dbName, user.EditionName, ref total, ref sums);
        }
    }

    /// <summary>The dispatch bills' details of an account set (its procedure): the rows, and the notes in tips.</summary>
    public class DispatchBLL
    {
        public DataTable GetDispatchBillDetailData(string dbName, string vchcode, string billType, string billTypeId, ref DataTable tips, WebUser user)
        {
            DataSet ds;
            using (DbContext db = DbContext.Create(dbName))
                ds = db.ExecuteDataSet("Belrator_GetDispatchBillDetailData", new { Vchcode = vchcode, BillType = billType, BillTypeID = billTypeId }, null, null, CommandType.StoredProcedure);
            if (ds.Tables.Count > 1) tips = ds.Tables[1];
            return ds.Tables[0];
        }
    }

    /// <summary>The goods given back on delivery (the user's web edition).</summary>
    public class PDACenterBLL
    {
        public DataTable GetDispatchGiveBackGoodsReport(string dbName, Model.Web_Query.GetDispatchGiveBackGoodsReportDataModel data, WebUser user, ref int total)
        {
            return WEBEditionNameFactory.Create(user.EditionName).GetDispatchGiveBackGoodsReport(data, dbName, ref total);
        }
    }

    public static class DeliveryBLLExtensions
    {
        /// <summary>Sums the loading bill's volume and weight again (the account set's procedure).</summary>
        public static void RefreshVolumeWeight(this BLL.Interface.DeliveryBLL bll, string dbName, string carLoadBillId, WebUser user)
        {
            WebDb.ExecuteOf(dbName, "exec Belrator_RefreshVolumeWeight @CarLoadBillID", new { CarLoadBillID = carLoadBillId });
        }
    }

    public static class NpoiHelper
    {
        public static NPOI.HSSF.UserModel.HSSFWorkbook CreateWorkbook() { return new NPOI.HSSF.UserModel.HSSFWorkbook(); }
    }

    /// <summary>The databases the report pages open: Log is the configured server.</summary>
    public sealed class DBType
    {
        private readonly string connectionString;
        private DBType(string connectionString) { this.connectionString = connectionString; }
        public static DBType Log { get { return new DBType(SqlHelper.ConnectionString); } }
        public static implicit operator string(DBType type) { return type.connectionString; }
    }

    public static partial class Util
    {
        /// <summary>The page's user: converts to the account set's name.</summary>
        public class JObject
        {
            private readonly BaseController controller;
            public JObject(BaseController controller) { this.controller = controller; }
            public static implicit operator string(JObject user) { return user.controller.DBName; }
        }

        /// <summary>A context of the page's account set on the server of the database kind.</summary>
        public class DbContextHelper
        {
            private readonly DBType type;
            public DbContextHelper(DBType type) { this.type = type; }
            public DbContext GetDbContext(BaseController controller) { return new DbContext(type, controller.DBName); }
        }
    }

    /// <summary>The visits' sign-in trips of the account set (its procedure), one page of them.</summary>
    public class VisitTripQuery
    {
        public DataTable GetBtypeVisitTripListHN(string dbName, Model.Web_Query.GetBtypeVisitTripListModel model, int userId, ref int pageCount, ref int recordCount)
        {
            DataTable all = WebDb.TableOf(dbName, "exec Belrator_GetBtypeVisitTripList @BTypeID, @UserID, @ErrorRangeStart, @ErrorRangeEnd, @SignBeginDate, @SignEndDate, @SignType",
                new { model.BTypeID, model.UserID, model.ErrorRangeStart, model.ErrorRangeEnd, model.SignBeginDate, model.SignEndDate, model.SignType });
            int size = model.PageSize > 0 ? model.PageSize : System.Math.Max(all.Rows.Count, 1);
            recordCount = all.Rows.Count;
            pageCount = (recordCount + size - 1) / size;
            DataTable rows = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(System.Math.Max(model.Page - 1, 0) * size).Take(size)) rows.ImportRow(row);
            return rows;
        }
    }

    public static class DataList
    {
        /// <summary>The page's account set (the key its lists are sorted under).</summary>
        public static string GetSortKeyName(BaseController controller) { return controller.DBName; }
    }

    /// <summary>The dispatch cars of the account set (its procedures).</summary>
    public class CarBLL
    {
        private readonly string connectionString;
        public CarBLL(string connectionString) { this.connectionString = connectionString; }

        /// <summary>One page of the cars the filters pick; count gets their number.</summary>
        public DataTable GetDispatchCarInfo(string carId, string driverUserId, string dischargerUserIds, string isStop, string deviceImei, out int count, int page, int pageSize, string userId)
        {
            count = 0;
            return DispatchProcedures.Page(connectionString, "Belrator_GetDispatchCarList", new { CarID = carId ?? "", DriverUserID = driverUserId ?? "", DischargerUserIDs = dischargerUserIds ?? "", IsStop = isStop ?? "", DeviceImei = deviceImei ?? "" }, ref count, page, pageSize);
        }

        /// <summary>Adds the car, or changes it when the ID names one; count gets the rows changed.</summary>
        public string InsertORAlterDispatchCarInfo(string carId, string carCode, string carName, string deviceImei, string volume, string weight, string driverUserId, string dischargerUserIds, string dischargerUserNames, out int count, string userId)
        {
            using (DbContext db = new DbContext(connectionString))
                count = db.ExecuteNonQuery("Belrator_SaveDispatchCar", new { CarID = carId ?? "", CarCode = carCode, CarName = carName, DeviceImei = deviceImei, Volume = volume, Weight = weight, DriverUserID = driverUserId, DischargerUserIDs = dischargerUserIds, DischargerUserNames = dischargerUserNames, UserID = userId }, null, null, CommandType.StoredProcedure);
            return "";
        }
    }

    public static class JsonHandler
    {
        public static string CreateJsonString(DataTable dt) { return JsonHelper.ToJson(dt); }
    }

    /// <summary>Counts of statements run through a helper.</summary>
    public static class o_clsSqlOperate
    {
        public static int returnDtCount(DbHelperSQL helper, string sql) { return helper.Query(sql).Tables[0].Rows.Count; }
        public static int returnAfectedRowsCount(DbHelperSQL helper, string sql) { return helper.ExecuteSql(sql); }
    }

    /// <summary>The statements of the dispatch data board (its report source Web_Query_WltDataBoardByDispatchReportProcedure).</summary>
    public static class SQL_WLGJ
    {
        public const string WLT_GetDataBoardData_ByDispatch_Count = "SELECT COUNT(*) FROM Web_Query_WltDataBoardByDispatchReportProcedure";
        public const string WLT_GetDataBoardData_ByDispatch = "SELECT * FROM Web_Query_WltDataBoardByDispatchReportProcedure";
    }

    public static class SystemConfig
    {
        /// <summary>The logistics board's connection: the signed-in user's account set.</summary>
        public static string ConnStr_WLGJ { get { return WebDb.ConnectionString; } }
    }

    public static class PublicClass
    {
        /// <summary>The report's page holds that many records.</summary>
        public static void SetSalaryStatement_ReturnJsonResultModel(Model.Web_Query.GetWltDataBoardByDispatchReportModel data, int count) { data.PageSize = count; }
    }

    public static partial class DapperHelper
    {
        public static DbContext GetData(BaseController controller) { return new DbContext(WebDb.ConnectionString); }
    }

    public static class FileExport
    {
        /// <summary>The statement's rows on the report's page; time gets the milliseconds it took, pageCount the pages.</summary>
        public static DataTable FileTransDtDict_ConvertDT(DbContext db, Model.Web_Query.GetWltDataBoardByDispatchReportModel data, out int time, out decimal pageCount, BaseController controller, string sql)
        {
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            DataTable all;
            using (db) all = db.ExecuteDataTable(sql, null, null, null, CommandType.Text);
            time = (int)watch.ElapsedMilliseconds;
            int size = data.PageSize > 0 ? data.PageSize : System.Math.Max(all.Rows.Count, 1);
            pageCount = System.Math.Ceiling((decimal)all.Rows.Count / size);
            DataTable rows = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(System.Math.Max(data.page - 1, 0) * size).Take(size)) rows.ImportRow(row);
            return rows;
        }
    }

    /// <summary>The board's reply: status, query time, page count and rows (or the error text).</summary>
    public class DataSetByJson
    {
        public DataSetByJson(int status, int time, decimal pageCount, DataTable data) { this.status = status; this.time = time; this.pageCount = pageCount; this.data = data; }
        public DataSetByJson(int status, string message, object data) { this.status = status; this.message = message; this.data = data; }
        public int status { get; set; }
        public int time { get; set; }
        public decimal pageCount { get; set; }
        public string message { get; set; }
        public object data { get; set; }
    }

    public partial class AjaxResult
    {
        /// <summary>The failure reply of the exception.</summary>
        public AjaxResult(System.Exception ex) { isOk = false; msg = ex.Message; }
        public bool isOk { get; set; }
        public string msg { get; set; }
    }

    /// <summary>A completed order's figures.</summary>
    public class All_Query_Info
    {
        public string Daccount { get; set; }
        public string Amount { get; set; }
        public string SMoney { get; set; }
        public string Lengthen { get; set; }
        public string Boli { get; set; }
    }

    /// <summary>A platform order's figures.</summary>
    public class PlatformForm_Info : All_Query_Info { }

    public static class ModelConvertHelper<T> where T : new()
    {
        /// <summary>An object per row; each property takes the column of its name.</summary>
        public static System.Collections.Generic.List<T> ConvertToModel(DataTable dt)
        {
            return dt.Rows.Cast<DataRow>().Select(row =>
            {
                T item = new T();
                foreach (System.Reflection.PropertyInfo p in typeof(T).GetProperties())
                    if (dt.Columns.Contains(p.Name) && row[p.Name] != System.DBNull.Value) p.SetValue(item, System.Convert.ChangeType(row[p.Name], p.PropertyType));
                return item;
            }).ToList();
        }
    }

    public static class DataWeb
    {
        /// <summary>The company of the signed-in user.</summary>
        public static string GetBLLCompany(BaseController controller) { return controller.CurrentUser == null ? "" : controller.CurrentUser.CompanyId; }
    }

    /// <summary>The base data records of the companies (T_Base_Basedata of the signed-in user's account set).</summary>
    public class T_Base_BasedataBLL
    {
        public DataTable GetBaseBasedataInfoByBaseDataID(string companyCode, string baseDataId, string staffId)
        {
            return WebDb.Table("select * from T_Base_Basedata where CompanyCode=@companyCode and BaseDataID=@baseDataId", new { companyCode, baseDataId });
        }

        public DataTable GetBaseBasedataDetailByBaseDataID(string companyCode, string baseDataId, string staffId)
        {
            return WebDb.Table("select * from T_Base_BasedataDetail where CompanyCode=@companyCode and BaseDataID=@baseDataId", new { companyCode, baseDataId });
        }

        /// <summary>The company of the user: the signed-in user's.</summary>
        public string GetCompanyCodeByUserID(string userId) { WebUser user = WebDb.User; return user == null ? "" : user.CompanyId; }

        /// <summary>The connection of the staff member's account set: the signed-in user's.</summary>
        public string GetConnectionStringByStaffID(string staffId) { return WebDb.ConnectionString; }
    }

    public class LogicBLL
    {
        /// <summary>The level the type's table gives the value, in the signed-in user's account set.</summary>
        public int GetLLSJByXFCompany(GraspBaseData data, string staffId, string userId, GraspBaseDataEnum type, string value)
        {
            WebUser user = WebDb.User;
            return data.GraspBaseDataID(user.DBName, user.EditionName, type, value);
        }
    }

    public static class CoreDb
    {
        /// <summary>The connection of the signed-in user's account set, and a context on it for the page.</summary>
        public static string Connection() { return WebDb.ConnectionString; }
        public static DbContext SetDbContext(string connectionString, BaseController page) { return new DbContext(connectionString); }
    }

    public static class CoreGuid
    {
        public static System.Guid NewGuid() { return System.Guid.NewGuid(); }
    }

    public static class CoreCompatible
    {
        /// <summary>The dispatch type of the sale bill's goods flow.</summary>
        public const string 销售单货单流程 = "销售单货单流程";
    }

    /// <summary>The signed-in user of the request.</summary>
    public static class CoreSession
    {
        public static LogonUserInfo LogonUser { get { return new LogonUserInfo(WebDb.User); } }

        public class LogonUserInfo
        {
            private readonly WebUser user;
            public LogonUserInfo(WebUser user) { this.user = user; }
            public string UserID { get { return user == null ? "" : user.ID; } }
            public string SessionKey { get { return System.Web.HttpContext.Current.Session == null ? "" : System.Web.HttpContext.Current.Session.SessionID; } }
            /// <summary>The user's type (the vehicle type the user's bills take).</summary>
            public string 符合车辆类型 { get { return user == null ? "" : user.SysType; } }
        }
    }

    public static class DeliveryBLLGathering
    {
        /// <summary>The page's step of the delivery work flow, on the page's account set (no phone sign-in needed).</summary>
        public static void SubmitBsGatheringNoNeedCheckLogin(this BLL.Interface.DeliveryBLL bll, BaseController page, DispatchBillPubClass.Steps step, string dispatchMode,
            Model.JsonClass.SubmitSaleBillDispatchData model, Model.JsonClass.SubmitSaleBillDispatchGatheringData gathering, Model.Web_Query.SubmitBSBillBackModel billBack,
            Model.JsonClass.SubmitBsGatheringModel bsGathering, ref System.Collections.Generic.List<Model.JsonClass.ReturnResData> returnData, ref string returnGathering,
            ref System.Collections.Generic.List<Model.JsonClass.DispatchData> billData, ref string returnBillBack)
        {
            bll.GetModeWorkFlowSortNum(page.DBName, step, dispatchMode, model, gathering, billBack, bsGathering, ref returnData, ref returnGathering, ref billData, ref returnBillBack);
        }
    }

    /// <summary>The data access objects of the report pages: the signed-in user's web edition.</summary>
    public static class InstanceDao
    {
        public static BaseWEBEditionName UserDAO { get { return WebDb.Edition; } }
    }
}

namespace WLT.DAL
{
    /// <summary>The weighing pictures of the dispatch bills (table wlt_dispatch_bill_img of the account set).</summary>
    public class wlt_dispatch_bill_img
    {
        public static readonly wlt_dispatch_bill_img Instance = new wlt_dispatch_bill_img();

        /// <summary>The rows the condition picks.</summary>
        public DataTable GetDataRow(string where) { return EVTAVIA.WebDb.Table("SELECT * FROM wlt_dispatch_bill_img WHERE " + where); }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController
    {
        /// <summary>The OMS tables' database: the signed-in user's account set.</summary>
        private string ObviviaOMSDB { get { return CurrentUser.DBName; } }
        /// <summary>The context of the named database; the user asks for it.</summary>
        public static DbContext GetWltDbContext(string dbName, string userName) { return DbContext.Create(dbName); }
        /// <summary>The vehicles of the bill (BelratorZENMEFENBillIndex_View).</summary>
        private DataTable Select_BelratorZENMEFENBillIndexList_ByBillID(BaseController controller, string billId) { return WebDb.Table("select * from BelratorZENMEFENBillIndex_View where BillID=@billId", new { billId }); }
        /// <summary>The signed-in user's mobile phone (RUser_View).</summary>
        private string Select_UserPhone_ByID(BaseController controller) { return WebDb.Single("", "select MobilePhone from RUser_View where ID=@id", new { id = controller.UserID }); }
        /// <summary>The signed-in user's name (the operator of a departure).</summary>
        private string Name() { return UserName; }
        /// <summary>The grid's sort, filter and fields, as the page sends them.</summary>
        private string GetOrderByExpression() { return Request["OrderByExpression"]; }
        private string GetWhereExpression() { return Request["WhereExpression"]; }
        private string GetTableExpressFields() { return Request["TableExpressFields"]; }
        /// <summary>The signed-in user's account set and code, and the request's token.</summary>
        private Model.UserData UserData() { return new Model.UserData { database = DBName, userCode = UserID }; }
        private string Token { get { return RequestToken; } }
        /// <summary>The warehouse the page asks for.</summary>
        private string GetWID() { return Request["WID"] ?? ""; }
        /// <summary>The settings pages are for signed-in users only.</summary>
        private void ValMenu() { if (CurrentUser == null) throw new System.UnauthorizedAccessException(); }

        /// <summary>The dispatch settings reply: the account set, the settings and the user.</summary>
        private string getPlanRetJson(string ztid, string settings, string userId) { return Newtonsoft.Json.JsonConvert.SerializeObject(new { ztid, settings, userId }); }
        private readonly DispatchUserBLL userBLL = new DispatchUserBLL();
        private string GetCurrTime { get { return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); } }

        /// <summary>
        /// Automatic dispatch: each bill of the request (one object or a list, with VcBillNumber,
        /// VcDispatchId, VcBillDate) becomes an open row of T_BillDispatch; the reply counts them.
        /// </summary>
        private string DispatchToBillAdd(dynamic bills, System.Web.HttpSessionStateBase session, string lbsUrl, BaseController controller)
        {
            WebResResult result = new WebResResult();
            result.Tag = WebResTag.Ok;
            int count = 0;
            Newtonsoft.Json.Linq.JToken items = bills;
            foreach (Newtonsoft.Json.Linq.JToken bill in items is Newtonsoft.Json.Linq.JArray ? items.Children() : new[] { items }.AsEnumerable())
                count += WebDb.Execute("INSERT INTO T_BillDispatch (VcBillNumber, VcDispatchId, VcBillDate, iState) VALUES (@number, @dispatchId, @date, '1')",
                    new { number = (string)bill["VcBillNumber"], dispatchId = (string)bill["VcDispatchId"], date = (string)bill["VcBillDate"] });
            result.Count = count;
            return PubInstance.ResulteResultToJson(result);
        }

        /// <summary>The dispatch account report's rows; detail gets the collections by account, totals the sums row.</summary>
        private DataTable LoadDataTable(BaseWEBEditionName dao, Model.Web_Query.GetUserDispatchAccountReportModel model, WebUser user, ref int count, ref DataTable detail, ref DataTable totals)
        {
            detail = dao.GetCollectionAtypeData(model, user.DBName);
            return dao.GetUserDispatchAccountReportdata(model, user.DBName, user.EditionName, ref count, ref totals);
        }

        /// <summary>The bills whose dispatch is closed (state 5) can only be looked at: they are refused.</summary>
        private string CheckAuthorityForOnlyLookState(System.Collections.Generic.List<Model.Web_Query.CheckDispatchBillInfo> bills)
        {
            WebResResult result = new WebResResult();
            result.Success = 1;
            DataTable dt = WebDb.Table("SELECT VcBillNumber FROM T_BillDispatch (NOLOCK) WHERE VcBillNumber IN @numbers AND VcProvinceState = 5",
                new { numbers = bills.Select(b => b.VcBillNumber).ToArray() });
            if (dt.Rows.Count > 0)
            {
                result.Success = 0;
                result.Content = dt;
            }
            return Newtonsoft.Json.JsonConvert.SerializeObject(result);
        }

        /// <summary>A waybill may stand in only one open dispatch: the bills that stand in several are refused.</summary>
        private string JudgeMultipleIduty(Model.Web_Query.SetDispatchInfo data)
        {
            WebResResult result = new WebResResult();
            result.Tag = WebResTag.Ok;
            using (DbContext db = PubInstance.DbContext)
            {
                DataTable dt = db.ExecuteDataTable("SELECT VcBillNumber FROM T_BillDispatch (NOLOCK) WHERE VcBillNumber IN @numbers AND iState = '1' GROUP BY VcBillNumber HAVING COUNT(*) > 1",
                    new { numbers = data.DispatchBillIduty.Select(b => System.Convert.ToString(b.VcBillNumber)).ToArray() }, null, null, CommandType.Text);
                if (dt.Rows.Count > 0)
                {
                    result.Tag = WebResTag.Error;
                    result.Message = dt;
                }
            }
            return PubInstance.ResulteResultToJson(result);
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The OMS reports' data source: the account set of the request.</summary>
    public static class OMSUtil
    {
        public static DbContext GetDbDataSource(BaseController controller) { return new DbContext(WebDb.ConnectionString); }
    }
}

namespace EVTAVIA.Controllers
{
    public partial class DataQueryController
    {
        /// <summary>The page's settings: the connection of the signed-in user's account set.</summary>
        private string ReadIniFile(BaseController controller) { return WebDb.ConnectionString; }

        /// <summary>The OMS base-data helpers.</summary>
        private class OMS
        {
            public GraspBaseData GetGraspBaseData() { return new GraspBaseData(); }
        }

        /// <summary>Stand-in for the controller's hidden-number getter: each read returns its key.</summary>
        private static int L(int key) { return key; }

        /// <summary>The account-hand-in tables' database (the signed-in user's account set) and the user.</summary>
        private string OMS_Client { get { return DBName; } }
        private string OMS_Entity { get { return DBName; } }
        private string CurUserSessions { get { return UserID; } }

        /// <summary>The signed-in user's ID as a number (0 when it is none), and the account set.</summary>
        private int GetUserIntID() { int id; return int.TryParse(UserID, out id) ? id : 0; }
        private int CustomUserIntID { get { return GetUserIntID(); } }
        private string CustomResID { get { return DBName; } }

        /// <summary>The export keeps the counted records on its page.</summary>
        private void SaveHistory(Model.Web_Query.GetWltDataBoardByDispatchReportModel data, int count) { SetDefaultPageRecordCount(data, count); }

        /// <summary>The dispatch board's detail rows (web edition); total and sum come back by reference.</summary>
        private DataTable GetData(DbContext db, Model.Web_Query.GetWltDataBoardByDispatchReportModel data, ref int total, ref decimal sum, BaseController controller, string type)
        {
            using (db) return WebDb.Edition.GetWltDataBoardByDispatchDetailReport(data, ref total, ref sum, CurrentUser.DBName, type);
        }

        /// <summary>One page of the procedure's rows; total gets their number.</summary>
        private static DataTable Page(DbContext db, string procedure, object param, ref int total, int page, int pageSize)
        {
            DataTable all;
            using (db) all = db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure);
            total = all.Rows.Count;
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }

        /// <summary>The bills whose receipts are to come back (warehouse, branch, dates); pages and all get the row count.</summary>
        private DataTable GetWltLiBangByBillBack(DbContext db, string ktypeId, string stypeId, ref int pages, int page, int pageSize, BaseController controller, ref int all, string beginDate, string endDate)
        {
            DataTable rows = Page(db, "Belrator_GetWltLiBangByBillBack", new { KtypeID = ktypeId ?? "", StypeID = stypeId ?? "", BeginDate = beginDate, EndDate = endDate }, ref all, page, pageSize);
            pages = all;
            return rows;
        }

        /// <summary>The receipt-return report: bills back later than the extended days, by dates, delivery man, customer, bill and warehouse.</summary>
        private DataTable GetLiBangByBillBackData(DbContext db, string extendedDays, string beginDate, string endDate, string dispatchUserId, string btypeId, string billCode, string ktypeId, ref int total, int page, int pageSize, BaseController controller)
        {
            return Page(db, "Belrator_GetLiBangByBillBackReport", new { ExtendedDays = extendedDays ?? "", BeginDate = beginDate, EndDate = endDate, DispatchUserID = dispatchUserId ?? "", BtypeID = btypeId ?? "", BillCode = billCode ?? "", KtypeID = ktypeId ?? "" }, ref total, page, pageSize);
        }
    }
}

namespace EVTAVIA
{
    public partial class BLLFactory
    {
        public static VisitTripQuery CreateWebQuery(int userId) { return new VisitTripQuery(); }

        /// <summary>The loading bills' edition: the signed-in user's.</summary>
        public BaseWEBEditionName GetQueryCarLoadBillBLL(BaseController controller) { return WEBEditionNameFactory.Create(controller.CurrentUser.EditionName); }
    }
}

namespace ClassLibraryMD.CTMs
{
    public static class Helper
    {
        /// <summary>The stock's keeper: the signed-in user's name.</summary>
        public static string CurrentStock { get { EVTAVIA.Controllers.WebUser user = EVTAVIA.WebDb.User; return user == null ? "" : user.UserName; } }
    }
}

namespace ClassLibraryMD.CTMs.Service.LeaveReport
{
    /// <summary>The report of goods given back on delivery.</summary>
    public static class GiveHouseReportService
    {
        public const string Report = "返货报表";
        /// <summary>The title of the quantity column.</summary>
        public const string Kli = "数量";
        public const string ContentType = "application/vnd.ms-excel";
        public const string ExportReportName = "返货报表.xls";

        /// <summary>The given-back bills of the account set (its procedure); total gets their number, wrong the rows in doubt.</summary>
        public static DataTable TransportOrderDispatchQueryList(string dbName, Model.Web_Query.GetDispatchGiveBackGoodsReportBillDetailModel data, string keeper, out int total, out DataTable wrong)
        {
            total = 0;
            wrong = new DataTable();
            return EVTAVIA.BLLOtherNr.GetDispatchGiveBackGoodsReportBillDetail(dbName, data, null, ref total, ref wrong);
        }
    }
}

namespace WlStockRank.comMthod
{
    public static class BusinessCode
    {
        public const int OK = 1;
        public const int Notice = 0;
        public const int Exception = -1;
    }

    public static class LeaveHouseApply_Method
    {
        /// <summary>One page of the goods' given-back details of the bill; sums gets the totals row.</summary>
        public static DataTable GetDispatchGiveBackGoodsReportPtypeDetail(string dbName, string ptypeId, int page, int pageSize, string keeper, out int total, string billId, out DataTable sums)
        {
            total = 0;
            sums = new DataTable();
            return EVTAVIA.RalmevelDispatchBll.GetDispatchGiveBackGoodsReportPtypeDetail(dbName, ptypeId, page, pageSize, keeper, ref total, billId, ref sums);
        }
    }
}

namespace EVTAVIA
{
    // The dispatch print, plan and loading lists (WltDispatchController.DispatchBillDetails.cs): the account set's procedures, one page at a time.
    internal static class DispatchProcedures
    {
        internal static DataTable Run(string connectionString, string procedure, object param)
        {
            using (DbContext db = new DbContext(connectionString))
                return db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure);
        }

        internal static DataTable Page(string connectionString, string procedure, object param, ref int total, int page, int pageSize)
        {
            DataTable all = Run(connectionString, procedure, param);
            total = all.Rows.Count;
            DataTable rows = all.Clone();
            foreach (DataRow row in all.Rows.Cast<DataRow>().Skip(System.Math.Max(page - 1, 0) * pageSize).Take(pageSize)) rows.ImportRow(row);
            return rows;
        }
    }

    public static partial class WebUtil
    {
        /// <summary>The kind of the loading bill's contact list (the link names).</summary>
        public const string zjjzlb = "LinkName";
    }

    /// <summary>The loading bill's print data.</summary>
    public static class bll_WltDispatchPrint
    {
        /// <summary>The loading bill's rows of the kind.</summary>
        public static DataTable GetDataList(string pagingConnection, string carLoadBillId, string kind, string connectionString)
        {
            return DispatchProcedures.Run(connectionString, "Belrator_GetCarLoadBillPrint", new { CarLoadBillID = carLoadBillId, Kind = kind });
        }

        /// <summary>The loading bill's shipping rows; carLoadBill gets its contacts (LinkType, LinkName, LinkTel).</summary>
        public static DataTable GetDataList(string pagingConnection, string carLoadBillId, string connectionString, ref DataTable carLoadBill)
        {
            carLoadBill = DispatchProcedures.Run(connectionString, "Belrator_GetCarLoadBillLinks", new { CarLoadBillID = carLoadBillId });
            return DispatchProcedures.Run(connectionString, "Belrator_GetCarLoadBillPrint", new { CarLoadBillID = carLoadBillId, Kind = "" });
        }

        public static DataTable getHzDispatchSalesData(string pagingConnection, string type, string carLoadBillId, int page, int pageSize, ref int total, string connectionString)
        {
            return DispatchProcedures.Page(connectionString, "Belrator_GetDispatchSalesSummary", new { Type = type, CarLoadBillID = carLoadBillId }, ref total, page, pageSize);
        }

        public static DataTable getMxDispatchSalesData(string pagingConnection, string type, string carLoadBillId, int page, int pageSize, ref int total, string connectionString)
        {
            return DispatchProcedures.Page(connectionString, "Belrator_GetDispatchSalesDetail", new { Type = type, CarLoadBillID = carLoadBillId }, ref total, page, pageSize);
        }
    }

    /// <summary>The delivery plans and their bills.</summary>
    public static class bll_WltDispatchBill
    {
        public static DataTable GetDataList(string pagingConnection, string beginDate, string endDate, string userId, string dispatchState, string dispatchUnCom, ref int total, int page, int pageSize, string connectionString, string dispatchBillType, string billDocument)
        {
            return DispatchProcedures.Page(connectionString, "Belrator_GetDispatchBillList", new { BeginDate = beginDate, EndDate = endDate, UserID = userId ?? "", DispatchState = dispatchState ?? "", DispatchUnCom = dispatchUnCom ?? "", DispatchBillType = dispatchBillType ?? "", BillDocument = billDocument ?? "" }, ref total, page, pageSize);
        }

        /// <summary>The bill's detail rows (the timeout is the procedure's, in seconds).</summary>
        public static DataTable GetBillDetailDataList(string pagingConnection, string vchcode, string billCode, string billTypeId, ref int total, int timeout, int pageIndex, string connectionString)
        {
            DataTable dt;
            using (DbContext db = new DbContext(connectionString))
                dt = db.ExecuteDataTable("Belrator_GetBillDetailDataList", new { Vchcode = vchcode, BillCode = billCode, BillTypeID = billTypeId }, null, timeout, CommandType.StoredProcedure);
            total = dt.Rows.Count;
            return dt;
        }
    }

    /// <summary>The given-back (loading return) plans.</summary>
    public static class bll_WltDispatchLoading
    {
        public static DataTable GetDataList(string pagingConnection, string beginDate, string endDate, string userId, ref int total, int page, int pageSize, string connectionString)
        {
            return DispatchProcedures.Page(connectionString, "Belrator_GetDispatchBillBackList", new { BeginDate = beginDate, EndDate = endDate, UserID = userId ?? "" }, ref total, page, pageSize);
        }
    }

    /// <summary>The goods of the delivery plans.</summary>
    public static class DalWltDispatchBill
    {
        public static DataTable GetDataList(string pagingConnection, string beginDate, string endDate, string userId, string dispatchState, string dispatchBillType, ref int total, int page, int pageSize, string connectionString)
        {
            return DispatchProcedures.Page(connectionString, "Belrator_GetDispatchPtypeList", new { BeginDate = beginDate, EndDate = endDate, UserID = userId ?? "", DispatchState = dispatchState ?? "", DispatchBillType = dispatchBillType ?? "" }, ref total, page, pageSize);
        }
    }

    public static class DalWltMdlBill
    {
        /// <summary>The signed-in user's account set.</summary>
        public static string GetCurrentZTID() { return WebDb.DbName; }
    }

    /// <summary>The procedures of the dispatch settings lists.</summary>
    public static class DBStoredProcedure
    {
        public const string PROC_GET_WLT_GET_LODELIST = "Belrator_GetLodeList";
        public const string PROC_GET_WLT_GET_BTYPEAREALIST = "Belrator_GetBtypeAreaList";
        public const string PROC_GET_WLT_DISPATCHBILLSET_INIT = "exec Belrator_GetDispatchBillSetInit";
    }

    public static class DAL
    {
        public static class SqlHelper
        {
            /// <summary>The rows the stored procedure returns.</summary>
            public static DataTable ExecuteDataTable(DbContext db, string procedure) { return db.ExecuteDataTable(procedure, null, null, null, CommandType.StoredProcedure); }
        }
    }
}
