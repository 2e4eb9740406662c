/*
 * Builds the field service configuration page from company-specific classification rows and device
 * unit rows. Five classification IDs are picked out of the first table into ViewBag settings, and
 * the unit names become a JSON-style option array. Some labels in the classification table are
 * rewritten in place to friendlier English before the table goes to the view, along with the field
 * service data, the admin flag and the user name.
 */
using Quartz;
using Quartz.Impl;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        //
        // GET: /WLTManage/
        /// <summary>
        /// 现场服务配置
        /// </summary>
        /// <returns></returns>
        public ActionResult FieldServiceConfiguration()
        {
            DataTable Table = OMS.BLL.Util.GetDeviceClassificationData(this.LoginUser.CompanyID, this.CustomMemberID, "577802", this.LoginUser);
            DataTable Table1 = OMS.BLL.Util.GetDeviceUnitData(this.LoginUser.CompanyID, this.CustomMemberID);
            string duration = "";
            string unitOptions = "[";
            string content = "";
            string phone = "";
            string cycle = "";
            string range = "";
            // Every row is checked against each ID. If an ID occurs in several rows, the last one
            // wins, and an ID that never appears leaves its variable empty.
            for (int i = 0; i < Table.Rows.Count; i = i + 1)
            {
                if (Convert.ToString(Table.Rows[i]["ClassifyID"]) == "161807")
                {
                    range = Convert.ToString(Table.Rows[i]["LangText"]);
                }
                if (Convert.ToString(Table.Rows[i]["ClassifyID"]) == "161800")
                {
                    // The label is overwritten in the DataTable itself, so ConfigTable passed to
                    // the view also shows "Every day", "Every week" or "Every month", not only
                    // cycle. Any other value passes through unchanged.
                    if (Convert.ToString(Table.Rows[i]["LangText"]) == "Daily")
                    {
                        Table.Rows[i]["LangText"] = "Every day";
                    }
                    if (Convert.ToString(Table.Rows[i]["LangText"]) == "Weekly")
                    {
                        Table.Rows[i]["LangText"] = "Every week";
                    }
                    if (Convert.ToString(Table.Rows[i]["LangText"]) == "Monthly")
                    {
                        Table.Rows[i]["LangText"] = "Every month";
                    }
                    cycle = Convert.ToString(Table.Rows[i]["LangText"]);
                }
                if (Convert.ToString(Table.Rows[i]["ClassifyID"]) == "65878")
                {
                    phone = Convert.ToString(Table.Rows[i]["LangText"]);
                }
                if (Convert.ToString(Table.Rows[i]["ClassifyID"]) == "161773")
                {
                    // This is the same in-place rewrite for duration units, so "Hour" becomes
                    // "Hours" and "Minute" becomes "Minutes" in both duration and the table.
                    if (Convert.ToString(Table.Rows[i]["LangText"]) == "Hour")
                    {
                        Table.Rows[i]["LangText"] = "Hours";
                    }
                    if (Convert.ToString(Table.Rows[i]["LangText"]) == "Minute")
                    {
                        Table.Rows[i]["LangText"] = "Minutes";
                    }
                    duration = Convert.ToString(Table.Rows[i]["LangText"]);
                }
                if (Convert.ToString(Table.Rows[i]["ClassifyID"]) == "169346")
                {
                    content = Convert.ToString(Table.Rows[i]["LangText"]);
                }
            }
            for (int i = 0; i < Table1.Rows.Count; i = i + 1)
            {
                // The last row gets no trailing comma, which keeps the array well-formed. Two
                // units "kg" and "m" give [{"id":"kg","text":"kg"},{"id":"m","text":"m"}], and an
                // empty table gives "[]". Name serves as both id and text.
                if (i == Table1.Rows.Count - 1)
                {
                    unitOptions = string.Concat(new string[] { unitOptions, "{\"id\":\"", Convert.ToString(Table1.Rows[i]["Name"]), "\",\"text\":\"", Convert.ToString(Table1.Rows[i]["Name"]), "\"}" });
                }
                else
                {
                    unitOptions = string.Concat(new string[] { unitOptions, "{\"id\":\"", Convert.ToString(Table1.Rows[i]["Name"]), "\",\"text\":\"", Convert.ToString(Table1.Rows[i]["Name"]), "\"}," });
                }
            }
            unitOptions = unitOptions + "]";
            // These three option entries are always reset to empty strings, whatever the tables
            // contain.
            ViewBag.Option1 = "";
            ViewBag.Option2 = "";
            ViewBag.Option3 = "";
            if (string.IsNullOrEmpty(range) == false)
            {
                // The value is split on commas. RangeStart and RangeEnd are set only when there
                // are at least two parts: "8,18" gives 8 and 18, a lone "8" sets neither, and any
                // parts after the second are ignored.
                string[] parts = range.Split(new char[] { ',' });
                for (int k = 0; k < parts.Length; k++)
                {
                    if (parts.Length > 1)
                    {
                        if (k == 0)
                        {
                            ViewBag.RangeStart = parts[0];
                        }
                        if (k == 1)
                        {
                            ViewBag.RangeEnd = parts[1];
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(unitOptions) == false)
            {
                ViewBag.UnitOptions = unitOptions;
            }
            // Each setting is placed in ViewBag only when it is non-empty, so the view must cope
            // with these entries being absent.
            if (string.IsNullOrEmpty(content) == false)
            {
                ViewBag.ServiceContent = content;
            }
            if (string.IsNullOrEmpty(cycle) == false)
            {
                ViewBag.ServiceCycle = cycle;
            }
            if (string.IsNullOrEmpty(phone) == false)
            {
                ViewBag.ServicePhone = phone;
            }
            if (string.IsNullOrEmpty(duration) == false)
            {
                ViewBag.ServiceDuration = duration;
            }
            ViewBag.ServiceData = OMS.BLL.Util.GetFieldServiceData(this.LoginUser.CompanyID, this.CustomMemberID);
            ViewBag.ConfigTable = Table;
            ViewBag.IsAdmin = this.IsAdmin();
            ViewBag.UserName = this.LoginUser.UserName;
            return View();
        }
    }
}
