using System.Data;
using DBUtility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static Model.RalmevelZenmefenModel;

namespace EVTAVIA
{
    public static partial class DBHelper
    {
        /// <summary>The searches of the installation's settings.</summary>
        public static readonly SettingSearch sqlHappyCheckObj = new SettingSearch();

        /// <summary>The calls of the customer-ordering platform.</summary>
        public static readonly OrderingPlatform HappyCheckEmrObj = new OrderingPlatform();

        /// <summary>The rows of the query (commandType as CommandType's number).</summary>
        public static DataTable GetDataTable(SettingQuery query, int commandType)
        {
            using (DbContext db = DbContext.DbManager(query.Server, query.DbName))
            {
                return db.ExecuteDataTable(query.Sql, query.Param, null, null, (CommandType)commandType);
            }
        }
    }

    /// <summary>The server's own database (the link name of DbContext.DbManager).</summary>
    public static class SqlServerData
    {
        public static string HappyCheckServerAdmin { get { return DbContext.LINKNAME; } }
    }

    /// <summary>A statement on the database dbName of the server (the server's own when dbName is empty).</summary>
    public class SettingQuery
    {
        public string Server, DbName, Sql;
        public object Param;
    }

    public class SettingSearch
    {
        /// <summary>The settings of the database dbName (the installation's key) on the server.</summary>
        public SettingSearch SreachServer(string server, string dbName) { return new SettingSearch { server = server, dbName = dbName }; }

        private string server, dbName;

        /// <summary>The setting of that name (T_SYSCONFIG: ConfigID, BusinessLogic) as the column Text.</summary>
        public SettingQuery SreachAssemblyWithPara(string name)
        {
            return new SettingQuery { Server = server, DbName = dbName, Sql = "select BusinessLogic as [Text] from T_SYSCONFIG where ConfigID=@name", Param = new { name } };
        }
    }

    /// <summary>
    /// The customer-ordering platform's calls: a POST of {Key, Data} as JSON to the platform's address
    /// (appSettings wltkhtzcurl1/2) plus the call's name; the reply {data, total}. The platform is not had
    /// here, so a call fails and the page answers its error.
    /// </summary>
    public class OrderingPlatform
    {
        private static JObject Call(string url, string name, string key, object data)
        {
            return JObject.Parse(HttpHelp.HttpPost(url + name, JsonConvert.SerializeObject(new { Key = key, Data = data })));
        }

        private static DataTable Rows(JObject reply) { return reply["data"] == null ? new DataTable() : reply["data"].ToObject<DataTable>(); }

        /// <summary>One page of the orders; total gets their count.</summary>
        public DataTable WltJaveForZENMEFEN(string url, ZENMEFENGetOrderOfBillListModel model, string key, ref int total)
        {
            JObject reply = Call(url, "ZENMEFENGetOrderOfBillList", key, model);
            total = (int?)reply["total"] ?? 0;
            return Rows(reply);
        }

        /// <summary>The order's goods.</summary>
        public DataTable WltJaveForZENMEFEN(string url, ZENMEFENGetOrderOfBillBodyModel model, string key) { return Rows(Call(url, "ZENMEFENGetOrderOfBillBody", key, model)); }

        /// <summary>Cancels the order; the reply may name the log file and the database it was written to.</summary>
        public bool WltJaveForZENMEFEN(string url, ZENMEFENCancelModel model, string key, string webUrl, ref string fileFullName, ref string dataBaseName)
        {
            JObject reply = Call(url, "ZENMEFENCancel", key, model);
            fileFullName = (string)reply["fileFullName"] ?? fileFullName;
            dataBaseName = (string)reply["dataBaseName"] ?? dataBaseName;
            return ((int?)reply["code"] ?? 0) == 0;
        }

        /// <summary>The platform's users.</summary>
        public DataTable GetWltSmartBandCardBatchBesicData(string url, string key) { return Rows(Call(url, "ZENMEFENSelectUser", key, null)); }

        /// <summary>Has the platform send its pending WeChat template messages; the messages sent.</summary>
        public DataTable WXTemplateMessageSend(string url, string key, string message) { return Rows(Call(url, "WXTemplateMessageSend", key, message)); }
    }

    public static class WLTLogTxt
    {
        public static void LogExceptionToFile(string text) { WLTPubClass.WriteLog(text); }
    }

    /// <summary>The states of a web reply (nothing states their numbers).</summary>
    public static class ReplyCode
    {
        public const int NotFinished = 1;
        public const int Done = 3;
        public const int Failed = 4;
    }
}
