using DBUtility;
using EVTAVIA.Controllers;

namespace EVTAVIA
{
    // Product display plans (WLTManageController 77): settlement of the plans' bills, their price
    // types, bill codes and image types, on the signed-in user's account set.

    public static class WLTEnums
    {
        /// <summary>The confirm choice of the plan-handling radio.</summary>
        public const string RadioOK = "1";
    }

    public static class eWMSRepository
    {
        /// <summary>A context on the user's account set.</summary>
        public static DbContext GetDB(WebUser user, string dbType) { return DbContext.Create(user == null ? "" : user.DBName); }
    }

    public static class WltAppMyConfig
    {
        /// <summary>The statement with its {0}..{2} placeholders replaced by the given values (a null value leaves its placeholder).</summary>
        public static string Get_SelReplace_IDWSqlWltApp(string sql, string value0, string value1, string value2)
        {
            string[] values = { value0, value1, value2 };
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != null) sql = sql.Replace("{" + i + "}", values[i]);
            }
            return sql;
        }
    }

    /// <summary>The display plans' statements (parameters @order_number, @session_status, @operate_time).</summary>
    public static class OrderSqlServerDB
    {
        public const string f_HandleDisplayPlanSuccess_Sql = "update Belrator_DisplayPlanBill set SessionStatus=@session_status, OperateTime=@operate_time, SettleState=1 where OrderNumber=@order_number";
        public const string f_CancelSettlementBill_Sql = "update Belrator_DisplayPlanBill set SessionStatus=@session_status, OperateTime=@operate_time, SettleState=0 where OrderNumber=@order_number";
        public const string f_GetCommPlanPriceTypeListSQLHead = "select * from (";
        public const string f_GetCommPlanPriceTypeListSQL = "select PriceTypeID, PriceTypeName from Belrator_PriceType where isnull(IsDel,0)=0";
        public const string f_GetCommPlanPriceTypeListSQLDD = "select PriceTypeID, PriceTypeName from Belrator_PriceType where isnull(IsDel,0)=0 and isnull(ForDingTalk,0)=1";
        public const string f_GetCommPlanPriceTypeListSQLEnd = ") t order by PriceTypeID";
        public const string f_GetOldDisplayPlanBillCodeAtDate_Sql = "select isnull(max(BillCode),'') from Belrator_DisplayPlanBill where convert(varchar(10), CreateDate, 23)='";
        public const string f_GetOldDisplayPlanBillCodeAtDate_SqlEnd = "'";
        public const string f_GetImageTypeListSQL = "select * from Belrator_ImageType where isnull(IsDel,0)=0";
    }
}

namespace EVTAVIA
{
    /// <summary>The request's session as the pages read it: the calling client's source.</summary>
    public class RequestSession
    {
        private readonly BaseController controller;
        public RequestSession(BaseController controller) { this.controller = controller; }

        /// <summary>The request header sourceKey (the client that calls: DingTalk, browser ...); "" when not sent.</summary>
        public string data_source(string headersName, string sourceKey) { return controller.Request.Headers[sourceKey] ?? ""; }

        public string DbName { get { return controller.DBName; } }
    }

    public static class SessionFatory
    {
        public const string http_headers_all = "ALL_HTTP";
        public const string qtk_source = "qtk-source";
    }

    public static class JWTConstants
    {
        public const string dingding = "dingding";
    }

    /// <summary>The accounts (atype) the expense and cash pages list.</summary>
    public class WLTSql
    {
        private readonly RequestSession session;
        private WLTSql(RequestSession session) { this.session = session; }

        public static WLTSql GetInstance(RequestSession session) { return new WLTSql(session); }

        private System.Data.DataTable Accounts(string filter)
        {
            using (DbContext db = DbContext.Create(session.DbName))
            {
                return db.ExecuteDataTable("select typeId, UserCode, FullName from atype where deleted=0 and sonnum=0" + filter + " order by UserCode");
            }
        }

        /// <summary>The accounts an expense bill can use: the account set's leaf accounts.</summary>
        public System.Data.DataTable Sql_GetMoneyBillAtypeList(string dbType) { return Accounts(""); }

        /// <summary>The accounts money can be paid from: the account set's leaf accounts.</summary>
        public System.Data.DataTable Sql_GetCashAtypeList(string dbType) { return Accounts(""); }
    }
}

namespace EVTAVIA
{
    /// <summary>The connection key the display-plan pages name their account set by.</summary>
    public static class AuthModel
    {
        public const string Conn = "Conn";
    }

    /// <summary>The display plans' goods, salesmen, branches and agreements (through the web edition).</summary>
    public static class bWLTManageClass
    {
        private static DBUtility.WEBEditionName.BaseWEBEditionName Edition { get { return WebDb.Edition; } }

        /// <summary>Whether the query may run: the request names a display plan.</summary>
        public static bool GetDisplayPlanPtypeData(string dbName, System.Data.DataRow request, string userId, string userName) { return HasPlan(request); }
        public static bool GetDisplayPlanAtypePtypeData(string dbName, System.Data.DataRow request, string userId, string userName) { return HasPlan(request); }

        private static bool HasPlan(System.Data.DataRow request)
        {
            return request != null && request.Table.Columns.Contains("DisplayBillID") && !string.IsNullOrEmpty(System.Convert.ToString(request["DisplayBillID"]));
        }

        public static System.Data.DataTable GetDisplayPlanPtypeData(string dbName, Model.Web_Query.GetDisplayPlanPtypeDataModel data, string userId) { return Edition.GetDisplayPlanPtypeData(data, dbName); }
        public static System.Data.DataTable GetDisplayPlanAtypePtypeData(string dbName, Model.Web_Query.GetDisplayPlanAtypePtypeDataModel data, string userId) { return Edition.GetDisplayPlanAtypePtypeData(data, dbName); }
        public static System.Data.DataTable GetStypeList(string dbName, string userId) { return Edition.GetStypeList(dbName); }

        /// <summary>The plan's agreements: their number (totalnum), customers (catenum) and branches (typenum).</summary>
        public static System.Collections.Generic.Dictionary<string, object> GetCommodityDisplayAgreementList(string dbName, Model.Web_Query.GetCommodityDisplayAgreementListModel model, out int total, string userId)
        {
            const string sql = "select count(1) totalnum, count(distinct BTypeRecID) catenum, count(distinct STypeRecID) typenum from DisplayAgreement where (@plan='' or DisplayBillID=@plan)";
            System.Data.DataTable dt;
            using (DbContext db = DbContext.Create(dbName)) { dt = db.ExecuteDataTable(sql, new { plan = model.DisplayPlanID ?? "" }); }
            System.Collections.Generic.Dictionary<string, object> result = new System.Collections.Generic.Dictionary<string, object>();
            foreach (System.Data.DataColumn c in dt.Columns) result[c.ColumnName] = dt.Rows.Count == 0 ? 0 : dt.Rows[0][c];
            total = dt.Rows.Count == 0 ? 0 : System.Convert.ToInt32(dt.Rows[0]["totalnum"]);
            return result;
        }
    }

    public static class bPlanClass
    {
        public static DbContext GetDbContext(string dbName, string userId) { return DbContext.Create(dbName); }
    }

    /// <summary>The organisation codes of a user (user_base.OrgCode; level 2 the sales organisation).</summary>
    public static class WebSqlHelper
    {
        public static string GetOrgCode(string userId, int level = 1)
        {
            return "select top 1 " + (level == 2 ? "SaleOrgCode" : "OrgCode") + " from user_base where userid='" + (userId ?? "").Replace("'", "''") + "'";
        }
    }

    public static class bGlobalData
    {
        /// <summary>The empty value the pages send in place of data.</summary>
        public static object ReturnObj() { return new object(); }

        /// <summary>The dictionary's value of the key; the empty value when it has none.</summary>
        public static object traCommittingtType(System.Collections.Generic.Dictionary<string, object> data, string key)
        {
            object value;
            return data != null && data.TryGetValue(key, out value) ? value : ReturnObj();
        }
    }
}
