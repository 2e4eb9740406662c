/*
 * Controller actions for attendance settings, person lists and holidays. Each action reads values
 * from the request, passes them to WLTManageBLL or a DbHelperFactory query along with the current
 * user's DBName and the controller's FunctionName, and returns plain text content. Save and delete
 * actions reply with one of two fixed messages, chosen by the BLL's boolean or count result, and
 * return exception text on failure. List actions wrap a DataTable in an AjaxTableResult, set count
 * to its row count and serialize it as JSON. PersonList and SelectHoliday only render views.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using static EVTAVIA.Common;

namespace EVTAVIA.Controllers
{
	public partial class WLTManageController : BaseController
	{
		public ActionResult SaveAttendanceData()
		{
			ActionResult result;
			try
			{
				string text = string.Empty;
				string text2 = string.Empty;
				string clattype = string.Empty;
				// ToString() on an absent form field throws, so the catch block returns that
				// exception's message as the response.
				string nowTime = base.Request.Form["nowTime"].ToString();
				string beginTime = base.Request.Form["beginTime"].ToString();
				string endTime = base.Request.Form["endTime"].ToString();
				string text3 = base.Request.Form["text3"].ToString();
				string text4 = base.Request.Form["text4"].ToString();
				string text5 = base.Request.Form["text5"].ToString();
				string text6 = base.Request.Form["text6"].ToString();
				string text7 = base.Request.Form["text7"].ToString();
				string text8 = base.Request.Form["text8"].ToString();
				string text9 = base.Request.Form["text9"].ToString();
				if (Utils.IsNotNullOrEmpty(base.Request["clstype"]))
				{
					text = base.Request["clstype"];
				}
				if (Utils.IsNotNullOrEmpty(base.Request["clstype2"]))
				{
					text2 = base.Request["clstype2"];
				}
				// clattype is built only when at least one of clstype or clstype2 is non-empty.
				// For example, clstype "A" alone gives "A,", and neither gives an empty string.
				if (Utils.IsNotNullOrEmpty(base.Request["clstype"]) || Utils.IsNotNullOrEmpty(base.Request["clstype2"]))
				{
					clattype = text + "," + text2;
				}
				// The argument order differs from the order the fields are read: clattype is
				// passed between text7 and text8.
				if (WLTManageBLL.BeginSaveAttendanceData(base.CurrentUser.DBName, nowTime, beginTime, endTime, text3, text4, text5, text6, text7, clattype, text8, text9, base.FunctionName))
				{
					result = base.Content("增加成功！");
				}
				else
				{
					result = base.Content("增加失败，请检查！");
				}
			}
			catch (Exception ex)
			{
				result = base.Content(ex.Message);
			}
			return result;
		}

		public ActionResult PersonList()
		{
			if (base.Request["type"] == "admin")
			{
				// ViewBag.admin is set only when type is exactly "admin" and is otherwise left
				// unset.
				base.ViewBag.admin = "admin";
			}
			return base.View();
		}

		public ActionResult GetAttenInterval()
		{
			DataTable dataBySql = WLTManageBLL.GetAttenInterval(base.CurrentUser.DBName, base.Request["loginid"], base.FunctionName);
			AjaxTableResult<object> ajaxTableResult = Utils.DataTableResult();
			ajaxTableResult.data = dataBySql;
			ajaxTableResult.IsSuccess = true;
			ajaxTableResult.count = dataBySql.Rows.Count;
			return base.Content(ajaxTableResult.ToJSON());
		}

		public ActionResult GetPersonList()
		{
			// A missing loginid becomes an empty string, and single quotes are doubled so the
			// value stays inside the quoted literal in the query below.
			string loginid = (base.Request["loginid"] ?? string.Empty).Replace("'", "''");
			// Selects every BB_PERSONAL row whose LoginID differs from the given one, with aliased
			// columns and PersonStatus converted to int. Rows with a NULL LoginID fail the !=
			// comparison and are left out.
			DataTable dataBySql = DbHelperFactory.Instance.Create(base.FunctionName).Query("select [PersonName] 姓名, LoginID 工号,convert(int, PersonStatus) 状态 from BB_PERSONAL where LoginID != '" + loginid + "'").Tables[0];
			AjaxTableResult<object> ajaxTableResult = Utils.DataTableResult();
			ajaxTableResult.data = dataBySql;
			ajaxTableResult.IsSuccess = true;
			ajaxTableResult.count = dataBySql.Rows.Count;
			return base.Content(ajaxTableResult.ToJSON());
		}

		public ActionResult SavePersonData()
		{
			ActionResult result;
			try
			{
				// LogID and LogIDPair are read only once a non-empty action field is present.
				if (Utils.IsNotNullOrEmpty(base.Request.Form["action"]))
				{
					string textValue = base.Request.Form["LogID"];
					string textValue2 = base.Request.Form["LogIDPair"];
					// Both fields are split on '|' into arrays, so "a|b" gives two entries. A
					// missing field makes Split throw, and the catch returns that error.
					string[] array = textValue.Split(new char[]
					{
						'|'
					});
					string[] array2 = textValue2.Split(new char[]
					{
						'|'
					});
					// Any positive count returned by BeginSavePersonData counts as success.
					if (WLTManageBLL.BeginSavePersonData(base.CurrentUser.DBName, array, array2, base.FunctionName) > 0)
					{
						result = base.Content("增加成功！");
					}
					else
					{
						result = base.Content("增加失败，请检查！");
					}
				}
				else
				{
					result = base.Content("参数错误！");
				}
			}
			catch (Exception ex)
			{
				// The full exception text, including the stack trace, is returned rather than only
				// the message.
				result = base.Content(ex.ToString());
			}
			return result;
		}

		public ActionResult DelPersonData(string loginid)
		{
			ActionResult result;
			try
			{
				// loginid comes from model binding and is passed on unchanged, even when null.
				if (WLTManageBLL.DelPersonData(base.CurrentUser.DBName, loginid, base.FunctionName) > 0)
				{
					result = base.Content("删除成功！");
				}
				else
				{
					result = base.Content("删除失败！");
				}
			}
			catch (Exception ex)
			{
				result = base.Content(ex.ToString());
			}
			return result;
		}

		public ActionResult SelectHoliday()
		{
			return base.View();
		}

		public ActionResult GetHolidayList(string type)
		{
			ActionResult result;
			try
			{
				string text = string.Empty;
				// type comes from model binding, while loginid is read directly from the request.
				DataTable dataBySql = WLTManageBLL.GetHolidayList(base.CurrentUser.DBName, type, base.Request["loginid"], base.FunctionName);
				AjaxTableResult<object> ajaxTableResult = Utils.DataTableResult();
				ajaxTableResult.data = dataBySql;
				ajaxTableResult.IsSuccess = true;
				ajaxTableResult.count = dataBySql.Rows.Count;
				result = base.Content(ajaxTableResult.ToJSON());
			}
			catch (Exception ex)
			{
				result = base.Content(ex.ToString());
			}
			return result;
		}
	}
}
