/*
 * Serves one page of a table query as JSON: it fills in a default bill number and bill type, gets
 * the rows and total count from the BLLWLT instance, and wraps both in an AjaxTableResult.
 */
using System;
using System.Data;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using BLL;
using static EVTAVIA.Common;
using DBUtility;
using Model;
using Newtonsoft.Json;


namespace EVTAVIA.Controllers
{
    public partial class RALMEVELManageController : BaseController
    {

        public ActionResult GetNoClient(string btypeid,string billNid, int pagesize, int page, string billType)
        {
            // An empty billNid defaults to the current user's department code followed by the
            // two-digit current year.
            if (string.IsNullOrEmpty(billNid))
                billNid = GetCurrentUser().DeptCode +
                          DateTime.Now.ToString("yy");
            if (string.IsNullOrEmpty(billType))
                billType = "RALMEVELDesignSale";
            int totalcount;
            DataTable dtbill = BLLWLT.GetInstance(GetCurrentUser(), this).GetNoClient(btypeid, billNid, pagesize, page, out totalcount, this, billType, GetCurrentUser());
            AjaxTableResult<object> result = new AjaxTableResult<object>();
            result.table = dtbill;
            result.totalcount = totalcount;
            // An empty result reports success false rather than an error.
            result.success = totalcount > 0;
            return Content(this.JsonSerializerBySimpleJson(result));
        }
    }
}
