using System.Data;
using DBUtility;
using EVTAVIA.Controllers;
using Model;

namespace EVTAVIA
{
    // The customer-ordering platform's setup pages (WltZenmefenWebController): the goods tree the
    // platform offers (ptype), its users (Belrator_ZENMEFEN_User) and their goods, on the signed-in
    // user's account set.
    public class WltZenmefenWebServices
    {
        private static DataTable Page(WebUser user, string where, object param, string order, int page, int pageSize, out int records, string table)
        {
            using (DbContext db = DbContext.Create(user == null ? "" : user.DBName))
            {
                records = db.ExecuteSingle(0, "select count(1) from " + table + " where " + where, param);
                Dapper.DynamicParameters p = new Dapper.DynamicParameters(param);
                p.Add("first", (page - 1) * pageSize + 1);
                p.Add("last", page * pageSize);
                return db.ExecuteDataTable("select * from (select *, row_number() over(order by " + order + ") RowNo from " + table + " where " + where + ") t where RowNo between @first and @last", p);
            }
        }

        /// <summary>One page of the goods under the parent class.</summary>
        public DataTable GetZENMEFENPtype(WebUser user, RalmevelZenmefenModel.GetZENMEFENPtypeModel model, out int records, string userId)
        {
            return Page(user, "deleted=0 and Parid=@parId", new { parId = model.ParID ?? "" }, "UserCode", model.Page, model.PageSize, out records, "ptype");
        }

        /// <summary>"1" when the goods class has goods or classes under it, else "0".</summary>
        public string BoolZENMEFENPtypeHaveSon(WebUser user, string parId, string from, string userId)
        {
            using (DbContext db = DbContext.Create(user == null ? "" : user.DBName))
            {
                return db.ExecuteSingle(0, "select count(1) from ptype where deleted=0 and Parid=@parId", new { parId = parId ?? "" }) > 0 ? "1" : "0";
            }
        }

        /// <summary>One page of the platform's users of the branch whose customer name holds the text.</summary>
        public DataTable GetZENMEFENUser(WebUser user, RalmevelZenmefenModel.GetZENMEFENUserModel data, out int records, string userId)
        {
            return Page(user, "(@stypeId='' or STypeID=@stypeId) and (@btypeName='' or BtypeName like '%' + @btypeName + '%')",
                new { stypeId = data.StypeID ?? "", btypeName = data.BtypeName ?? "" }, "BtypeName", data.Page, data.PageSize, out records, "Belrator_ZENMEFEN_User");
        }

        /// <summary>One page of the goods a platform user may order, under the parent class.</summary>
        public DataTable GetZENMEFENUserPtype(WebUser user, RalmevelZenmefenModel.GetZENMEFENUserPtypeModel model, out int records, string userId)
        {
            return Page(user, "ZENMEFENUserID=@userIdOfPlatform and (@parId='' or Parid=@parId)", new { userIdOfPlatform = model.ZENMEFENUserID ?? "", parId = model.ParID ?? "" }, "PtypeID", model.Page, model.PageSize, out records, "Belrator_ZENMEFEN_UserPtype");
        }
    }
}

namespace EVTAVIA
{
    public static class ContextFactory
    {
        /// <summary>A context on the database (dbName) of the server the connection string names.</summary>
        public static DbContext Conn(string connectionString, string dbName) { return new DbContext(connectionString, dbName); }
    }

    public static class LogClass
    {
        /// <summary>The account set the page's statements run on (and are logged under).</summary>
        public static string getLogClass(BaseController controller) { return controller.DBName; }
    }
}

namespace EVTAVIA
{
    /// <summary>The order system's databases by name (the "web" one is the order system's own).</summary>
    public static class OMSSql
    {
        public static string Web { get { return OMS4WLT.ConnOMS(); } }
    }

    /// <summary>Statements on a connection string.</summary>
    public static partial class DBHelper
    {
        public static DataTable ExecuteQueryDT(string connectionString, string sql, params System.Data.SqlClient.SqlParameter[] parameters) { return SqlHelper.ExecuteDataTable(connectionString, sql, parameters); }
        public static int ExecuteNonQuery(string connectionString, string sql, params System.Data.SqlClient.SqlParameter[] parameters) { return SqlHelper.ExecuteNonQuery(connectionString, sql, parameters); }
    }
}

namespace EVTAVIA
{
    public static class RJson
    {
        /// <summary>JSON text indented for the log; other text as it is.</summary>
        public static string ConvertJsonString(string text)
        {
            try { return Newtonsoft.Json.Linq.JToken.Parse(text).ToString(Newtonsoft.Json.Formatting.Indented); }
            catch (Newtonsoft.Json.JsonException) { return text; }
        }
    }
}

namespace EVTAVIA
{
    /// <summary>
    /// Runs an ordering-platform API method: the public method of that name (any case) on the class
    /// the method belongs to, given the request content. A listed method that the class doesn't hold
    /// runs the account set's stored procedure of its name, with the content's values as parameters
    /// (README "Data access written from callers"); an unknown class answers "fail".
    /// </summary>
    public static class PhoneApiManager
    {
        public static System.Net.Http.HttpResponseMessage GetResponse(string className, string method, object content)
        {
            System.Type type = System.Type.GetType(className) ?? typeof(PhoneApiManager).Assembly.GetType(className);
            if (type == null)
            {
                return Common.strManager.getContentJson("fail", "非法的请求方法!", "");
            }
            System.Reflection.MethodInfo target = System.Array.Find(type.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static),
                m => string.Equals(m.Name, method, System.StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == 1);
            if (target == null)
            {
                Dapper.DynamicParameters values = new Dapper.DynamicParameters();
                foreach (Newtonsoft.Json.Linq.JProperty field in (content as Newtonsoft.Json.Linq.JObject ?? new Newtonsoft.Json.Linq.JObject()).Properties())
                {
                    if (field.Value is Newtonsoft.Json.Linq.JValue) values.Add(field.Name, ((Newtonsoft.Json.Linq.JValue)field.Value).Value);
                }
                using (DbContext db = DBUtility.WEBEditionName.WebRequestAccount.Open())
                {
                    System.Data.DataSet data = db.ExecuteDataSet(method, values, commandType: System.Data.CommandType.StoredProcedure);
                    return Common.strManager.getContentJson("success", "", data.Tables.Count > 0 ? data.Tables[0] : new System.Data.DataTable());
                }
            }
            object instance = target.IsStatic ? null : System.Activator.CreateInstance(type);
            object result = target.Invoke(instance, new[] { content });
            return result as System.Net.Http.HttpResponseMessage ?? Common.strManager.getContentJson("success", "", result);
        }
    }
}

namespace EVTAVIA
{
    public static partial class SysConfig
    {
        /// <summary>The database of the platform's WeChat settings (Smp_SystemConfig): the server's own.</summary>
        public static string Db_NineWords { get { return ConnectionStringProvider.WltMasterDb; } }
    }

    public static class LogUtil
    {
        public static void Error(string context, string title, string detail) { LogHelper.Error(title, context + " " + detail); }
    }
}
