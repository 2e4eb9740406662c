/*
 * Serves a report page and its data as JSON. BossOneTable renders the view only when the inherited
 * Travel flag is true. GetData turns the selectDate request value into a start and end date
 * string, queries DB_BossReport.BossOneTable with them, and returns the resulting table as JSON
 * text.
 */
using System;
using System.Web;
using System.Web.Mvc;
using BLL;
using DBUtility.Common;
using Newtonsoft.Json;
using System.Data;

namespace EVTAVIA.Controllers
{
    public class BossController : BaseController
    {
        /// <summary>
        /// Shared by every GetData call on this controller instance to serialise the query result.
        /// </summary>
        DBUtility.Common.JsonHelper DataToJson = new DBUtility.Common.JsonHelper();
        public BossController()
        {



        }

        public ActionResult BossOneTable()
        {

            // When Travel is false, redirects to the CarCity action of the Index controller
            // instead of rendering the view.
            if (!this.Travel)
            {
                return RedirectToAction("CarCity", "Index");
            }
            return View();
        }



        public ActionResult GetData()
        {

            try
            {
                string selectDate = FuncPrintRePortPagesc.GetStringValue(this, "selectDate");

                string ConstractDateStart = "";
                string ConstractDateEnd = "";

                // With today as day D: "Today" gives D to D+1, "Yesterday" D-1 to D, "ThisWeek"
                // D-7 to D, and "ThisDay" D-30 to D. Any other value, including an empty or
                // missing one, gives the first of the current month to D.
                switch (selectDate)
                {

                    case "Today":
                        DateTime today = DateTime.Now;
                        today = today.AddDays(0);
                        ConstractDateStart = today.ToString("yyyy-MM-dd");
                        today = DateTime.Now;
                        today = today.AddDays(1);
                        ConstractDateEnd = today.ToString("yyyy-MM-dd");

                        break;
                    case "Yesterday":
                        today = DateTime.Now;
                        today = today.AddDays(-1);
                        ConstractDateStart = today.ToString("yyyy-MM-dd");
                        today = DateTime.Now;
                        ConstractDateEnd = today.ToString("yyyy-MM-dd");

                        break;
                    case "ThisWeek":
                        today = DateTime.Now;
                        today = today.AddDays(-7);
                        ConstractDateStart = today.ToString("yyyy-MM-dd");
                        today = DateTime.Now;
                        ConstractDateEnd = today.ToString("yyyy-MM-dd");

                        break;
                    case "ThisDay":
                        today = DateTime.Now;
                        today = today.AddDays(-30);
                        ConstractDateStart = today.ToString("yyyy-MM-dd");
                        today = DateTime.Now;
                        ConstractDateEnd = today.ToString("yyyy-MM-dd");

                        break;
                    default:
                        today = DateTime.Now;
                        // The format writes the current year and month with a literal day of 01.
                        ConstractDateStart = today.ToString("yyyy-MM-01");
                        today = DateTime.Now;
                        ConstractDateEnd = today.ToString("yyyy-MM-dd");
                        break;
                }

                // The date range, the current user's SaleOrganizeID, the txtFullName and
                // selectAppType request values, and Travel are passed to the query.
                System.Data.DataTable table = DB_BossReport.BossOneTable(this.getCurUser().SaleOrganizeID, ConstractDateStart, ConstractDateEnd, FuncPrintRePortPagesc.GetStringValue(this, "txtFullName"), FuncPrintRePortPagesc.GetStringValue(this, "selectAppType"), Travel);

                return Content(DataToJson.DataTableToJson(table));
            }
            catch (Exception ex)
            {
                // Any failure in parsing, querying or serialising is returned as ordinary content
                // built by Erroy.
                return Content(Erroy(ex));
            }

        }


    }
}
