/*
 * Controller actions that answer with JSON-serialized ResponseData about task schedules,
 * redirecting to login when the cookie user id is empty. GetTaskScheduleYear runs a stored
 * procedure for one school-year type and user and also reports the highest stored school year.
 * UpdateTaskState sets one schedule's state, handler and handling date. Any exception is caught
 * and returned as code 1 with the exception text.
 */
using System;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public partial class TaskScheduleController : BaseController
    {
        //
        // GET: /TaskSchedule/
        public ActionResult GetTaskScheduleYear()
        {
            // The login check comes before any request parsing or database work, so an anonymous
            // call gets a redirect instead of JSON.
            if (string.IsNullOrEmpty(GetCookieUserId()))
            {
                return RedirectToAction("V_Login", "Login");
            }
            ResponseData r = new ResponseData();
            try
            {
                // Convert.ToInt32 turns a missing parameter (null) into 0, while non-numeric text
                // throws FormatException and lands in the catch block.
                int userId = Convert.ToInt32(Request["userId"]);
                int schoolYearType = Convert.ToInt32(Request["schoolYearType"]);
                DBUtility.DbHelperSQL sql = new DBUtility.DbHelperSQL(BaseMethod.GetConnectionString(), GetUserName());
                string[] strArr;
                int yearNum;

                // Builds e.g. "exec P_TaskScheduleYear 2,15 " for type 2 and user 15, so the
                // procedure receives the type first and the user id second.
                strArr = new string[5];
                strArr[0] = "exec P_TaskScheduleYear ";
                strArr[1] = schoolYearType.ToString();
                strArr[2] = ",";
                strArr[3] = userId.ToString();
                strArr[4] = " ";
                System.Data.DataTable dt = sql.Query(string.Concat(strArr)).Tables[0];
                // IsNull makes an empty table yield 0, so count holds the largest school year
                // rather than a row count.
                yearNum = Convert.ToInt32(new DBUtility.DbHelperSQL(BaseMethod.GetConnectionString(), GetUserName()).Query("select IsNull(Max(TaskSchoolYear),0) from TaskSchedule").Tables[0].Rows[0][0]);
                r.data = dt;
                r.code = 0;
                r.count = yearNum;
                return Content(JsonConvert.SerializeObject(r));
            }
            catch (Exception e)
            {
                r.code = 1;
                r.msg = e.ToString();
                return Content(JsonConvert.SerializeObject(r));
            }
        }

        /// <summary>
        /// 更改任务进度
        /// </summary>
        /// <returns></returns>
        public ActionResult UpdateTaskState()
        {
            if (string.IsNullOrEmpty(GetCookieUserId()))
            {
                return RedirectToAction("V_Login", "Login");
            }
            ResponseData r = new ResponseData();
            try
            {
                //TaskScheduleID,TaskState
                string taskScheduleId = Request["taskScheduleId"];
                string taskId = Request["taskId"];
                DBUtility.DbHelperSQL sql = new DBUtility.DbHelperSQL(BaseMethod.GetConnectionString(), GetUserName());
                // int.Parse throws on a null or non-numeric value, giving code 1. Success requires
                // at least one affected row, so an unknown schedule id reports failure, and
                // HandleDate stores only the server's current day.
                if (sql.ExecuteSql("update TaskSchedule set TaskState=" + int.Parse(taskId).ToString() + ",HandleMan = " + GetUserId() + ",HandleDate = '" + DateTime.Now.ToString("yyyy-MM-dd") + "' where TaskScheduleID=" + int.Parse(taskScheduleId).ToString() + "") > 0)
                {
                    r.code = 0;
                    r.msg = "任务进度更改";
                }
                else
                {
                    r.code = 1;
                    r.msg = "更改失败";
                }
                return Content(JsonConvert.SerializeObject(r));
            }
            catch (Exception e)
            {
                r.code = 1;
                r.msg = e.ToString();
                return Content(JsonConvert.SerializeObject(r));
            }
        }
    }
}
