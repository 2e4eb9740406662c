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
