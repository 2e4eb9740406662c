/*
 * Handles the dispatch center pages. The settings page logs the visit under the current user
 * before rendering its view. The image lookup returns a dispatch's weighing-image rows as EasyUI
 * JSON. Automatic dispatch parses the "params" JSON and passes it to DispatchToBillAdd together
 * with the session, the LBS address and this controller.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DBUtility;
using DBUtility.Common;
using Newtonsoft.Json;
namespace EVTAVIA.Controllers
{
    /// <summary>
    /// 调度中心
    /// </summary>
    public partial class WltDispatchController : BaseController
    {
        JsonHelper DataToJson = new JsonHelper();
        /// <summary>
        /// The LBS address is read from configuration once per controller instance.
        /// </summary>
        string addresslbs =
          WLTPubClass.getWebConfigKey(WLTPubClass.wltlbszcurl1, WLTPubClass.wltlbszcurl2);

        public WltDispatchController()
        {
        }

        #region 调度设置
        /// <summary>
        /// 调度设置
        /// </summary>
        public ActionResult V_WltDispatchBillSet()
        {
            log("调度设置", "V_WltDispatchBillSet", getUserInf().UserID);
            return View();
        }

        //根据调度单ID获取称重图片
        public ActionResult GetDispatchImgByBillID()
        {
            JsonResult Result = new JsonResult();
            long dispatchId;
            // If DISPATCH_ID is missing or not numeric, TryParse leaves dispatchId at 0, so the
            // query filters on DISPATCH_ID=0.
            long.TryParse(ControllerContext.HttpContext.Request["DISPATCH_ID"], out dispatchId);
            Result.Data = DataToJson.DataRowToJsonEasyUI(WLT.DAL.wlt_dispatch_bill_img.Instance.GetDataRow(" DISPATCH_ID=" + dispatchId));
            Result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            return Result;
        }

        #endregion

        //方法描述：自动派单
        public ActionResult DispatchAuto()
        {
            try
            {
                #region 获取参数
                string params1 = ControllerContext.HttpContext.Request["params"];
                // If "params" is absent, DeserializeObject throws on the null string, and the
                // catch below handles it.
                dynamic crss = JsonConvert.DeserializeObject(params1);
                #endregion
                string str = DispatchToBillAdd(crss, Session, addresslbs, this);
                return Content(str);
            }
            catch (Exception e)
            {
                // On any failure the exception text is returned as the response body.
                return Content(e.ToString());
            }
        }
    }
}
