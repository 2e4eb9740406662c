/*
 * Returns one page of rows from WLTManageBLL.GetPromoEtype as a JSON table result, using the
 * session's bill id when the request sends none.
 */
using System.Web.Mvc;
using BLL;
using Newtonsoft.Json;
using Model;
using DBUtility;
namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult GetPromoEtype(string btypeid, string billNid, int pagesize, int page, string billType)
        {
            if (string.IsNullOrEmpty(billNid))
            {
                // If the session holds no bill id, the empty request value itself goes to
                // AjaxOptionResult.Options.
                billNid = AjaxOptionResult.Options(Session[SysVisitor.BillNId] == null ? billNid : Session[SysVisitor.BillNId].ToNullString());
            }
            // The BLL call fills this with the total row count, which is sent alongside the page
            // rows.
            int rcount = 0;
            var dt = new WLTManageBLL().GetPromoEtype(operfs(), btypeid, billNid, pagesize, page, out rcount, GetEmp(), billType, CorpOk());
            AjaxTableResult<object> ajax = new AjaxTableResult<object>();
            ajax.SetRows(dt);
            ajax.AppendCount(rcount);
            ajax.AppendResult(true);
            return Json(HttpHelpEx.CreateAjaxObject(ajax));
        }
    }
}
