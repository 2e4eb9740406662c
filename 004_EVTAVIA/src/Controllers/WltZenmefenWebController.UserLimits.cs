/*
 * Builds and runs SQL for per-user limit requests and returns JSON with code 0 on success or -998
 * on failure. The statement templates come from the string table. They are filled with request
 * values passed through SqlText and with the current time, formatted by a string-table pattern.
 * The two write methods each run a first statement and then a second one, and only the second
 * one's affected-row count decides the result. The two read methods return a DataTable as JSON:
 * one calls a stored procedure on the OMSDB connection, and the other goes through a helper bound
 * to the logged-in user.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Helpers;
using System.Web.Http;
using System.Web.Http.Results;
using System.Web.UI.WebControls;
using BLL;
using NPOI.SS.UserModel;
using EVTAVIA;
using Newtonsoft.Json;
using DBUtility;
using static Model.RalmevelZenmefenModel;
using System.Text;
using System.Security.Authentication;
using static DBUtility.PubConstant;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WltZenmefenWebController : BaseController
    {
        public string HandleZENMEFENUserLimit(Model.RalmevelZenmefenModel.HandleZENMEFENUserLimitModel model)
        {
            try
            {
                string strSql = "";
                string strSqlDetail = "";

                // Without a LimitID, the template takes only the user ID and the time; with one, a
                // different template also takes OpeType. retCode is never checked, so a first
                // statement that affects zero rows still leads on to the detail step.
                if (string.IsNullOrEmpty(model.LimitID))
                {
                    string sqlZENMEFEN = StringTable.GetString(530582);
                    strSql = string.Format(sqlZENMEFEN, SqlText(model.ZENMEFENUserID), DateTime.Now.ToString(StringTable.GetString(83444)));
                    int retCode = ContextFactory.Conn(PubConstant.ConnectionString, LogClass.getLogClass(this)).ExecuteNonQuery(strSql);
                }
                else
                {
                    string sqlZENMEFEN = StringTable.GetString(532362);
                    strSql = string.Format(sqlZENMEFEN, SqlText(model.ZENMEFENUserID), DateTime.Now.ToString(StringTable.GetString(83444)), SqlText(model.OpeType));
                    int retCode = ContextFactory.Conn(PubConstant.ConnectionString, LogClass.getLogClass(this)).ExecuteNonQuery(strSql);
                }

                // A non-empty OpeType always picks the concatenated statement, whatever LimitID
                // holds. With OpeType empty and LimitID set, a present or missing LimitValue picks
                // one of the two templates. If OpeType and LimitID are both empty, strSqlDetail
                // stays empty.
                if (!string.IsNullOrEmpty(model.OpeType))
                {
                    strSqlDetail = StringTable.GetString(533590) + SqlText(model.LimitValue)
                        + StringTable.GetString(285617) + SqlText(model.LimitType)
                        + StringTable.GetString(533663) + DateTime.Now.ToString(StringTable.GetString(83444))
                        + StringTable.GetString(533694) + SqlText(model.OpeType)
                        + StringTable.GetString(533729) + SqlText(model.ZENMEFENUserID)
                        + StringTable.GetString(240478);
                }
                else if (string.IsNullOrEmpty(model.OpeType) && !string.IsNullOrEmpty(model.LimitValue) && !string.IsNullOrEmpty(model.LimitID))
                {
                    strSqlDetail = string.Format(StringTable.GetString(533764), SqlText(model.LimitValue), SqlText(model.LimitType), SqlText(model.LimitID), DateTime.Now.ToString(StringTable.GetString(83444)));
                }
                else if (string.IsNullOrEmpty(model.OpeType) && string.IsNullOrEmpty(model.LimitValue) && !string.IsNullOrEmpty(model.LimitID))
                {
                    strSqlDetail = string.Format(StringTable.GetString(534404), SqlText(model.LimitType), SqlText(model.LimitID), DateTime.Now.ToString(StringTable.GetString(83444)));
                }

                // When no detail branch matched, this returns code 0 with the success message even
                // though only the first statement has run.
                if (string.IsNullOrEmpty(strSqlDetail))
                {
                    return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(0, "", StringTable.GetString(378550)));
                }
                // Success needs at least one affected row, so a detail statement that matches
                // nothing returns -998.
                if (ContextFactory.Conn(PubConstant.ConnectionString, LogClass.getLogClass(this)).ExecuteNonQuery(strSqlDetail) > 0)
                {
                    return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(0, "", StringTable.GetString(378550)));
                }
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(-998, "", StringTable.GetString(378561)));
            }
            catch (Exception ex)
            {
                // An exception from either statement ends here, and the exception message goes in
                // the second slot of the JSON parameters.
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(-998, ex.Message, StringTable.GetString(378561)));

            }

        }



        public string HandleZENMEFENUserLimitAll(string ZENMEFENUserID, string Type)
        {
            try
            {
                // Only the exact text "添加" maps to 1. Any other value, null included, maps to 2,
                // so "删除" and "" both give 2.
                int type = Type == "添加" ? 1 : 2;

                string sqlZENMEFEN = StringTable.GetString(530582);
                string strSql = string.Format(sqlZENMEFEN, SqlText(ZENMEFENUserID), DateTime.Now.ToString(StringTable.GetString(83444)));
                // This result is ignored, and the second statement runs whatever it returned.
                int retCode = ContextFactory.Conn(PubConstant.ConnectionString, LogClass.getLogClass(this)).ExecuteNonQuery(strSql);

                // The type is an int and goes in unescaped, while the user ID goes through
                // SqlText. The concatenated text is passed to string.Format as the format itself,
                // with no arguments.
                strSql = string.Format(StringTable.GetString(535055) + type.ToString()
                    + StringTable.GetString(533663) + DateTime.Now.ToString(StringTable.GetString(83444))
                    + StringTable.GetString(535138) + SqlText(ZENMEFENUserID)
                    + StringTable.GetString(240478));

                if (ContextFactory.Conn(PubConstant.ConnectionString, LogClass.getLogClass(this)).ExecuteNonQuery(strSql) > 0)
                {
                    return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(0, "", StringTable.GetString(378550)));
                }
                else
                {
                    return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(-998, "", StringTable.GetString(378561)));
                }
            }
            catch (Exception ex)
            {
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(-998, ex.Message, StringTable.GetString(378561)));
            }

        }

        public string GetZENMEFENUserAddressList(string ZENMEFENUserID)
        {
            try
            {
                DataTable dtAddressList = new DataTable();
                var vSqlParams = new SqlParameter[] { new SqlParameter("@ZENMEFENUserID", ZENMEFENUserID) };
                var vSql = "SP_GetZENMEFENUserAddressList";
                // The using block disposes the OMSDB connection once the procedure's table has
                // been read.
                using (var _db = ContextFactory.Conn(OMSDB.connectionString, LogClass.getLogClass(this)))
                {
                    // The user ID is passed to the procedure as a DbValue<string> cast. vSqlParams
                    // is built above but not handed to this call.
                    dtAddressList = _db.RunProcDataTable(vSql, (DbValue<string>)ZENMEFENUserID, null, null, CommandType.StoredProcedure);
                }
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(0, "", dtAddressList));
            }
            catch (Exception ex)
            {
                // Read failures report a different string-table message from the write methods,
                // but they use the same -998 code.
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(-998, ex.Message, StringTable.GetString(108584)));
            }
        }

        public string GetOrderingUnit(string PTypeID)
        {
            try
            {
                // The logged-in user selects the WebHelper instance, and PTypeID is passed through
                // unchanged.
                DataTable dt = WebHelper.GetInstance(UserHelper.GetLoginUser(this)).GetOrderingUnit(LogClass.getLogClass(this), PTypeID);
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(0, "", dt));
            }
            catch (Exception ex)
            {
                return JsonHelper.JsonClear(JsonHelper.CreateJsonParameters(-998, ex.Message, StringTable.GetString(108584)));
            }
        }

        /// <summary>
        /// Doubles each single quote, so the value "O'Neil" becomes "O''Neil" inside a quoted SQL
        /// literal. A null input returns null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }


}
