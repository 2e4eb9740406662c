/*
 * Lists users, searches users and saves or lists print teams and their print styles, returning
 * each result as a JSON string. Each action opens its own connection from the wltsqlConn
 * connection string. Most SQL is assembled from text fragments fetched by number from the
 * InterfaceDB singleton, with caller text spliced in after EscapeSqlText doubles its single
 * quotes. The save action first counts teams with the same name and only runs its combined write
 * statement when that count is zero.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using static EVTAVIA.Common;
using Quartz;
using Quartz.Impl;
using Model;
using BLL;
using NPOI.HSSF.UserModel;
using Newtonsoft.Json;
using DBUtility;
using LogHelper = DBUtility.LogHelper;

namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {
        /// <summary>
        /// Runs two queries and returns both tables in one JSON object: AllUser holds the
        /// unfiltered user list, and TeamUser holds the rows matched by teamID spliced between two
        /// fragments.
        /// </summary>
        public string GetBluetoothPrintTeamUser(string teamID)
        {
            DbHelperSQL wltsqlConn = new DbHelperSQL(ConfigurationManager.ConnectionStrings["wltsqlConn"].ToString(), LogHelper.WriteSqlLog(this));
            string selectSql = ClsSingle<InterfaceDB>.Instance().GetSelectSqlString(310279);
            DataTable allTable = wltsqlConn.Query(selectSql).Tables[0];
            DataTable teamTable = wltsqlConn.Query(ClsSingle<InterfaceDB>.Instance().GetSelectSqlString(310280) + EscapeSqlText(teamID) + ClsSingle<InterfaceDB>.Instance().GetSelectSqlString(310281)).Tables[0];

            return ConvertHelper<string>.ObjectToJson(new { AllUser = allTable, TeamUser = teamTable });
        }

        public string AddUserName(string teamID, string SearchValue)
        {
            WebResResult webResult = new WebResResult();
            DataTable dtUser = new DataTable();
            string where = string.Empty;
            SqlParameter[] parameters = null;

            // The user search filter applies only from two characters up. A one-character or empty
            // value leaves the WHERE clause empty, so the base query runs unfiltered.
            if (SearchValue.Length >= 2)
            {
                string[] words_str_r = new string[6];
                // The search value is passed as @SearchValue rather than spliced in. It must equal
                // TenantId exactly, or appear anywhere in LoginID or UserName; for "ab" the LIKE
                // patterns become '%ab%'.
                words_str_r[0] = " WHERE A.LeaveOffice=0 AND (A.TenantId=";
                words_str_r[1] = "@SearchValue";
                words_str_r[2] = " OR A.LoginID LIKE '%'+";
                words_str_r[3] = "@SearchValue";
                words_str_r[4] = "+'%' OR A.UserName LIKE '%'+";
                words_str_r[5] = "@SearchValue";
                words_str_r[5] += "+'%') ";
                where = string.Concat(words_str_r);
                parameters = new SqlParameter[] { new SqlParameter("@SearchValue", SearchValue) };
            }

            // teamID is recorded on webResult as an NVarChar(50) parameter named @TeamId. The SQL
            // below does not itself use it.
            DataQuery.AddJqGridParam(webResult, "@TeamId", SqlDbType.NVarChar, 50, teamID);
            try
            {
                using (DbContext context = new DbContext(ConfigurationManager.ConnectionStrings["wltsqlConn"].ToString(), LogHelper.WriteSqlLog(this)))
                {
                    string SQLString = ClsSingle<InterfaceDB>.Instance().GetSelectSqlString(310305) + where;
                    dtUser = context.Query(SQLString, CommandType.Text, parameters).Tables[0];
                }

                DataQuery.ReturnOneJson(webResult, dtUser);

                return JsonConvert.SerializeObject(webResult);
            }
            catch (Exception)
            {
                return JsonConvert.SerializeObject(webResult);
            }
        }

        /// <summary>
        /// Creates a team when teamID is blank, otherwise rewrites the existing one. userIDs and
        /// styleIDs arrive as delimited lists that are turned into SQL value lists.
        /// </summary>
        public string SubmitBluetoothPrintTeam(string teamID, string teamName, string userIDs, string styleIDs)
        {
            try
            {
                teamName = teamName.Trim();
                string executeSQL = string.Empty;
                InterfaceDB sqlText = ClsSingle<InterfaceDB>.Instance();
                string teamNameText = EscapeSqlText(teamName);
                // Counting query for teams with this name. Its scalar decides whether the save is
                // refused as a duplicate.
                string oneTeam = sqlText.GetSelectSqlString(310331) + teamNameText + sqlText.GetSelectSqlString(310361);
                // After quote escaping, each occurrence of one stored separator fragment is
                // replaced by another, so the incoming ID list fits the statement's value list.
                // The same transform is applied to styleIDs.
                string userList = EscapeSqlText(userIDs).Replace(sqlText.GetSelectSqlString(310398), sqlText.GetSelectSqlString(310368));
                string styleList = EscapeSqlText(styleIDs).Replace(sqlText.GetSelectSqlString(310398), sqlText.GetSelectSqlString(310368));
                if (string.IsNullOrWhiteSpace(teamID)) //新增小票打印组
                {
                    Guid newID = Guid.NewGuid();
                    // The new ID is the GUID rendered with a format string taken from the fragment
                    // store. It is then used unescaped in every insert fragment.
                    teamID = newID.ToString(sqlText.GetSelectSqlString(310366));
                    executeSQL =
                        sqlText.GetSelectSqlString(310367) + teamID
                        + sqlText.GetSelectSqlString(310368) + teamNameText
                        + sqlText.GetSelectSqlString(310368) + EscapeSqlText(CurrentUserName)
                        + sqlText.GetSelectSqlString(310375) + teamID
                        + sqlText.GetSelectSqlString(310397) + userList
                        + sqlText.GetSelectSqlString(310419) + teamID
                        + sqlText.GetSelectSqlString(310420) + styleList
                        + sqlText.GetSelectSqlString(310421);
                }
                else
                {
                    string teamIDText = EscapeSqlText(teamID);
                    // In edit mode the duplicate-name count gets an extra condition built from the
                    // team's own ID.
                    oneTeam = oneTeam + sqlText.GetSelectSqlString(310435) + teamIDText + sqlText.GetSelectSqlString(310436);
                    executeSQL =
                        sqlText.GetSelectSqlString(310449) + teamNameText
                        + sqlText.GetSelectSqlString(310495) + teamIDText
                        + sqlText.GetSelectSqlString(310507) + teamIDText
                        + sqlText.GetSelectSqlString(310521) + teamIDText
                        + sqlText.GetSelectSqlString(310551) + teamIDText
                        + sqlText.GetSelectSqlString(310397) + userList
                        + sqlText.GetSelectSqlString(310565) + teamIDText
                        + sqlText.GetSelectSqlString(310613) + userList
                        + sqlText.GetSelectSqlString(310629) + teamIDText
                        + sqlText.GetSelectSqlString(310663) + teamIDText
                        + sqlText.GetSelectSqlString(310420) + styleList
                        + sqlText.GetSelectSqlString(310711) + teamIDText
                        + sqlText.GetSelectSqlString(310712) + teamIDText
                        + sqlText.GetSelectSqlString(310713) + styleList
                        + sqlText.GetSelectSqlString(310714);
                }

                DbHelperSQL wltsqlConn = new DbHelperSQL(ConfigurationManager.ConnectionStrings["wltsqlConn"].ToString(), LogHelper.WriteSqlLog(this));
                ResponseData response = Submit.Default.GetResponseData();
                // errNum starts at -1 and stays -1 when the name check finds a duplicate.
                // Otherwise it becomes 0 if the write statement affected at least one row, else 1.
                response.errNum = -1;

                // GetSingle's scalar is converted to an int; any count above zero blocks the save.
                if (Convert.ToInt32(wltsqlConn.GetSingle(oneTeam)) > 0)
                {
                    response.errMsg = "保存失败! 已经存在同名打印组，请检查，打印组名称不能重复。";
                }
                else
                {
                    response.errNum = wltsqlConn.ExecuteSql(executeSQL) > 0 ? 0 : 1;
                }

                return ConvertHelper<string>.ObjectToJson(response);
            }
            catch (Exception ex)
            {
                // Exceptions, including those from trimming a null teamName, come back as a
                // response carrying "-1" and the exception message.
                return ConvertHelper<string>.ObjectToJson(Submit.Default.GetResponseData("-1", 0, ex.Message));
            }
        }

        /// <summary>
        /// Returns the styles matching BillType inside a success ResponseData. A null BillType adds
        /// nothing to the concatenated SQL, because C# concatenation treats null as empty.
        /// </summary>
        public string GetWebPrintStyle(string BillType)
        {
            DbHelperSQL wltsqlConn = new DbHelperSQL(ConfigurationManager.ConnectionStrings["wltsqlConn"].ToString(), LogHelper.WriteSqlLog(this));
            DataTable styleTable = wltsqlConn.Query(ClsSingle<InterfaceDB>.Instance().GetSelectSqlString(310733) + EscapeSqlText(BillType) + ClsSingle<InterfaceDB>.Instance().GetSelectSqlString(310734)).Tables[0];
            return ConvertHelper<string>.ObjectToJson(Submit.Default.GetResponseData(0, styleTable));
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil; null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
