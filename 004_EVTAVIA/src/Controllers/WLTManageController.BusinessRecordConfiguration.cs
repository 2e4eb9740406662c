/*
 * Builds the business record configuration page and passes everything to the view through ViewBag.
 * It loads the company's package configuration rows, picks out one display value per type code,
 * and rewrites some coded values into readable labels inside the table itself. A second query over
 * team management rows supplies the tab label. Both queries are scoped to the current user through
 * the controller's company, relation, group and user name helpers.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Runtime.Serialization.Json;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// The view is rendered with no model and reads everything from ViewBag, so each key set
        /// below is part of its contract with the view; renaming a key makes the view see null for
        /// it.
        /// </summary>
        public ActionResult BusinessRecordConfiguration()
        {
            // Default tab label, kept when the team list is too short to supply one.
            string Business = "机房评价";
            // Requests page 1 with a page size of 10000 and all columns; the loop below relies on
            // the TypCode, Name and RowEmt columns.
            DataTable dt = bll.DataQuery(GetCompanyID(), UserInfo.RelationId.ToString(), GetCompanyGroupList(), UserInfo.UserName, "Package_ConfigureQuery", "*", "", false, 1, 10000);
            // Distinct team rows with Status 0 or 1, filtered by the same user scope and sorted by
            // Sort descending, so the label picked below depends on that sort order.
            DataTable dtconf = Public.Public.DataTableOrderByColumn(Public.Public.SelectDistinctChinaCountOrder("TeamManagement", "ID", "Name", "(Status=0 or Status=1)", bll.GetWhereInfo(GetCompanyID(), UserInfo.RelationId.ToString(), GetCompanyGroupList(), UserInfo.UserName), ""), "Sort desc");
            // Index 21 is the 22nd row, so at least 22 rows are needed; with 21 or fewer the
            // default label stays.
            if (dtconf.Rows.Count > 21)
            {
                Business = dtconf.Rows[21]["Name"].ToString();//业绩页面下的选项卡名称
            }

            string Rete = "";
            string OptionYD = "";
            string OptionZXS = "";
            string OptionJBPJ1 = "";
            string OptionJBPJ2 = "";
            string OptionHFKLL = "";
            string OptionYL = "";
            string OptionFJL = "";
            string OptionHFKSD = "";
            string OptionSFKLL = "";
            string OptionSFKSD = "";
            string OptionYDZ = "";
            string OptionHFKWD = "";
            string OptionSFKWD = "";
            string OptionYDL = "";
            string OptionKXYD = "";
            // Each row is tested against every code rather than stopping at the first match; when
            // several rows share a TypCode, the last one read wins.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["TypCode"].ToString() == "YL")
                {
                    OptionYL = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "YD")
                {
                    OptionYD = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "FJL")
                {
                    OptionFJL = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "ZXS")
                {
                    // Only the exact strings "10" and "20" are mapped; any other value passes
                    // through unchanged. The rewrite is made in the table row, so ViewBag.dt shows
                    // the label too.
                    if (dt.Rows[i]["Name"].ToString() == "10")
                    {
                        dt.Rows[i]["Name"] = "按天";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "20")
                    {
                        dt.Rows[i]["Name"] = "按月";
                    }
                    OptionZXS = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "KXYD")
                {
                    // The comparison is case-sensitive, so "True" or "False" stay as they are.
                    if (dt.Rows[i]["Name"].ToString() == "true")
                    {
                        dt.Rows[i]["Name"] = "是";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "false")
                    {
                        dt.Rows[i]["Name"] = "否";
                    }
                    OptionKXYD = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "JBPJ1")
                {
                    OptionJBPJ1 = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "JBPJ2")
                {
                    OptionJBPJ2 = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "HFKLL")
                {
                    OptionHFKLL = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "HFKSD")
                {
                    // HFKSD and SFKLL share the same 0/1/2 mapping, while SFKSD below uses -1, 3
                    // and 4.
                    if (dt.Rows[i]["Name"].ToString() == "0")
                    {
                        dt.Rows[i]["Name"] = "未处理";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "1")
                    {
                        dt.Rows[i]["Name"] = "处理中";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "2")
                    {
                        dt.Rows[i]["Name"] = "已处理";
                    }
                    OptionHFKSD = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "SFKLL")
                {
                    if (dt.Rows[i]["Name"].ToString() == "0")
                    {
                        dt.Rows[i]["Name"] = "未处理";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "1")
                    {
                        dt.Rows[i]["Name"] = "处理中";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "2")
                    {
                        dt.Rows[i]["Name"] = "已处理";
                    }
                    OptionSFKLL = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "SFKSD")
                {
                    if (dt.Rows[i]["Name"].ToString() == "-1")
                    {
                        dt.Rows[i]["Name"] = "已作废";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "3")
                    {
                        dt.Rows[i]["Name"] = "处理中";
                    }
                    if (dt.Rows[i]["Name"].ToString() == "4")
                    {
                        dt.Rows[i]["Name"] = "已关闭";
                    }
                    OptionSFKSD = dt.Rows[i]["Name"].ToString();
                }
                // YXQLL labels are rewritten only in the table; no separate value is stored, so
                // the view sees them only through ViewBag.dt.
                if (dt.Rows[i]["TypCode"].ToString() == "YXQLL")
                {
                    if (dt.Rows[i]["Name"].ToString() == "A")
                    {
                        dt.Rows[i]["Name"] = "A类";
                    }
                    else if (dt.Rows[i]["Name"].ToString() == "B")
                    {
                        dt.Rows[i]["Name"] = "B类";
                    }
                    else if (dt.Rows[i]["Name"].ToString() == "C")
                    {
                        dt.Rows[i]["Name"] = "C类";
                    }
                }
                if (dt.Rows[i]["TypCode"].ToString() == "YDZ")
                {
                    // An unmatched letter, such as a lowercase "h", is kept as is and becomes the
                    // YDZ value unchanged.
                    if (dt.Rows[i]["Name"].ToString() == "H")
                    {
                        dt.Rows[i]["Name"] = "高";
                    }
                    else if (dt.Rows[i]["Name"].ToString() == "M")
                    {
                        dt.Rows[i]["Name"] = "中";
                    }
                    else if (dt.Rows[i]["Name"].ToString() == "L")
                    {
                        dt.Rows[i]["Name"] = "低";
                    }
                    OptionYDZ = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "HFKWD")
                {
                    OptionHFKWD = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "SFKWD")
                {
                    OptionSFKWD = dt.Rows[i]["Name"].ToString();
                }
                if (dt.Rows[i]["TypCode"].ToString() == "YDL")
                {
                    OptionYDL = dt.Rows[i]["Name"].ToString();
                }
                // SFKWD is matched a second time to read RowEmt instead of Name; ViewBag.SFKWD
                // takes the last matching row's value, even when it is empty, unlike the Option
                // keys below.
                if (dt.Rows[i]["TypCode"].ToString() == "SFKWD")
                {
                    ViewBag.SFKWD = dt.Rows[i]["RowEmt"].ToString();
                }
            }

            // The three Rete keys are always set, so the view gets empty strings unless a comma
            // list of at least three parts fills them.
            ViewBag.Rete1 = "";
            ViewBag.Rete2 = "";
            ViewBag.Rete3 = "";
            if (!string.IsNullOrEmpty(OptionYL))
            {
                // YL needs at least two comma-separated parts: "x,y" gives StartTime "x" and
                // EndTime "y", extra parts are ignored, and a single part sets neither key.
                string[] times = OptionYL.Split(new char[] { ',' });
                for (int k = 0; k < times.Length; k++)
                {
                    if (times.Length > 1)
                    {
                        if (k == 0)
                        {
                            ViewBag.StartTime = times[0];
                        }
                        if (k == 1)
                        {
                            ViewBag.EndTime = times[1];
                        }
                    }
                }
            }
            if (!string.IsNullOrEmpty(Rete))
            {
                string[] retes = Rete.Split(new char[] { ',' });
                for (int k = 0; k < retes.Length; k++)
                {
                    if (retes.Length > 2)
                    {
                        if (k == 0)
                        {
                            ViewBag.Rete1 = retes[0];
                        }
                        if (k == 1)
                        {
                            ViewBag.Rete2 = retes[1];
                        }
                        if (k == 2)
                        {
                            ViewBag.Rete3 = retes[2];
                        }
                    }
                }
            }
            // Each option is copied only when it is non-empty, so a missing or empty value leaves
            // its ViewBag key unset and it reads as null in the view rather than as "".
            if (!string.IsNullOrEmpty(OptionYD))
            {
                ViewBag.OptionYD = OptionYD;
            }
            if (!string.IsNullOrEmpty(OptionZXS))
            {
                ViewBag.OptionZXS = OptionZXS;
            }
            if (!string.IsNullOrEmpty(OptionJBPJ1))
            {
                ViewBag.OptionJBPJ1 = OptionJBPJ1;
            }
            if (!string.IsNullOrEmpty(OptionJBPJ2))
            {
                ViewBag.OptionJBPJ2 = OptionJBPJ2;
            }
            if (!string.IsNullOrEmpty(OptionHFKLL))
            {
                ViewBag.OptionHFKLL = OptionHFKLL;
            }
            if (!string.IsNullOrEmpty(OptionFJL))
            {
                ViewBag.OptionFJL = OptionFJL;
            }
            // Several keys drop the Option prefix (HFKSD, SFKLL, SFKSD, YDZ, YDL), so the view
            // must use these exact names.
            if (!string.IsNullOrEmpty(OptionHFKSD))
            {
                ViewBag.HFKSD = OptionHFKSD;
            }
            if (!string.IsNullOrEmpty(OptionSFKLL))
            {
                ViewBag.SFKLL = OptionSFKLL;
            }
            // Business is empty only when the chosen team row has an empty name.
            if (!string.IsNullOrEmpty(Business))
            {
                ViewBag.Business = Business;
            }
            if (!string.IsNullOrEmpty(OptionSFKSD))
            {
                ViewBag.SFKSD = OptionSFKSD;
            }
            if (!string.IsNullOrEmpty(OptionYDZ))
            {
                ViewBag.YDZ = OptionYDZ;
            }
            if (!string.IsNullOrEmpty(OptionHFKWD))
            {
                ViewBag.OptionHFKWD = OptionHFKWD;
            }
            if (!string.IsNullOrEmpty(OptionSFKWD))
            {
                // Spaces are stripped, so "a b" becomes "ab"; the ViewBag.SFKWD value taken from
                // RowEmt is left untouched.
                ViewBag.OptionSFKWD = OptionSFKWD.Replace(" ", "");
            }
            if (!string.IsNullOrEmpty(OptionYDL))
            {
                ViewBag.YDL = OptionYDL;
            }
            // The table passed here includes the label rewrites made in the loop, not the raw
            // query values.
            ViewBag.dt = dt;
            ViewBag.UserID = GetUserID();
            ViewBag.CompanyName = Public.Public.GetCompanyName(GetCompanyID());
            // "1" only when the company ID's first character is "0" and the user is an admin,
            // otherwise "0"; the value is a string, not a bool.
            ViewBag.IsAdmin = (GetCompanyID().Substring(0, 1) == "0" && IsAdmin()) ? "1" : "0";
            return View();
        }
    }
}
