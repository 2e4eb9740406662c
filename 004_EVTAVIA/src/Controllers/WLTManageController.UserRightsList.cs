/*
 * Returns one page of the WLT_UserRights table as JSON for a table view, reading from the current
 * account's company database and adding the total row count and a sort-direction flag taken from a
 * cookie.
 */
using BLL;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Mvc;

namespace EVTAVIA.Controllers
{
	public partial class WLTManageController : BaseController
	{
        public ActionResult GetUserRightsList(int pagesize, int page)
        {
            try
            {
                int total = 0;
                // Queries WLT_UserRights with the always-true filter "1=1" and all columns, so no
                // rows are excluded; total receives the overall row count used for paging.
                DataTable dt = new GetDataFunction().GetPageData(Util.GetCompanyCon(Accountman), page, pagesize, out total, "WLT_UserRights", "1=1", "*", "");
                AjaxTableResult<object> result = ResultBLL.GetTableResult();
                result.Rows.AddRange(dt);
                // Any nonzero integer in the IsDesc cookie marks the result as descending.
                result.IsDesc = Util.ToInt(CookiesHelper.GetCookieValue("IsDesc")) != 0;
                result.Total = total;
                return Content(JSONhelper.ObjectToJson(result));
            }
            catch (Exception ex)
            {
                // Errors are logged and returned as response content rather than thrown.
                return Content(DBUtility.LogHelper.GetErrorResult(ex));
            }
        }
    }
}
