/*
 * Part of the controller that handles attendance setup: saving and deleting holiday entries,
 * showing an attendance map and updating the company's coordinates. Each write action reads the
 * user name and company code from the session, passes them to an engine call and turns a positive
 * row count or true result into Success, and anything else into Error. Holiday saves first map the
 * date to a weekday label with Week and use it in a duplicate check.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Web.UI;
using System.Web.Hosting;
using System.Web.SessionState;
using System.Net.NetworkInformation;
using Quartz.Impl;
using Quartz;
using System.Data.SqlTypes;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //
        // GET: /WLTManage/

       #region 节假日配置保存

        public ActionResult SaveHoliday(string date, string type, string zq)
        {
            try
            {
                // Week runs before the type is checked, so an unparseable date throws here and
                // comes back as Error with the exception message.
                var dayweek = Week(date);
                //法定节假日
                if (type == "1")
                {
                    //在排班里添加相应的配置
                    if (HolidayEngine.CheckHoliday(zq, dayweek))
                    {
                        // Type "1" saves only when CheckHoliday returns true, and otherwise
                        // reports the date as already added.
                        if (HolidayEngine.SaveSchedTwo(SessionCookieHelper.GetOfSession(this, "UserName").ToString(), date, type, SessionCookieHelper.GetOfSession(this, "CompanyCode").ToString()) > 0)
                            return Success("操作成功！");
                        return Error("操作失败！请检查是否登陆有效！");
                    }
                    return Alert("当前日期已经添加！");
                }
                //调休日
                if (type == "2")
                {
                    // Type "2" reads CheckHoliday the other way round: a true result means the
                    // date already exists, and only false leads to a save.
                    if (HolidayEngine.CheckHoliday(zq, dayweek))
                        return Alert("当前日期已经添加！");
                    else if (HolidayEngine.SaveSchedTwo(SessionCookieHelper.GetOfSession(this, "UserName").ToString(), date, type, SessionCookieHelper.GetOfSession(this, "CompanyCode").ToString()) > 0)
                        return Success("操作成功！");
                    return Error("操作失败！请检查是否登陆有效！");
                }
                // Any type other than "1" or "2" is rejected without touching the data.
                return Error("操作失败！请检查是否登陆有效！");
            }
            catch (Exception ex)
            { return Error(ex.Message); }
        }

        #endregion
        #region 获取星期几
        public string Week(string days)
        {
            string[] Week = new string[7];
            Week[0] = "周日";
            Week[1] = "星期一";
            Week[2] = "星期二";
            Week[3] = "星期三";
            Week[4] = "星期四";
            Week[5] = "星期五";
            Week[6] = "星期六";
            string[] arr = Week;
            // GetHashCode on the DayOfWeek enum yields its integer value (Sunday 0 to Saturday 6),
            // so a Wednesday gives index 3 and "星期三".
            return arr[Convert.ToDateTime(days).DayOfWeek.GetHashCode()].ToString();
        }
        #endregion

        
        #region 删除指定的配置
        public ActionResult DelHolidayData(string Num)
        {
 
            try
            {
                // A positive affected-row count from the delete, scoped to the session user and
                // company, counts as success.
                if (HolidayEngine.DeleteSched(SessionCookieHelper.GetOfSession(this, "UserName").ToString(), Num, SessionCookieHelper.GetOfSession(this, "CompanyCode").ToString()) > 0)
                {
                    return Success("操作成功！");
                    
                }
                return Error("操作失败！请检查是否登陆有效！");

            }
            catch (Exception ex)
            { return Error(ex.Message); }
        }
        #endregion

        #region 打开考勤地图
        public ActionResult KQShowMap()
        {

            // The view is returned in both branches; only the else branch fills
            // ViewBag.longitudelatitude with the company's coordinates as JSON.
            if (SessionCookieHelper.GetOfSession(this, "CompanyCode") == null && SessionCookieHelper.GetOfSession(this, "KaoQin") != "true")
            {
            }
            else
            {
                ViewBag.longitudelatitude = DataTableHelp.DataTableToJSON(QiYeEngine.GetWLT_QiYe_longitudelatitudeString(SessionCookieHelper.GetOfSession(this, "CompanyCode").ToString()));


            }
            return View();
        }
        #endregion

        #region 更新经度纬度
        public ActionResult UpdateLatitudeLongitude(string ulongitude)
        {
            // Convert.ToInt16 turns true into 1, so a null or empty value is rejected before any
            // update.
            if (Convert.ToInt16(string.IsNullOrEmpty(ulongitude)) == 1)
                return Error(ConstHelper.CONSTUpdate);
            if (QiYeEngine.UpdateWLT_QiYe_ulongitude(SessionCookieHelper.GetOfSession(this, "CompanyCode").ToString(), ulongitude))
                return Success(ConstHelper.CONSTUpdateSuccess);
            return Error(ConstHelper.CONSTUpdateFail);
        }
        #endregion

        
        #region 网务通考勤组设置
        public ActionResult AttendanceGroupSetting()
        {
            return View();
        }
        #endregion

    }
}
