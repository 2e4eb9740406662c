/*
 * Builds the global configuration page from the global setting rows, read once for the current
 * user. It picks out a few settings by SEGMENTCODE and rewrites three switch-style values in the
 * table itself into display text. It then puts the parsed values into ViewBag, splitting two
 * comma-separated settings into a main code plus options. Org codes are looked up through
 * SU_OrgBLL so the view can show names, and the modified DataTable goes to the view as the full
 * list.
 */
using BLL;
using DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
	public partial class WLTManageController : BaseController
	{
		public ActionResult GlobalConfiguration()
		{
			DataTable dataTable = new WLT_SysGlobalSettingBLL(base.CurrentUser.UserID).Detail(false);
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			string text4 = string.Empty;
			string text5 = string.Empty;
			string text6 = string.Empty;
			string input = string.Empty;
			// Matching is an exact, case-sensitive comparison on SEGMENTCODE, and if a code
			// appears in more than one row, the last row's value wins.
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "SU_ORGTOPCODE")
				{
					text = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "PM_PROJECTTOPCODE")
				{
					text2 = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "HCMT_CCTOPCODE")
				{
					text3 = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "BS_CITYCODE")
				{
					// This writes back into the row, so the list passed to the view shows the
					// display text rather than the stored value. Any value other than the exact
					// match, including an empty one, maps to the OFF text.
					dataTable.Rows[i]["sEGMENTTEXT"] = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]) == "CITYCODE_VALUE" ? "CITYCODE_TEXT_ON" : "CITYCODE_TEXT_OFF";
					text4 = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "HCMT_ALLOWPARALLELEXECUTE")
				{
					dataTable.Rows[i]["sEGMENTTEXT"] = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]) == "PARALLEL_VALUE" ? "PARALLEL_TEXT_ON" : "PARALLEL_TEXT_OFF";
					text5 = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "PM_SUPERVISORID")
				{
					dataTable.Rows[i]["sEGMENTTEXT"] = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]) == "SUPERVISOR_VALUE" ? "SUPERVISOR_TEXT_ON" : "SUPERVISOR_TEXT_OFF";
					text6 = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
				if (Convert.ToString(dataTable.Rows[i]["SEGMENTCODE"]) == "SU_DefaultCustomer")
				{
					input = Convert.ToString(dataTable.Rows[i]["sEGMENTTEXT"]);
				}
			}
			// These org fields start empty so the view still has values when the setting is
			// missing or has fewer than three parts.
			ViewBag.WLTSET_SU_ORGTOPCODE = "";
			ViewBag.WLTSET_SU_ORGTOPCODE_OPTION1 = "";
			ViewBag.WLTSET_SU_ORGTOPCODE_OPTION2 = "";
			if (!string.IsNullOrEmpty(text2))
			{
				string[] array2 = text2.Split(new char[]
				{
					','
				});
				// Only the first two parts are used: "P1,P2,P3" sets the code to P1 and OPTION1 to
				// P2, and P3 is ignored.
				for (int num4 = 0; num4 < array2.Length; num4++)
				{
					if (num4 == 0)
					{
						ViewBag.WLTSET_PM_PROJECTTOPCODE = array2[0];
					}
					if (num4 == 1)
					{
						ViewBag.WLTSET_PM_PROJECTTOPCODE_OPTION1 = array2[1];
					}
				}
			}
			if (!string.IsNullOrEmpty(text))
			{
				string[] array = text.Split(new char[]
				{
					','
				});
				// For example, "A,B" sets the code to A and OPTION1 to B, while OPTION2 keeps its
				// empty default.
				for (int num = 0; num < array.Length; num++)
				{
					if (num == 0)
					{
						ViewBag.WLTSET_SU_ORGTOPCODE = array[0];
					}
					if (num == 1)
					{
						ViewBag.WLTSET_SU_ORGTOPCODE_OPTION1 = array[1];
					}
					if (num == 2)
					{
						ViewBag.WLTSET_SU_ORGTOPCODE_OPTION2 = array[2];
					}
				}
			}
			if (!string.IsNullOrEmpty(text3))
			{
				ViewBag.WLTSET_HCMT_CCTOPCODE = text3;
			}
			if (!string.IsNullOrEmpty(text5))
			{
				ViewBag.WLTSET_HCMT_ALLOWPARALLELEXECUTE = text5;
			}
			if (!string.IsNullOrEmpty(text4))
			{
				ViewBag.WLTSET_BS_CITYCODE = text4;
			}
			if (!string.IsNullOrEmpty(text6))
			{
				ViewBag.WLTSET_PM_SUPERVISORID = text6;
			}
			if (!string.IsNullOrEmpty(input))
			{
				// If the org is found, its name is shown; otherwise the raw code is shown. The
				// code itself is always kept separately for the view.
				var defaultCustomer = new SU_OrgBLL(base.CurrentUser.UserID).GetModel(input);
				if (defaultCustomer != null)
				{
					ViewBag.WLTSET_SU_DefaultCustomer = defaultCustomer.cName;
				}
				else
				{
					ViewBag.WLTSET_SU_DefaultCustomer = input;
				}
				ViewBag.WLTSET_SU_DefaultCustomerCode = input;
			}
			string text11 = "";
			// This uses a separate connection taken from the BSPHStaticConnString app setting, and
			// the finally block disposes it even if the query throws.
			DbContext dbContext = DbContext.CreateContexts(ConfigurationManager.AppSettings["BSPHStaticConnString"], base.CurrentUser.UserID);
			try
			{
				// The key is the enum member's name, so renaming that member changes which row is
				// queried.
				string sql = string.Format("SELECT sEGMENTTEXT FROM dbo.WLT_SysGlobalSetting WHERE SEGMENTCODE ='{0}'", Convert.ToString(Enumeration.GlobalConfigEnum.WLTGlobalOrgTopCode));
				text11 = ((IDbConnection)dbContext).ExecuteSingle<string>("", sql, null, null, null, CommandType.Text);
			}
			finally
			{
				if (dbContext != null)
				{
					((IDisposable)dbContext).Dispose();
				}
			}
			ViewBag.WLTGlobalOrgTopCode = text11;
			ViewBag.WLTGlobalSettingList = dataTable;
			// The lookup runs even when the query returned nothing, and a null result leaves the
			// name empty.
			var globalOrgTop = new SU_OrgBLL(base.CurrentUser.UserID).GetModel(text11);
			ViewBag.WLTGlobalOrgTopCodeName = globalOrgTop != null ? globalOrgTop.cName : "";
			return View();
		}
	}
}
