/*
 * Copies print shifts that have no cloud copy yet into REC_PRINT_TEAM_CLOUD, then marks records
 * for resync by setting SYNC_STATUS to '0'. The copy runs only when the session's LXORG_CODE is
 * "0". The resync is refused with a JSON error when LXORG_KIND is set and is not "1". The
 * organisation's route decides what is reset: shifts billed within a COACH_CROSS_BACK line's date
 * span, or else REC_CAOJIAO_MONEY rows. Values spliced into SQL text pass through EscapeSqlText.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using Model;
using Newtonsoft.Json;
using System.Data.SqlClient;
using DBUtility;
using Newtonsoft.Json.Linq;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 将已经创建好的流水订单同步到REC_PRINT_TEAM_CLOUD
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateCloudPrintTeam()
        {
            // A caller who is not logged in is sent to the admin login page before any session
            // value is read.
            if(!CheckLogin())
                return RedirectToAction("WLTLogin", "WLTLogin", new { Area = "Admin" });
            try
            {
                var lxOrgCode = Session["LXORG_CODE"].ToString();
                if (lxOrgCode.CompareTo("0") == 0)
                {
                    // Counts shifts that lack a cloud row with a status other than '2' or null;
                    // the count only decides whether the insert below runs.
                    var sqlTeam = @" select ORG_CODE, PRINT_TEAM_ID from REC_PRINT_TEAM 
where PRINT_TEAM_ID not in (select print_team_id from REC_PRINT_TEAM_CLOUD where CLOUD_STATUS != '2' or CLOUD_STATUS is null)
 ";
                    var drTeam = new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).GetDataTable(sqlTeam);
                    // Each copied row gets a 32-character bill number, made from a GUID with its
                    // dashes removed, along with print status 1, cloud status 0 and an empty
                    // error.
                    var uSql0 = $@"insert into REC_PRINT_TEAM_CLOUD 
SELECT ORG_CODE
	,PRINT_TEAM_ID
	,TEAM_ID
	,TEAM_NAME
	,SAIL_SDATE
	,SAIL_EDATE
	,PRINT_SNO
	,PRINT_ENO
	,CURRENTRECORD_COUNT
	,LXORG_CODE
	,SYNC_STATUS
	,SYNC_DATE
	,REPLACE(newid(),'-','') CLOUD_BILL_NO
    ,CLOUD_PRINT_STATUS = 1
	,0 CLOUD_STATUS
	,'' CLOUD_ERROR
	,getdate() OPERATE_DATE
from REC_PRINT_TEAM 
where PRINT_TEAM_ID not in (select print_team_id from REC_PRINT_TEAM_CLOUD where CLOUD_STATUS != '2')";
                    // With no shift to copy the insert is skipped; the resync below still runs.
                    if (drTeam.Rows.Count > 0)
                        new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).ExecteNonQuerySql(uSql0);
                }
                // This check comes after the copy, so a caller it refuses may already have run the
                // insert above.
                if (Session["LXORG_KIND"] != null && Session["LXORG_KIND"].ToString() != "1")
                {
                    return Json(new { code = "-2001", rtnMsg = "经营性质代码只有是1（经营性）才有权限修改！" });
                }
                // If the organisation has no REC_CAOJIAO_MONEY row, Rows[0] on the next line
                // throws and the catch returns the logged error.
                var drcj = new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).GetDataTable($@"select top 1 * from REC_CAOJIAO_MONEY where ORG_CODE = '{EscapeSqlText(Session["ORG_CODE"].ToString())}'");

                var drss = new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).GetDataTable($@"select CODE_NAME from SYS_CODE where CODE_KIND = 'ROUTE_NO' and CODE_CODE = '{EscapeSqlText(drcj.Rows[0]["ROUTE_NO"].ToString())}' ");

                dynamic drsssj = null;
                if (drss.Rows.Count > 0)
                {
                    // Style 23 renders both dates as yyyy-mm-dd text, which the update below
                    // splices in.
                    drsssj = new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).QueryList($@"
select CONVERT(varchar(100),END_TIME,23) END_TIME,CONVERT(varchar(100),START_TIME,23) START_TIME,* from COACH_CROSS_BACK where LINE_NO = '{EscapeSqlText(drss.Rows[0]["CODE_NAME"].ToString())}'");
                }
                if (drsssj != null && drsssj.Count > 0)
                {
                    string endTime = EscapeSqlText(drsssj[0].END_TIME);
                    // A null END_TIME becomes the literal NULL, so ISNULL falls back to today's
                    // date and the span runs from START_TIME to today.
                    var uSql = $@"update REC_PRINT_TEAM SET SYNC_STATUS='0' where PRINT_TEAM_ID in( 
       select  PRINT_TEAM_ID from REC_PRINT_TEAM where ORG_CODE='{EscapeSqlText(Session["ORG_CODE"].ToString())}' and '{EscapeSqlText(drsssj[0].START_TIME)}'<=BILL_DATE and BILL_DATE<=ISNULL({(endTime == null ? "NULL" : "'" + endTime + "'")},CONVERT(VARCHAR(10),GETDATE(),120))  ) ";

                    new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).ExecteNonQuerySql(uSql);
                }
                else
                {
                    var orgCode = EscapeSqlText(Session["ORG_CODE"].ToString());
                    // Resets rows that are neither unsettled nor void and are dated on or before
                    // the latest day with a positive CJ_MONEY; with no such day the subquery
                    // yields NULL and no row is updated.
                    var uSql = $@"update REC_CAOJIAO_MONEY SET SYNC_STATUS='0'
where ORG_CODE='{orgCode}' and  CONVERT(varchar(100),LAST_UPDATE,23)<=
	(select top 1 CONVERT(varchar(100),LAST_UPDATE,23) LAST_UPDATE from REC_CAOJIAO_MONEY where ORG_CODE='{orgCode}'
and REC_CAOJIAO_MONEY.CJ_MONEY > 0.0 order by LAST_UPDATE desc)

and NONSETTLE_FLAG=0 AND VOID_FLAG=0";
                    new DBUtility.DbHelperSQL(PubConstant.ConnectionString, UserID).ExecteNonQuerySql(uSql);
                }
                return RedirectToAction("WLTClassTeam", "WLTClassTeam", new { MessageInfo = "同步成功！" });
            }
            catch (Exception ex)
            {
                return Content(LogError(ex));
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, for example a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
