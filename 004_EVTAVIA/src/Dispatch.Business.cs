using System.Data;
using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Vehicle dispatch pages (RalmevelDispatchController, WltDispatchController): the signed-in
    // dispatcher, the loading bills through the web edition and the departure details.

    /// <summary>The signed-in dispatcher as the dispatch pages read it.</summary>
    public class DispatchLoginUser
    {
        public DispatchLoginUser(WebUser user)
        {
            USER_ID = LoginID = UserID = user == null ? "" : user.ID;
            SubCompanyNum = user == null ? "" : user.DBName;
            CorpCode = user == null ? "" : user.CompanyId;
        }

        public string USER_ID { get; private set; }
        public string LoginID { get; private set; }
        public string UserID { get; private set; }
        /// <summary>The account set.</summary>
        public string SubCompanyNum { get; private set; }
        public string CorpCode { get; private set; }
        /// <summary>The dispatch class chosen on the page (cookie "SelectClass").</summary>
        public string SelectClass { get { System.Web.HttpCookie c = System.Web.HttpContext.Current.Request.Cookies["SelectClass"]; return c == null ? "" : c.Value; } }
        /// <summary>The cloud server of the company (appSettings "CloudServer").</summary>
        public string CloudServer { get { return System.Configuration.ConfigurationManager.AppSettings["CloudServer"]; } }
    }

    /// <summary>The loading bills' source bills (through the web edition).</summary>
    public class CarongeneralBLL
    {
        private readonly DispatchLoginUser user;
        public CarongeneralBLL(DispatchLoginUser user) { this.user = user; }

        public DataTable GetBelratorCarLoadSourceBillBody(string carLoadBillId, string userId, string dbName)
        {
            return WebDb.Edition.GetBelratorCarLoadSourceBillBody(carLoadBillId, dbName);
        }

        public DataTable GetBelratorCarLoadSourceBillBodyDetail(string carLoadBillId, string dbName)
        {
            return WebDb.Edition.GetBelratorCarLoadBillBodyDetailExcel(carLoadBillId, dbName);
        }
    }

    /// <summary>The departure details of a freight bill (wlt_hydepartdetail and its goods, vehicles and groups).</summary>
    public class Her_wlthydepartdetailBLL
    {
        private readonly string connectionString;
        public Her_wlthydepartdetailBLL(string connectionString) { this.connectionString = connectionString; }

        private DataTable Table(string table, string billId)
        {
            using (DbContext db = new DbContext(connectionString))
            {
                return db.ExecuteDataTable("select * from " + table + " where BillID=@billId", new { billId = billId ?? "" });
            }
        }

        public DataTable GetModelList(string billId, WebUser user, AppConfig config) { return Table("wlt_hydepartdetail", billId); }

        /// <summary>The bill's goods; vehicleInfo gets its vehicles.</summary>
        public DataTable GetModelListForHuo(string billId, AppConfig config, ref DataTable vehicleInfo)
        {
            vehicleInfo = GetVehicleList(billId, config);
            return Table("wlt_hydepartdetail_goods", billId);
        }

        public DataTable GetVehicleList(string billId, AppConfig config) { return Table("wlt_hydepartdetail_vehicle", billId); }
        public DataTable GetGroupDetailList(string billId, AppConfig config) { return Table("wlt_hydepartdetail_group", billId); }
    }
}

namespace EVTAVIA
{
    /// <summary>The signed-in user as the dispatch and configuration pages read it.</summary>
    public partial class UserInfo
    {
        private readonly WebUser user;
        private UserInfo(WebUser user) { this.user = user; }

        /// <summary>The user's info; null when nobody is signed in.</summary>
        public static UserInfo FromUser(WebUser user) { return user == null ? null : new UserInfo(user); }
        public static UserInfo GetUserInfo(BaseController controller) { return FromUser(controller.CurrentUser); }
        public static implicit operator UserInfo(WebUser user) { return FromUser(user); }

        public string UserID { get { return user.ID; } }
        public string UserName { get { return user.UserName; } }
        /// <summary>The company the user belongs to.</summary>
        public string RelationId { get { return user.CompanyId; } }
        public string CompanyId { get { return user.CompanyId; } }
        public string sonInfoID { get { return user.ID; } }
        public string DBName { get { return user.DBName; } }
        public int Year { get { return user.Year; } }
    }

    /// <summary>The dispatch pages' local (account-set) connection.</summary>
    public static class WMS_TConfigHelper
    {
        public static string LocalConnString { get { return WebDb.ConnectionString; } }
    }

    /// <summary>Vehicle positions, loading-bill order, stop reasons and dispatch commissions (the account set's procedures).</summary>
    public static class T_DispatchBll
    {
        private static DataTable Run(string procedure, object param)
        {
            using (DbContext db = new DbContext(WebDb.ConnectionString))
            {
                return db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure);
            }
        }

        public static DataTable GetLatitudeAndLongitude(System.Web.HttpContextBase context, string ktypeId, UserInfo user)
        {
            return Run("Belrator_GetLatitudeAndLongitude", new { KtypeID = ktypeId ?? "" });
        }

        public static DataTable GetCarLoadBillIndexSortInfo(System.Web.HttpContextBase context, string billId, UserInfo user)
        {
            return Run("Belrator_GetCarLoadBillIndexSortInfo", new { BillID = billId ?? "" });
        }

        public static DataTable GetDispatchStopReasonList(System.Web.HttpContextBase context, object model, UserInfo user, out int total)
        {
            DataTable dt = Run("Belrator_GetDispatchStopReasonList", null);
            total = dt.Rows.Count;
            return dt;
        }

        public static DataTable GetDispatchPercentageList(System.Web.HttpContextBase context, string beginDate, string endDate, string dispatchUserId, int page, int pageSize, UserInfo user, out int total)
        {
            DataTable all = Run("Belrator_GetDispatchPercentageList", new { BeginDate = beginDate, EndDate = endDate, DispatchUserID = dispatchUserId ?? "" });
            total = all.Rows.Count;
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }
    }
}

namespace EVTAVIA
{
    /// <summary>The dispatch account report (through the web edition).</summary>
    public static class DispatchReportBLL
    {
        /// <summary>The report columns the user chose ("|" separated codes).</summary>
        public static string GetEnumValue(Model.Web_Query.GetUserDispatchAccountReportModel model) { return model.ColShow ?? ""; }

        /// <summary>The report's rows of the account set; count is their number and sums gets the totals row.</summary>
        public static DataTable GetUserDispatchAccountReportStatus(string companyId, Model.Web_Query.GetUserDispatchAccountReportModel model, System.Func<bool> isAdmin, WebUser account, out int count, out DataTable sums)
        {
            count = 0;
            sums = new DataTable();
            DBUtility.WEBEditionName.BaseWEBEditionName edition = DBUtility.WEBEditionName.WEBEditionNameFactory.Create(account.EditionName);
            return edition.GetUserDispatchAccountReportdata(model, account.DBName, account.EditionName, ref count, ref sums);
        }
    }
}

namespace EVTAVIA
{
    public class WebApiResultService
    {
        public static readonly WebApiResultService Instance = new WebApiResultService();
        public WebResResult CreateNewWebApiResult() { return new WebResResult(); }
    }

    /// <summary>The loading bills' source-bill states.</summary>
    public static class CommonBll
    {
        /// <summary>
        /// Marks the source bills needing no loading: the list is "$"-separated entries of
        /// "type|code|id|" (or "type||code||id" after a replace keyword); 1 when any bill was updated, else 0.
        /// </summary>
        public static int UpdateCarLoadSourceBillStatus(DbContext db, string bills)
        {
            int count = 0;
            using (db)
            {
                foreach (string entry in (bills ?? "").Split(new[] { '$' }, System.StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] parts = entry.Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (parts.Length < 3) continue;
                    count += db.Execute("update Belrator_CarLoadSourceBill set NoNeedCarLoad=1 where BillType=@type and BillCode=@code and BillID=@id",
                        new { type = parts[parts.Length - 3], code = parts[parts.Length - 2], id = parts[parts.Length - 1] });
                }
            }
            return count > 0 ? 1 : 0;
        }
    }

    public partial class BLLFactory
    {
        /// <summary>The context of the account set.</summary>
        public DbContext GetDbContext(string dbName) { return DbContext.Create(dbName); }
    }
}

namespace EVTAVIA
{
    /// <summary>The goods given back on delivery (the account set's procedures; the stall is the account set).</summary>
    public static class RalmevelDispatchBll
    {
        private static DataTable Run(string dbName, string procedure, object param)
        {
            using (DbContext db = DbContext.Create(dbName)) { return db.ExecuteDataTable(procedure, param, null, null, CommandType.StoredProcedure); }
        }

        public static DataTable GetDispatchGiveBackGoodsReportExport(string stallId, Model.Web_Query.GetDispatchGiveBackGoodsReportDataModel data, string loginName, ref int total)
        {
            DataTable dt = Run(stallId, "Belrator_GetDispatchGiveBackGoodsReport", new { data.GiveBackBeginDate, data.GiveBackEndDate, DeliveryUserID = data.DeliveryUserID ?? "", GiveBackType = data.GiveBackType ?? "", BackPTypeMode = data.BackPTypeMode ?? "" });
            total = dt.Rows.Count;
            return dt;
        }

        /// <summary>One page of the goods' given-back details of the bill; sums gets the totals row.</summary>
        public static DataTable GetDispatchGiveBackGoodsReportPtypeDetail(string stallId, string ptypeId, int page, int pageSize, string loginName, ref int total, string billId, ref DataTable sums)
        {
            DataTable all = Run(stallId, "Belrator_GetDispatchGiveBackGoodsReportPtypeDetail", new { PTypeID = ptypeId ?? "", BillID = billId ?? "" });
            total = all.Rows.Count;
            sums = WebDb.Edition.GetDispatchGiveBackSum(all, stallId);
            DataTable rows = all.Clone();
            for (int i = (page - 1) * pageSize; i >= 0 && i < all.Rows.Count && i < page * pageSize; i++) rows.ImportRow(all.Rows[i]);
            return rows;
        }
    }

    public static class JsonHandle
    {
        public static string SerializeObject(object value) { return Newtonsoft.Json.JsonConvert.SerializeObject(value); }
    }
}

namespace EVTAVIA
{
    /// <summary>The loading bills' statements of the dispatch pad (on the request's account set).</summary>
    public class PadDIP
    {
        private readonly string userName;
        private PadDIP(string userName) { this.userName = userName; }

        public static PadDIP GetData() { return new PadDIP(""); }
        public static PadDIP GetData(string userName) { return new PadDIP(userName); }

        /// <summary>The rows of the matching query as JSON.</summary>
        public string GetTheBestMatchCarBelratorcarloadbillSql(string userId, string sql) { return Newtonsoft.Json.JsonConvert.SerializeObject(WebDb.Table(sql)); }

        /// <summary>The query's first value.</summary>
        public object PostDate(string userId, string sql) { return WebDb.Single<object>(null, sql); }

        /// <summary>Runs the statements; the rows they changed.</summary>
        public int GetSingleSmallLetter(string userId, string sql) { return WebDb.Execute(sql); }

        /// <summary>Writes the status change of the loading bill to its log.</summary>
        public int Insert(string title, string content, string code, string userId)
        {
            return WebDb.Execute("insert into Belrator_CarLoadBillStatusLog(Code, Title, Content, UserID, UserName, CreateTime) values(@code, @title, @content, @userId, @userName, getdate())",
                new { code = code ?? "", title, content, userId = userId ?? "", userName = userName ?? "" });
        }

        /// <summary>Dispatches the loading bill to the car at the place given.</summary>
        public bool DispatchBool(string data, string carLoadBillId, string carLoadBillCode, string addressName, string address, string longitude, string latitude, string userId, string userName, string carId, string carUser, string carName)
        {
            const string sql = "update Belrator_CarLoadBill set CarID=@carId, CarUser=@carUser, CarName=@carName, AddressName=@addressName, Address=@address, Longitude=@longitude, Latitude=@latitude, DispatchUserID=@userId, DispatchTime=getdate() where CarLoadBillID=@carLoadBillId";
            return WebDb.Execute(sql, new { carId = carId ?? "", carUser = carUser ?? "", carName = carName ?? "", addressName, address, longitude, latitude, userId = userId ?? "", carLoadBillId = carLoadBillId ?? "" }) > 0;
        }
    }
}

namespace EVTAVIA
{
    public static class AppConstants
    {
        /// <summary>The session key of the signed-in user (BaseController puts it there for each signed-in request).</summary>
        public const string CONST_SESSION_RALMEVEL_LOGINUSER = "RALMEVEL_LOGINUSER";
    }
}

namespace EVTAVIA
{
    /// <summary>The program's applications whose databases the pages open.</summary>
    public enum AppName { Dispatch }

    public static class DapperClass
    {
        /// <summary>The context of the account set (the link's name) for the application.</summary>
        public static DbContext CreatSqlLink(AppName app, string dbName) { return DbContext.Create(dbName); }
    }
}

namespace EVTAVIA
{
    /// <summary>Statements of the dispatch pages on the dispatch database of the request's account set.</summary>
    public class DispatchBusiness
    {
        private readonly string userName;

        private DispatchBusiness(string userName) { this.userName = userName; }

        public static DispatchBusiness GetInstance(string userName, string userId) { return new DispatchBusiness(userName); }

        /// <summary>The statement's rows, each as column name to value.</summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.Dictionary<string, object>> GetData(string sql)
        {
            DataTable table;
            using (DbContext db = new DbContext(SqlHelper.Dispatch_DB, DBUtility.WEBEditionName.WebRequestAccount.DbName))
            {
                table = DapperExtensions.QueryDataTable(db, sql, null, null, null, CommandType.Text);
            }
            foreach (DataRow row in table.Rows)
            {
                var item = new System.Collections.Generic.Dictionary<string, object>();
                foreach (DataColumn column in table.Columns) item[column.ColumnName] = row.IsNull(column) ? null : row[column];
                yield return item;
            }
        }
    }

    public static class JsonClass_Info
    {
        /// <summary>The rows as a JSON table; with withCount, wrapped with their count ({"total", "rows"}).</summary>
        public static string GetTabInfo(System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> rows, bool withCount)
        {
            return withCount ? Newtonsoft.Json.JsonConvert.SerializeObject(new { total = rows.Count, rows })
                             : Newtonsoft.Json.JsonConvert.SerializeObject(rows);
        }
    }
}
