/*
 * Two actions each record, in their own table, that a task was updated, storing the request's task
 * id and user account with the current server time. Each first checks Linkage and sends the caller
 * to the login page when it fails. It then joins seven string pieces into one INSERT and answers
 * SUCCESS when at least one row was written, otherwise FAIL.
 */
using System;
using System.Web.Mvc;
using Model;
using DBUtility;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        public ActionResult UpdateMustInput()
        {
            if (!Linkage())
            {
                return RedirectToAction(actionName: "V_Login", controllerName: "Login");
            }


            DbHelperSQL DB = new DbHelperSQL(Util.SqlConnString());
            string[] param839 = new string[7];
            param839[0] = "Insert into [dbo].[WLTUpdateMustInput] ([TaskId] ,[UpdateTime] ,[UserAccount]) Values('";
            // A missing TaskId becomes an empty string, and doubling each single quote keeps the
            // value inside its quoted SQL literal.
            param839[1] = (Request["TaskId"] ?? "").Replace("'", "''");
            param839[2] = "','";

            // This is the same array under another name, so the timestamp set in slot 3 is part of
            // the joined statement.
            string[] param840 = param839;
            DateTime now = DateTime.Now;
            param840[3] = now.ToString("yyyy-MM-dd HH:mm:ss");

            param839[4] = "','";
            param839[5] = (Request["UserAccount"] ?? "").Replace("'", "''");
            param839[6] = "')";

            if (DB.ExecuteSql(string.Concat(param839)) > 0)
            {                                        
                return Content("SUCCESS");
            }
            else
            {
                return Content("FAIL");
            }

        }



        /// <summary>
        /// This works like UpdateMustInput but writes to WLTUpdateModify.
        /// </summary>
        public ActionResult UpdateModify()
        {
            if (!Linkage())
            {
                return RedirectToAction(actionName: "V_Login", controllerName: "Login");
            }


            DbHelperSQL DB = new DbHelperSQL(Util.SqlConnString());
            string[] param841 = new string[7];
            param841[0] = "Insert into [dbo].[WLTUpdateModify] ([TaskId] ,[UpdateTime] ,[UserAccount]) Values('";
            param841[1] = (Request["TaskId"] ?? "").Replace("'", "''");
            param841[2] = "','";

            DateTime now = DateTime.Now;
            param841[3] = now.ToString("yyyy-MM-dd HH:mm:ss");

            param841[4] = "','";
            param841[5] = (Request["UserAccount"] ?? "").Replace("'", "''");
            param841[6] = "')";

            if (DB.ExecuteSql(string.Concat(param841)) > 0)
            {
                return Content("SUCCESS");
            }
            else
            {
                return Content("FAIL");
            }

        }
	}
}
