/*
 * Controller actions for a group's user rights and for automatic check-in. One action writes a
 * group's new rights through SQL text it builds itself. The others read, save, page through and
 * delete check-in settings and people, using AutoCheckInBLL or direct database helper queries.
 * Each action creates its own helpers from ConnectionString, shares no state with the others, and
 * returns plain text, a view or serialized table data. Every action catches any exception and
 * sends back its text instead of failing the request.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using Model;
using BLL;
using System.Web.UI;
using System.Data.SqlClient;
using Singletons;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        #region 成员权限
        /// <summary>
        /// Both Newpros and GroupID must be present and non-empty, or the action returns a fixed
        /// message and never touches the database.
        /// </summary>
        public ActionResult UpdateUserLimitWithGroupID()
        {
            try
            {

                string strNewUserLimit = "";
                string strGroupID = "";
                string strCurrentUserLimit = "";
                if (!string.IsNullOrEmpty(Request["Newpros"]) && !string.IsNullOrEmpty(Request["GroupID"]))
                {
                    // Single quotes are doubled so the values can sit inside the quoted literals
                    // of the SQL text built below.
                    strNewUserLimit = Request["Newpros"].Replace("'", "''");
                    strGroupID = Request["GroupID"].Replace("'", "''");

                    strCurrentUserLimit = string.Empty;

                    // The command is built in two passes; the second array starts with the first
                    // pass's result, so its pieces are appended after it.
                    string[] apss = { strCurrentUserLimit, StringTable.Get(659789), strGroupID, StringTable.Get(660249), DateTime.Now.ToString("yyyy-MM-dd"), StringTable.Get(660587), strNewUserLimit, "|" };
                    strCurrentUserLimit = string.Concat(apss);

                    string[] apJ = { strCurrentUserLimit, StringTable.Get(660684), strNewUserLimit, StringTable.Get(660765), strGroupID, StringTable.Get(660800) };
                    strCurrentUserLimit = string.Concat(apJ);

                    // Only a positive affected-row count is reported as success; zero rows gives
                    // the other message.
                    if (DBCommon.CreateHelper(DBCommon.DefaultDbType, ConnectionString).ExecuteNonQuery(strCurrentUserLimit) > 0)
                    {

                        return Content(StringTable.Get(504234));
                    }
                    else
                    {
                        return Content(StringTable.Get(504243));
                    }
                }
                else
                {

                    return Content(StringTable.Get(273271));
                }

            }
            catch (Exception ex)
            {
                // Unlike the other actions, this one returns the full exception text, not just its
                // message.
                return Content(ex.ToString());
            }
        }
        public ActionResult AutoCheckIn()
        {
            try
            {
                // Three separate queries each feed ViewData only when they return at least one
                // row, and only that first row is read.
                DataTable dataTable = new AutoCheckInBLL(CurrentUser).GetDataTableWithUserName(ConnectionString);
                DataTable dataTable2 = new AutoCheckInBLL(CurrentUser).GetPersonTableWithUserName(ConnectionString);
                DataTable dataTable3 = new AutoCheckInBLL(CurrentUser).GetDataWithUserName(ConnectionString);

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    ViewData["自动查数"] = dataTable.Rows[0]["CountNum"];
                }
                if (dataTable2 != null && dataTable2.Rows.Count > 0)
                {
                    ViewData[StringTable.Get(83766)] = dataTable2.Rows[0][StringTable.Get(83766)];
                }
                if (dataTable3 != null && dataTable3.Rows.Count > 0)
                {
                    ViewData[StringTable.Get(660901)] = dataTable3.Rows[0][StringTable.Get(660928)];
                    ViewData[StringTable.Get(660955)] = dataTable3.Rows[0][StringTable.Get(660978)];
                }

            }
            catch (Exception ex)
            {
                // Any failure returns the message as plain content instead of rendering the view.
                return Content(ex.Message);
            }
            return View();
        }
        public ActionResult SaveAutoCheckInSetting()
        {
            try
            {
                // A missing weekNum field makes Replace throw, so the catch below returns that
                // error message.
                string weekNum = Request.Form["weekNum"].Replace(StringTable.Get(661012), "").Replace(StringTable.Get(50633), StringTable.Get(50600));
                // The cleaned weekNum goes to UpdateSetting together with two other form fields,
                // and the result is treated as an affected-row count.
                int dataTable = new AutoCheckInBLL(CurrentUser).UpdateSetting(Request.Form[StringTable.Get(128918)], Request.Form[StringTable.Get(128937)], weekNum, ConnectionString);
                if (dataTable > 0)
                {

                    return Content(StringTable.Get(118636));
                }
                else
                {

                    return Content(StringTable.Get(118647));
                }

            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }

        public ActionResult GetAutoCheckInPersonList(int pagesize, int page)
        {
            try
            {
                // pagesize and page fill the {0} and {1} slots of the stored query format, in that
                // order.
                DataTable dataTable = DBCommon.CreateHelper(DBCommon.DefaultDbType, ConnectionString).Query(string.Format(StringTable.Get(661031), pagesize, page)).Tables[0];
                AjaxTableResult<object> ajaxTableResult = Utils.GetAjaxTableResult<object>();
                ajaxTableResult.Data = dataTable;
                // The total count comes from a separate scalar query and is cast straight to int,
                // so a non-int result throws and is reported by the catch.
                ajaxTableResult.Count = (int)DBCommon.CreateHelper(DBCommon.DefaultDbType, ConnectionString).ExecuteScalar(string.Format(StringTable.Get(662573), new object[0]));
                ajaxTableResult.Success = true;
                return Content(Utils.GetAjaxTableResultSerializeObject(ajaxTableResult));

            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }

        public ActionResult DeleteCheckInPerson()
        {
            try
            {
                // DeletePerson gets a field name and its value from the form, and a result above
                // zero means at least one person was removed.
                if (new AutoCheckInBLL(CurrentUser).DeletePerson(Request.Form["WriteBackName"], Request.Form["WriteBackNameValue"], ConnectionString) > 0)
                {

                    return Content(StringTable.Get(119370));
                }
                else
                {

                    return Content(StringTable.Get(116410));
                }

            }
            catch (Exception ex)
            {
                return Content(ex.Message);
            }
        }
        #endregion 简易人员管理
    }
}
