/*
 * Controller actions for assigning employees to customers and for reading visit plan rows from
 * XSHD_Plan. SetCustomerEmployee parses a JSON request body, joins the employee codes into one
 * marker-delimited string and passes it to WLTManageBll. LastThreeTimes and CusPlanList fill
 * ViewBag for their views. GetOverdueVisitList and GetCusPlanList return a page of rows plus a
 * total count as serialized JSON. The actions that catch exceptions return the message text
 * through Success, the same call used for normal results.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// 设置客户,员工
        /// </summary>
        /// <returns></returns>
        public ActionResult SetCustomerEmployee()
        {
            try
            {
                // The body is read in full as text, and JObject.Parse expects a JSON object with
                // CustomerCodes and an EmployeeCodes array.
                var reader = new StreamReader(Request.InputStream);
                var content = reader.ReadToEnd();
                var resultJson = JObject.Parse(content);
                var customerCodes = resultJson["CustomerCodes"].ToString();
                var employeeCodes = "";
                // Each code is prefixed with "&91#Enter;". Every code but the last is followed by
                // "&92#Enter;", and the last by "&91#Enter;". For codes A and B the result is
                // "&91#Enter;A&92#Enter;&91#Enter;B&91#Enter;". An element with no EmployeeCode
                // adds an empty value between its markers, and an empty array leaves the string
                // empty.
                for (int i = 0; i < resultJson["EmployeeCodes"].Count(); i++)
                {
                    var employeeCode = resultJson["EmployeeCodes"][i]["EmployeeCode"];
                    if (i == resultJson["EmployeeCodes"].Count() - 1)
                    {
                        employeeCodes = employeeCodes + "&91#Enter;" + (employeeCode == null ? null : employeeCode.ToString()) + "&91#Enter;";
                    }
                    else
                    {
                        employeeCodes = employeeCodes + "&91#Enter;" + (employeeCode == null ? null : employeeCode.ToString()) + "&92#Enter;";
                    }
                }
                var customerUpdateCount = new WLTManageBll(EnterpriseCode).UpdatePlanCustomer(customerCodes, employeeCodes, CurrentUser);
                // A positive update count means the assignment was saved. Zero returns the message
                // saying the customer is already in the marketing plan.
                if (customerUpdateCount > 0)
                {
                    return Success("修改成功");
                }
                return Success("该客户已在行销计划中,不可保存!");
            }
            catch (Exception ex)
            {
                // Errors come back through Success with only the exception message, so the caller
                // must read the text to tell failure from success.
                return Success(ex.Message);
            }
        }
        #region 计划外拜访页面

        /// <summary>
        /// 最近三次拜访
        /// </summary>
        /// <returns></returns>
        public ActionResult LastThreeTimes()
        {
            var excute = new GraspBaseData();
            var visitTimes = excute.GraspBaseDatas(CurrentUser, EnterpriseCode, GraspBaseDataEnum.CusPersonVisittimes,
                Request["cusPersonCode"]);
            // The visit count from GraspBaseDatas sets how many of the newest plan rows are
            // loaded, ordered by RelateDate descending.
            var topCount = Convert.ToInt32(visitTimes);
            // Doubling single quotes lets the value sit inside the quoted SQL literal below.
            var cusPersonCode = (Request["cusPersonCode"] ?? "").Replace("'", "''");
            var dt = DbHelperFactory.GetInstance().GetDbHelper(CurrentUser).Query(string.Format("select top {0} * from XSHD_Plan where EmployeeCode = '{1}' order by RelateDate desc", topCount, cusPersonCode)).Tables[0];
            ViewBag.LastThreeTimes = dt;
            string strHTML = "";
            foreach (DataRow item in dt.Rows)
            {
                string tempstr = "";
                // Each listed plan is queried again by its PlanCode. Its dates are joined with
                // commas, and the plan's group ends with ";". Plans with dates d1 and with d2, d3
                // give "d1,;d2,d3,;".
                var relatedates = DbHelperFactory.GetInstance().GetDbHelper(CurrentUser).Query(string.Format("select RelateDate from XSHD_Plan where PlanCode ='" + Convert.ToString(item["PlanCode"]).Replace("'", "''") + "'")).Tables[0];
                foreach (DataRow relatedate in relatedates.Rows)
                {
                    tempstr = tempstr + relatedate["RelateDate"].ToString() + ",";
                }
                strHTML = strHTML + tempstr + ";";
            }
            ViewBag.RelateDates = strHTML;

            return View();
        }
        #endregion

        #region 逾期行动
        public ActionResult GetOverdueVisitList(int page, int pagesize)
        {
            try
            {
                var total = 0;
                var dt = new WLTManageBll(EnterpriseCode).GetOverdueVisitDataTable(page, pagesize, ref total, CurrentUser);
                var result = new AjaxTableResult<object>();
                result.Table = dt;
                result.Total = total;
                result.SetResult(true);
                return Success(JsonConvert.SerializeObject(result));
            }
            catch (Exception ex)
            {
                return Success(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 今日安排
        /// </summary>
        /// <returns></returns>
        public ViewResult CusPlanList()
        {
            // EmployeeCode is set only when cusPersonCode is present and non-empty.
            if (!string.IsNullOrEmpty(Request["cusPersonCode"]))
            {
                ViewBag.EmployeeCode = Request["cusPersonCode"];
            }
            return View();
        }

        /// <summary>
        /// 已安排的客户列表
        /// </summary>
        /// <returns></returns>
        public ActionResult GetCusPlanList(int page, int pagesize)
        {
            var employeeCode = (Request["EmployeeCode"] ?? "").Replace("'", "''");
            // Rows are numbered by PlanCode and filtered to rownum greater than (page − 1) ×
            // pagesize, then TOP pagesize is taken. For page 2 and pagesize 10 this keeps rownum
            // above 10, giving up to 10 rows.
            var dt = DbHelperFactory.GetInstance().GetDbHelper(CurrentUser).Query(string.Format(
                "select top {0} * from (select row_number() over (order by PlanCode) as rownum, * from XSHD_Plan where EmployeeCode = '{1}') t where rownum > ({2} - 1) * {0}",
                pagesize, employeeCode, page)).Tables[0];
            var result = new AjaxTableResult<object>();
            result.Table = dt;
            // The total counts every plan row for the employee, not only the current page.
            result.Total = (int)DbHelperFactory.GetInstance().GetDbHelper(CurrentUser).GetSingle(string.Format(
                "select count(1) from XSHD_Plan where EmployeeCode = '{0}'", employeeCode));
            result.SetResult(true);
            return Success(JsonConvert.SerializeObject(result));
        }
    }
}
