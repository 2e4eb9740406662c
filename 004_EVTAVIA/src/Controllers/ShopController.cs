/*
 * Handles the distributor sales-bill screens: it loads the views, lists bills by page, deletes and
 * copies bills, edits prices, quantities and comments, and saves product type names. Each action
 * reads the bsid, userName and userID cookies set by BaseController and passes them, along with
 * the request values, to the shared GraspBaseData instance. That instance does all the data work.
 * Most actions turn its boolean result into ExceteSuccess or ExceteError, so the client gets only
 * a success or failure signal back.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Data;
using BLL;
using DBUtility.Common;
using System.Net.Http;
using System.Data.OleDb;

namespace EVTAVIA.Controllers
{
    public partial class ShopController : BaseController
    {
        JsonHelper DataToJson = new JsonHelper();//json帮助类
        /// <summary>
        /// Shared by every action in this controller. Each call is given the caller's cookie values
        /// explicitly, so no per-user state is kept here.
        /// </summary>
        DBUtility.GraspBaseData baseData = new DBUtility.GraspBaseData();
        public ShopController() { }

        bool IsCmEnabled() {
            bool b = false;
            if ("cm".Equals(base.ReadCookie("userName")))
            {
                b = false;
            }
            return b;
        }

        /// <summary>
        /// 加载模块视图
        /// </summary>
        /// <returns></returns>
        public ActionResult V_Distribution()
        {
            // Both range bounds default to today, formatted with the server's current culture
            // short-date pattern.
            ViewBag.date = DateTime.Now.ToShortDateString();
            ViewBag.endate = DateTime.Now.ToShortDateString();
            ViewBag.isCM = IsCmEnabled();
            return View();
        }

        /// <summary>
        /// 删除分销商有关的销售单据
        /// </summary>
        /// <param name="billNid"></param>
        /// <returns></returns>
        public ActionResult DelHttpBill(string billNid)
        {
            // The cookie-derived bsid and userName scope the delete to the current session's
            // account. A false result maps to the generic error response.
            return baseData.DelHttpBill(base.ReadCookie("bsid"), billNid, ReadCookie("userName")) ? ExceteSuccess() : ExceteError();
        }

        /// <summary>
        /// 拷贝分销商单
        /// </summary>
        /// <param name="btypeid"></param>
        /// <param name="billNid"></param>
        /// <returns></returns>
        public ActionResult CopyHttpbill(string btypeid, string billNid)
        {
            DataTable dt = CopyHttpBillExistSame(billNid, btypeid);//判断货号是否已经在其它单据已经有存在
            return baseData.CopyHttpBill(ReadCookie("bsid"), btypeid, billNid, ReadCookie("userName"), ReadCookie("userID")) ? ExceteSuccess() : ExceteError();
        }

        /// <summary>
        /// 验证条码是否有存在本地单据 copy
        /// </summary>
        /// <param name="BillID"></param>
        /// <param name="BtypeID"></param>
        /// <returns></returns>
        public DataTable CopyHttpBillExistSame(string BillID, string BtypeID)
        {
            WebResResult r = new WebResResult();
            r.Code = 0;
            try
            {
                // The bsid and userID cookies are passed along with the bill and distributor ids.
                // The lookup returns any rows whose item codes already appear in other bills.
                DataTable rt = this.baseData.CopyHttpBillExistSame(base.ReadCookie("bsid"), BillID, BtypeID, base.ReadCookie("userID"));
                r.Code = 1;
                r.Result_ = rt;
                return rt;
            }
            catch (Exception x)
            {
                r.ErrorInfo = x.Message;
                r.Result_ = new DataTable();
                // Any exception is swallowed and an empty table is returned, so callers cannot
                // tell a failure from a result with no duplicates.
                return new DataTable();
            }
        }

        /// <summary>
        /// 取出进出货单据
        /// </summary>
        /// <param name="pagesize">页大小</param>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult GetHttpBillindex(string btypeid, string date, string endate, string name, int pagesize, int page)
        {
            int total = 0;//总记录数
            // The page and pagesize values go straight to the query, and total receives the full
            // match count through the out parameter for the grid's pager.
            DataTable dt = baseData.GetHttpBillindex(base.ReadCookie("bsid"), btypeid, date, endate, name, pagesize, page, out total, base.ReadCookie("userID"));
            return Json(new AjaxTableResult<object>
            {
                rows = dt,
                total = total,
                iszidong=ReadCookie("userName")=="cm"
            });
        }
        /// <summary>
        /// 新建进出货单据
        /// </summary>
        /// <returns></returns>
        public ActionResult AddHttpBill()
        {
            return View();
        }

        /// <summary>
        /// 生成随机码
        /// </summary>
        /// <returns></returns>
        public ActionResult GetNewCode()
        {
            long code = 100;
            // A GUID gives 16 random bytes, and each one feeds a factor of 1 to 256 into the
            // product.
            byte[] g_b = System.Guid.NewGuid().ToByteArray();
            for (int i = 0; i < g_b.Length; i++)
            {
                // The product grows past the long range after a few steps and wraps around in the
                // default unchecked context. For example, a first byte of 1 makes 100 × 2 = 200
                // before the later factors.
                code *= g_b[i] + 1;
            }
            // Subtracting the current tick count shifts the value again, so the returned string
            // can be negative.
            return base.Json(string.Format("{0}", code - DateTime.Now.Ticks));
        }
        /// <summary>
        /// 设置商品数量及价格
        /// </summary>
        /// <param name="price"></param>
        /// <param name="qty"></param>
        /// <param name="billNid"></param>
        /// <returns></returns>
        public ActionResult SetPriceQty(string price, string qty, string billNid)
        {
            return baseData.SetPriceQty(ReadCookie("bsid"), price, qty, billNid, ReadCookie("userName"), ReadCookie("userID")) ? ExceteSuccess() : ExceteError();
        }

        /// <summary>
        /// 价格或数量或备注修改
        /// </summary>
        /// <param name="value"></param>
        /// <param name="field"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public ActionResult SetPriceOrQtyOrComment(string value, string field, string typeid)
        {
            // The field argument is passed through unchanged to choose whether price, quantity or
            // comment is updated with value for the row typeid.
            return baseData.SetPriceOrQtyOrComment(ReadCookie("bsid"), value, field, typeid, ReadCookie("userName"), ReadCookie("userID")) ? ExceteSuccess() : ExceteError();
        }

        /// <summary>
        /// 保存品牌名与品类名称
        /// </summary>
        public ActionResult SavePtypePTypeUnits()
        {
            // Read from the combined request collection rather than from action parameters, so a
            // missing key arrives as null.
            string ptype = Request["ptype"];
            string ptypeNID = Request["ptypeNID"];
            bool result = baseData.SavePtypePTypeUnits(ReadCookie("bsid"), ptypeNID, ptype, ReadCookie("userID"));
            if (result)
            {
                return ExceteSuccess();
            }
            else
            {
                return ExceteError();
            }
        }
    }
}
