/*
 * Serves the dispatch rate report and the loading-city charge settings. Two actions return a paged
 * dispatch-car rate table from BLLUserOrder.GetDispatchCarRate, filtered by a date range and user
 * id. One wraps the table in a DataTables-style envelope and the other uses
 * ComClass.GetJsonDataTable. Other actions read and update Dispatch_SetLoadCity rows and return
 * the bill body lookup for a bill id. Filters travel in Query_DispathBillSet fields whose names do
 * not match their contents, and exceptions are logged through Exception2Log, whose returned text
 * goes back to the caller.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using DBUtility;
using Model;
using static Model.Web_Query;
using Newtonsoft.Json;
using BLL;
using static EVTAVIA.Common;
using DBUtility.Common;
using System.Web.SessionState;
using System.Net.Http;
using System.Web.Http;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers
{
    public partial class WltDispatchController : BaseController
    {
        #region 恩施线路外雇车运费统计

        public ActionResult V_WltDispatchReport()
        {
            return View();
        }

        public ActionResult GetDispatchRate(int start, int length, int draw)
        {
            DataTablesReturn tableReturn = new DataTablesReturn();
            try
            {
                int totalCount = 0;
                Query_DispathBillSet bs = new Query_DispathBillSet();
                // The begin date goes in loadplacenowtextdata, the end date in loadplacenowtextflg
                // and the user id in loaddivertplacetwotextflg; GetDispatchRateList fills the same
                // fields the same way.
                bs.loadplacenowtextdata = Request.QueryString["dispatchDate_begin"];
                bs.loadplacenowtextflg = Request.QueryString["dispatchDate_end"];
                bs.loaddivertplacetwotextflg = Request.QueryString["userid"];
                // A negative length, such as -1, removes the page limit: for example, length -1
                // becomes int.MaxValue rows.
                int pageLength = length >= 0 ? length : int.MaxValue;
                // The data edition is built from the current user's EditionName, so each edition
                // may be queried differently.
                DataTable dtInfo = BLLUserOrder.GetDispatchCarRate(WEBEditionNameFactory.Create(CurrentUser.EditionName), start, pageLength, out totalCount, bs, LoginUserInfo);
                tableReturn.data = dtInfo;
                // Draw is echoed unchanged so the client can match this response to the request
                // that produced it.
                tableReturn.draw = draw;
                // Both counts are the same totalCount because the query reports only one count.
                tableReturn.recordsFiltered = totalCount;
                tableReturn.recordsTotal = totalCount;
                return Content(JsonConvert.SerializeObject(tableReturn));
            }
            catch (Exception e)
            {
                tableReturn.error = Exception2Log.AddExceptionLog(e);
                return Content(JsonConvert.SerializeObject(tableReturn));
            }
        }

        public ActionResult GetDispatchRateList(string dispatchDate_begin, string dispatchDate_end, string userid, int page, int pageSize)
        {
            DataTablesReturn tableReturn = new DataTablesReturn();
            try
            {
                int totalCount = 0;
                Query_DispathBillSet bs = new Query_DispathBillSet();
                bs.loadplacenowtextdata = dispatchDate_begin;
                bs.loadplacenowtextflg = dispatchDate_end;
                bs.loaddivertplacetwotextflg = userid;
                // Page and pageSize are passed as given, with no negative-size check, unlike
                // GetDispatchRate.
                DataTable dtInfo = BLLUserOrder.GetDispatchCarRate(WEBEditionNameFactory.Create(CurrentUser.EditionName), page, pageSize, out totalCount, bs, LoginUserInfo);
                return Content(JsonConvert.SerializeObject(ComClass.GetJsonDataTable(dtInfo, totalCount)));
            }
            catch (Exception e)
            {
                tableReturn.error = Exception2Log.AddExceptionLog(e);
                return Content(JsonConvert.SerializeObject(tableReturn));
            }
        }

        #endregion

        #region 日租金管理

        /// <summary>
        /// 获取装车城市收费类型
        /// </summary>
        public ActionResult GetBelratorCarLoadSourceBillType()
        {
            // A request without a logged-in user is redirected before any database access.
            if (UserInfo.GetUserInfo(this) == null)
                return RedirectToAction("Cancellation", "Login");
            try
            {
                string sqlstr = (@"select CALL_ID,CALL_CODE,CALL_REMARK,CreatDate,Creators,LastUpDate,LastUpdator,BILL_PER_RATE,BILL_BALANCE_TYPE_01,
                                                   BILL_CHANNEL_TYPE_01,SOURCE_BILL_TYPE_01,BILL_MILE_TYPE,IS_ADD_DIS,ADDTYPE,LOAD_DISTANCE,
                                                   LOAD_RATE,LOCK_REASONS,IF_USING,ADD_DAY,LOAD_CITY,Shipment_CITY from Dispatch_SetLoadCity");
                DbHelperSQL db = new DbHelperSQL(WltDispatchController.GetConnectionString(), LoginUserInfo);
                // Only the first result table is converted, and it holds every row of
                // Dispatch_SetLoadCity unfiltered.
                return Content(DataToJson.ReadDataTableToJson(db.Query(sqlstr).Tables[0]));
            }
            catch (Exception ex)
            {
                return Content(Exception2Log.AddExceptionLog(ex));
            }
        }

        /// <summary>
        /// 修改装车城市收费类型
        /// </summary>
        public ActionResult UpdateCarLoadSourceBillType()
        {
            if (UserInfo.GetUserInfo(this) == null)
                return RedirectToAction("Cancellation", "Login");
            try
            {
                DbHelperSQL db = new DbHelperSQL(WltDispatchController.GetConnectionString(), LoginUserInfo);
                // Each query-string value goes through ToSqlLiteral before being placed between
                // quotes. A missing parameter is null, which string.Concat writes as nothing,
                // giving an empty literal.
                string[] parameter = new string[] { "update Dispatch_SetLoadCity set BILL_PER_RATE='", ToSqlLiteral(Request.QueryString["BILL_PER_RATE"]), "',SOURCE_BILL_TYPE_01='", ToSqlLiteral(Request.QueryString["SOURCE_BILL_TYPE_01"]), "' where CALL_ID='", ToSqlLiteral(Request.QueryString["CALL_ID"]), "'" };
                // The affected-row count decides the message, so a CALL_ID matching no row returns
                // the failure text.
                if (db.ExecuteSql(string.Concat(parameter)) > 0)
                    return Content("操作成功!");
                return Content("操作失败！");
            }
            catch (Exception ex)
            {
                return Content(Exception2Log.AddExceptionLog(ex));
            }
        }

        private static string ToSqlLiteral(string value)
        {
            // Single quotes are doubled so the value stays inside one SQL string literal, e.g. a'b
            // becomes a''b; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 返回回单状态信息
        /// </summary>
        public String GetBelratorCarLoadBillBody(string billid)
        {
            ResponseData returnStr = new ResponseData();
            DataTable _outbody = new DataTable();
            if (UserInfo.GetUserInfo(this) == null)
            {
                // Passing false keeps the response open, so the method still returns and sends an
                // empty string.
                Response.Redirect(Url.Action("LoginOut", "Account"), false);
                return string.Empty;
            }
            try
            {
                DataTable dt = DispatchBillBodyBLL.QueryDispatchBillBodyExists(WEBEditionNameFactory.Create(CurrentUser.EditionName), billid, LoginUserInfo, out _outbody);
                returnStr.list = dt;
                // Total is fixed at 1 whatever the row count, while -1 in the catch block marks
                // failure.
                returnStr.total = 1;
                // The anonymous object serializes as two properties, returnStr and _outbody, which
                // QueryDispatchBillBodyExists fills through its out parameter.
                return JsonConvert.SerializeObject(new { returnStr, _outbody });
            }
            catch (Exception ex)
            {
                returnStr.total = -1;
                returnStr.rowsinfo = Exception2Log.AddExceptionLog(ex);
                return JsonConvert.SerializeObject(returnStr);
            }
        }
        #endregion
    }
}
