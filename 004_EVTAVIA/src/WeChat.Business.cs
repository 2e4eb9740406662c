using System.Data;
using System.Net;
using System.Text;
using DBUtility.WEBEditionName;

namespace EVTAVIA
{
    // The WeChat assistant page (WeChatAssistantController): statements on the account set through
    // the web edition, and the assistant service's HTTP call.

    public static class GetTableList
    {
        public static DataTable excuteSQL(BaseWEBEditionName edition, string dbName, string sql) { return edition.GetDataTable(sql, dbName); }
        public static DataTable excuteSQL(BaseWEBEditionName edition, string sql) { return edition.GetDataTable(sql, WebDb.DbName); }
    }

    public static class RALMEVELPubMethod
    {
        /// <summary>An empty table of the same columns, for one page of the rows.</summary>
        public static DataTable GetTableList(DataTable table) { return table.Clone(); }
    }

    public static class RequestHelper
    {
        public static string HttpGet(string url)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url);
            }
        }
    }
}
