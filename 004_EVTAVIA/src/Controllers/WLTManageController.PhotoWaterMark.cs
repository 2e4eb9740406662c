/*
 * Serves a group of controller actions. They read and update the photo watermark setting, run a
 * stored procedure that updates units, load the visiting-address tables for a dealer, and build
 * HTML option lists of day numbers. Every database call goes through DbHelperSQL, using the
 * connection string stored in app settings under the supermarketPath key. Most actions return
 * plain text or HTML for the client page to use.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib.Checksum;
using System.IO.Compression;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 获取图片水印配置
        /// </summary>
        /// <returns></returns>
        public ActionResult GetPhotoWaterMark()
        {
            JsonResult jsonResult = new JsonResult();
            string sql = "";
            sql = sql + "select top 1 WaterMarkType from PhotoWaterMarkSetting";
            // Tables[0] is serialized to a JSON string before it is put into Data, so the response
            // is a JSON-encoded string. "top 1" returns at most one row, and an empty table
            // serializes as "[]".
            jsonResult.Data = JsonConvert.SerializeObject(DbHelperSQL.Query(ConfigurationManager.AppSettings[supermarketPath], sql).Tables[0]);
            // MVC's JsonResult refuses GET requests by default, so this is needed for the client
            // to fetch the setting with GET.
            jsonResult.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            return jsonResult;
        }

        /// <summary>
        /// 修改图片水印配置
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdatePhotoWaterMark()
        {
            // Requests without a logged-in user are redirected and change nothing.
            if (string.IsNullOrEmpty(CurrentUserId))
            {
                return RedirectToAction("DataDictionary", "SystemManage");
            }
            string[] listTmp = new string[7];
            listTmp[0] = "update PhotoWaterMarkSetting set WaterMarkType='";
            // A missing form value becomes an empty string, and each single quote is doubled so
            // the text stays inside the SQL string literal.
            listTmp[1] = (Request["data"] ?? "").Replace("'", "''");
            listTmp[2] = "',UpdateTime='";
            // The server's local time, in a format SQL Server reads as datetime.
            listTmp[3] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            listTmp[4] = "' where Id='";
            listTmp[5] = (Request["id"] ?? "").Replace("'", "''");
            listTmp[6] = "'";

            string sql = string.Concat(listTmp);
            // ExecuteSql returns the number of rows affected, so 0 means no row had the given Id.
            // Each outcome returns a different path string for the client.
            if (DbHelperSQL.ExecuteSql(ConfigurationManager.AppSettings[supermarketPath], sql) > 0)
            {
                return Content("/PlayerFunction/OverFile");
            }
            return Content("/PlayerFunction/APlayerFunction");
        }

        /// <summary>
        /// 更新单位信息
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateUnits()
        {
            try
            {
                DbHelperSQL.Query(ConfigurationManager.AppSettings[supermarketPath], "exec P_UpdateUnits");
            }
            catch (Exception ex)
            {
                // On failure the client receives the error text instead of the path.
                return Content(ex.Message);
            }
            return Content("/PlayerFunction/VisitingLocation");
        }

        /// <summary>
        /// 拜访地点
        /// </summary>
        /// <param name="teamID"></param>
        /// <returns></returns>
        public DataTable GetWorkAddressTable(string teamID)
        {
            string sqlStr = string.Format("SELECT * FROM [TPC_WorkFixedAddress] WHERE DealerID = '{0}' ORDER BY id DESC", (teamID ?? "").Replace("'", "''"));
            DataTable dataTable = DbHelperSQL.Query(ConfigurationManager.AppSettings[supermarketPath], sqlStr).Tables[0];
            // An empty result gets one placeholder row with blank DealerID, workTime and
            // visitCycle, so callers always see at least one row. This requires those columns to
            // exist in the table, and any other columns stay DBNull.
            if (dataTable.Rows.Count == 0)
            {
                DataRow row = dataTable.NewRow();
                row["DealerID"] = "";
                row["workTime"] = "";
                row["visitCycle"] = "";
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        /// <summary>
        /// 拜访后地点
        /// </summary>
        /// <param name="teamID"></param>
        /// <returns></returns>
        public DataTable GetAfterWorkAddressTable(string teamID)
        {
            // This query has no ORDER BY, so row order is whatever the database returns.
            string sqlStr = string.Format("SELECT * FROM [TPC_WorkAfterFixedAddress] WHERE DealerID = '{0}'", (teamID ?? "").Replace("'", "''"));
            DataTable dataTable = DbHelperSQL.Query(ConfigurationManager.AppSettings[supermarketPath], sqlStr).Tables[0];
            if (dataTable.Rows.Count == 0)
            {
                DataRow row = dataTable.NewRow();
                row["DealerID"] = "";
                row["workTime"] = "";
                row["visitCycle"] = "";
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }

        //日期的下拉选
        public ActionResult ddlBeginVisitOfMonth()
        {
            string days = DataSecurity.RegexSafeQueryString(WebHelper.GetTrim(WebHelper.GetFormString("visitDays"), "."));//途径多少天
            int number = 31;    //开始算日期,31天
            if (DataSecurity.IsNumber(days))
            {
                int t  = 0;
                int.TryParse(days,out t);
                // Values above zero are capped at 36. For example, "10" gives options 1..10 and
                // "40" gives 1..36. Non-numeric input or 0 keeps the default of 31.
                if (t > 0)//天数大于零
                {
                    number = Math.Min(t, 36);
                }
            }
            // A preselected "(DD)" placeholder always comes first.
            string strOption = "<option selected=\"selected\"  value=\"DD\">(DD)</option>";
            for (int i = 0; i < number; i++)
            {
                strOption = strOption + string.Format("<option value=\"{0}\">{0}</option>", i + 1);
            }
            return Content(strOption);
        }

        //日期的下拉选
        public ActionResult ddlEndVisitOfMonth()
        {
            string days = DataSecurity.RegexSafeQueryString(WebHelper.GetTrim(WebHelper.GetFormString("visitDays"), "."));//途径多少天
            int number = 31;    //开始算日期,31天
            int startNum = 31;
            if (DataSecurity.IsNumber(days))
            {
                
                // A failed parse sets number to 0, leaving startNum at 31.
                int.TryParse(days, out number);
                if (number > 0)//天数大于零
                {

                    startNum = number;

                }
            }
            string strOption = "<option selected=\"selected\"  value=\"DD\">(DD)</option>";
            // Options run from startNum+1 to 36. For example, visitDays "10" gives 11..36 and the
            // default gives 32..36. A value of 36 or more gives only the placeholder.
            for (int i = startNum; i < 36; i++)
            {
                strOption = strOption + string.Format("<option value=\"{0}\">{0}</option>", i + 1);
            }
            return Content(strOption);
        }

    }
}
