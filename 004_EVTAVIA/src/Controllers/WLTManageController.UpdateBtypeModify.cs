/*
 * Fills the ViewBag for an edit page from one record: it reads the user id from the current user
 * info, passes it with the request and session to the btype lookup, copies the first row's columns
 * into ViewBag entries as strings, and renders the default view whether or not a row was found.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using Model;
using System.Dynamic;
using BLL;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Formula;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Configuration;
using DBUtility;
using NPOI.HPSF;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        public ActionResult UpdateBtypeModify()
        {
            string userid = CooUserInfo.GetUserInfo(this)["userid"].ToString();
            // With an empty id no lookup runs, and the view gets none of these ViewBag values.
            if (!string.IsNullOrEmpty(userid))
            {
                DataTable dt = btype.GetTableList(HttpContext.Request, userid, Session);
                // Only row 0 is read and any further rows are ignored; with zero rows the view
                // renders without these values.
                if (dt.Rows.Count > 0)
                {
                    ViewBag.contract = dt.Rows[0]["contract"].ToString();
                    ViewBag.accountHolder = dt.Rows[0]["accountHolder"].ToString();
                    // Status is compared as text, so "1" gives the first label and any other
                    // value, including empty, gives the second.
                    if (dt.Rows[0]["status"].ToString() == "1")
                    {
                        ViewBag.status = "启用";
                    }
                    else
                    {
                        ViewBag.status = "禁用";
                    }
                    ViewBag.oneGrade = dt.Rows[0]["oneGrade"].ToString();
                    ViewBag.classification = dt.Rows[0]["classification"].ToString();
                    ViewBag.bank = dt.Rows[0]["bank"].ToString();
                    ViewBag.bankAccountNumber = dt.Rows[0]["bankAccountNumber"].ToString();
                    ViewBag.bankBranch = dt.Rows[0]["bankBranch"].ToString();
                    ViewBag.bankname = dt.Rows[0]["bankname"].ToString();
                    ViewBag.remark = dt.Rows[0]["remark"].ToString();
                    ViewBag.isAudit = dt.Rows[0]["isAudit"].ToString();
                    ViewBag.proName = dt.Rows[0]["proName"].ToString();
                    ViewBag.technicalServiceProvider = dt.Rows[0]["technicalServiceProvider"].ToString();
                    ViewBag.merchantNo = dt.Rows[0]["merchantNo"].ToString();
                    ViewBag.terminalNo = dt.Rows[0]["terminalNo"].ToString();
                    ViewBag.province = dt.Rows[0]["province"].ToString();
                    ViewBag.city = dt.Rows[0]["city"].ToString();
                    // Several ViewBag names differ from their column names here and below, for
                    // example addTime becomes createTime and operator becomes operatorName, so the
                    // view must use the ViewBag names.
                    ViewBag.userid = dt.Rows[0]["UserID"].ToString();
                    ViewBag.address = dt.Rows[0]["address"].ToString();
                    ViewBag.contacts = dt.Rows[0]["contacts"].ToString();
                    ViewBag.createTime = dt.Rows[0]["addTime"].ToString();
                    ViewBag.auditTime = dt.Rows[0]["checkTime"].ToString();
                    ViewBag.operatorName = dt.Rows[0]["operator"].ToString();
                    ViewBag.alipayAccount = dt.Rows[0]["alipay"].ToString();
                    ViewBag.wechatAccount = dt.Rows[0]["wechat"].ToString();
                    ViewBag.qrCode = dt.Rows[0]["qrCode"].ToString();
                    ViewBag.fztStatus = dt.Rows[0]["fztStatus"].ToString();
                }
            }
            // The same view is returned on every path, even when nothing was loaded.
            return View();
        }
    }
}
