/*
 * Serves user-configuration data for a web management UI as JSON strings, each read from the
 * database selected by DbName and, for most reads, the edition-specific helper from
 * WEBEditionNameFactory. InitUserConfig is the main path: it may load a stored configuration row
 * for a login, then gathers about a dozen lookup tables and a theme path into one result object.
 * The saved row, when present, supplies a header layout, a stock-type filter and a flag; without
 * it each falls back to a default. The other methods are small single-query lookups that either
 * serialize a DataTable or return one of two strings.
 */
using Model;
using System;
using System.Data;
using System.Linq.Expressions;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json;
using BLL;
using DBUtility;
using Singletons;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public string GetUserPlatformStyleFieldOfSysID(string styleID)
        {
            // The branch is chosen by comparing an emptiness flag (1 for null or empty, 0
            // otherwise) against a looked-up constant, so the constant decides which case runs the
            // queries.
            if ((string.IsNullOrEmpty(styleID) ? 1 : 0) == IntConstants.Get(149004))
            {
                // Single quotes in styleID are doubled before it is formatted into the SQL text,
                // and the same escaping is repeated for the second query.
                string sql = string.Format(StringTable.Get(846424), (styleID ?? string.Empty).Replace("'", "''"));
                DataTable fieldTable = DbHelperFactory.Instance.GetHelper(DbName).Query(sql).Tables[IntConstants.Get(149008)];
                sql = string.Format(StringTable.Get(846888), (styleID ?? string.Empty).Replace("'", "''"));
                DataTable treeTable = DbHelperFactory.Instance.GetHelper(DbName).Query(sql).Tables[IntConstants.Get(149012)];

                // Each table is serialized to a JSON string on its own and then wrapped in the
                // reply, which is serialized again, so the client receives the tables as JSON text
                // nested inside string values.
                return JsonConvert.SerializeObject(CodeReply.Create(IntConstants.Get(149016), JsonConvert.SerializeObject(fieldTable), JsonConvert.SerializeObject(treeTable)));
            }
            else
            {
                return JsonConvert.SerializeObject(CodeReply.Create(IntConstants.Get(149020)));
            }
        }
        public string InitUserConfig(string type, string loginID)
        {
            // userConfig stays an empty table unless type matches the looked-up string, and then
            // every later row-count check takes its default branch.
            DataTable userConfig = new DataTable();
            if (string.Equals(type, StringTable.Get(88659)))
            {
                DBUtility.LogHelper.WriteStringLog("InitUserConfig", loginID);
                string configSql = string.Format(StringTable.Get(849322), (loginID ?? string.Empty).Replace("'", "''"));
                userConfig = DbHelperFactory.Instance.GetHelper(DbName).GetDataTable(configSql);
            }
            string userID = UserID;
            DataTable typeTable = WEBEditionNameFactory.Create(EditionName).GetStypeList(DbName);
            DataTable userTable = WEBEditionNameFactory.Create(EditionName).GetLoginUserList(DbName);
            DataTable headerTable = new DataTable();
            if (userConfig.Rows.Count > IntConstants.Get(149024))
            {
                string headerValue = Convert.ToString(userConfig.Rows[IntConstants.Get(149028)][StringTable.Get(852640)]);
                // The stored header value is URL-decoded first and then parsed from JSON into a
                // DataTable.
                headerTable = JsonConvert.DeserializeObject<DataTable>(Server.UrlDecode(headerValue));
            }
            DataTable fieldTable = DbHelperFactory.Instance.GetHelper(DbName).Query(StringTable.Get(852669)).Tables[IntConstants.Get(149032)];
            DataTable treeUserTable = WEBEditionNameFactory.Create(EditionName).GetTree(DbName, StringTable.Get(852790), loginID);
            DataTable dictionaryTable = DbHelperFactory.Instance.GetHelper(DbName).Query(StringTable.Get(590440)).Tables[IntConstants.Get(149036)];
            // The format arguments are a new array of a looked-up length whose elements are all
            // null.
            string formatSql = string.Format(StringTable.Get(590831), new object[IntConstants.Get(149040)]);
            DataTable styleTable = WEBEditionNameFactory.Create(EditionName).GetDataTable("SELECT * FROM [dbo].[UserPlatformStyle]", DbName);
            DataTable formatTable = DbHelperFactory.Instance.GetHelper(DbName).Query(formatSql).Tables[IntConstants.Get(149044)];
            DataTable listTable = DbHelperFactory.Instance.GetHelper(DbName).Query(StringTable.Get(852807)).Tables[IntConstants.Get(149048)];
            DataTable stockTable = new DataTable();
            if (userConfig.Rows.Count > IntConstants.Get(149052))
            {
                string stockType = Convert.ToString(userConfig.Rows[IntConstants.Get(149056)][StringTable.Get(852993)]);
                // The stock type saved in the user's configuration row filters the stock list.
                stockTable = WEBEditionNameFactory.Create(EditionName).GetStockListByStype(stockType, DbName);
            }
            else
            {
                stockTable = WEBEditionNameFactory.Create(EditionName).GetStockListByStype("", DbName);
            }
            // defaultStockTable is always built with an empty type, whatever the user's
            // configuration holds, so the client gets an unfiltered list alongside the filtered
            // one.
            DataTable defaultStockTable = WEBEditionNameFactory.Create(EditionName).GetStockListByStype("", DbName);
            DataTable selectedTable = new DataTable();
            DataRow[] selectedRows = WEBEditionNameFactory.Create(EditionName).GetStockAll(DbName).Select(StringTable.Get(590786));
            // The count check decides whether to copy; CopyToDataTable throws on an empty row
            // sequence, and when no copy is made selectedTable stays an empty table.
            if (selectedRows.Length > IntConstants.Get(149060))
            {
                selectedTable = selectedRows.CopyToDataTable();
            }
            DataTable titleTable = WEBEditionNameFactory.Create(EditionName).GetTableSetAll(DbName);
            string flag = StringTable.Get(30439);
            if (userConfig.Rows.Count > IntConstants.Get(149064))
            {
                string flagValue = Convert.ToString(userConfig.Rows[IntConstants.Get(149068)][StringTable.Get(528153)]);
                // The saved flag is stored URL-encoded, so it is decoded before use; otherwise the
                // default looked-up string remains.
                flag = Server.UrlDecode(flagValue);
            }
            string themePath = "";
            // The using block disposes the Dapper context once the single theme-path value has
            // been read.
            using (DbContext DataBase = DapperExtensions.GetInstance(DapperExtensions.GetConnectionString(), DbName))
            {
                string themeSql = string.Format(StringTable.Get(853020), new object[IntConstants.Get(149072)]);
                themePath = DapperExtensions.ExecuteSingle<string>(DataBase, "", themeSql, null, null, null, (CommandType)IntConstants.Get(149076));
            }

            // All eighteen values are passed by position, so their order must match the factory's
            // parameter order.
            return JsonConvert.SerializeObject(UserConfigResultFactory.Create(typeTable, userID, userTable, headerTable, fieldTable, treeUserTable, dictionaryTable, listTable, formatTable, styleTable, defaultStockTable, stockTable, selectedTable, titleTable, userConfig, EditionName, flag, themePath));
        }

        public string GetStockListByStype(string StypeID)
        {
            WebResResult result = new WebResResult();

            // The initial code is kept only if GetStockListByStype or serialization throws before
            // the success code is set.
            result.code = IntConstants.Get(149080);
            try
            {
                DataTable dt = WEBEditionNameFactory.Create(EditionName).GetStockListByStype(StypeID, DbName);
                result.code = IntConstants.Get(149084);
                result.data = dt;

                return JsonConvert.SerializeObject(result);
            }
            catch (Exception ex)
            {
                // On failure the reply still carries an empty table and the exception message, so
                // the caller gets JSON instead of an exception.
                result.data = new DataTable();
                result.code = IntConstants.Get(149088);
                result.msg = ex.Message;
                return JsonConvert.SerializeObject(result);
            }
        }

        public string BoolUserTeamHavePlatform(string teamID)
        {
            string sql = string.Format(StringTable.Get(853280), (teamID ?? string.Empty).Replace("'", "''"));
            int num = (int)DbHelperFactory.Instance.GetHelper(DbName).GetSingle(sql);
            // The count from the query chooses between two looked-up strings rather than returning
            // a boolean.
            if (num > IntConstants.Get(149092))
            {
                return StringTable.Get(30430);
            }
            else
            {
                return StringTable.Get(30439);
            }
        }
        public string GetDispatchTeamUserList(string TeamID)
        {
            // TeamID is passed as a bound parameter through this anonymous object instead of being
            // formatted into the SQL text.
            object param = new { TeamID = TeamID };
            using (DbContext DataBase = DapperExtensions.GetInstance(DapperExtensions.GetConnectionString(), DbName))
            {
                string sql = string.Format(StringTable.Get(853482), new object[IntConstants.Get(149096)]);
                return JsonConvert.SerializeObject(DataBase.ExecuteDataTable(sql, param, null, null, (CommandType)IntConstants.Get(149100)));
            }
        }
        public string GetTypeList()
        {
            // Reads the same type list that InitUserConfig returns as typeTable.
            DataTable dt = WEBEditionNameFactory.Create(EditionName).GetStypeList(DbName);
            return JsonConvert.SerializeObject(dt);
        }
    }
}
